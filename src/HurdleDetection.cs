/*
 * Tracks the vehicle's health and its collision penalties. Hits on ENV, traffic or chain-link
 * objects take cash from both the Cash pref and GameController.cash and spawn sparks. Leaving
 * contact with, or entering a trigger of, any non-Street object calls Hit(5), and staying in the
 * water trigger drains health each physics step. Hit lowers health and the bar; at zero it freezes
 * the body and, 2 seconds later, opens the failed panel on the Main Camera's GameDialogs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 
public class HurdleDetection : MonoBehaviour {

    public Image healthBar;

    private float health = 100;
    private float maxHealth = 100;
    public GameObject Fire;
    public GameObject sprak;
    public GameObject warning;
    public AudioClip crashS;
    public GameObject CarCollision,ObjectCollision;
    void Start () {
        

	}
	
	// Update is called once per frame
	void Update () {


	}
    public void OnCollisionEnter(Collision col)
    {
     
        // Plays on every collision, Street contacts included. The loop below plays it again for
        // each contact point.
        audio.PlayOneShot(crashS);

        if (col.gameObject.tag == "ENV")
        {
        
            CarCollision.animation.Play("popUP");
            // Charges cash in both places: the saved pref and the running GameController total
            // that the HUD shows.
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 7);
            GameController.cash -= 7;

            Debug.Log(col.gameObject.name);
           
        }

        if (col.gameObject.tag == "traffic")
        {
			ObjectCollision.animation.Play("popUP");
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 10);
			GameController.cash -= 10;

            Debug.Log(col.gameObject.name);
        }
		if (col.gameObject.tag == "pasted__pasted__pasted__ChainLinkSection")
		{
			ObjectCollision.animation.Play("popUP");
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 10);
			GameController.cash -= 10;

			Debug.Log(col.gameObject.name);
		}
			if (col.gameObject.name == "pasted__City_Lamposts5")
			{
				// Makes the lamppost a normal physics body so the impact can move it.
				col.gameObject.rigidbody.isKinematic = false;
			}
      
      

            if (col.gameObject.tag == "pasted__pasted__pasted__ChainLinkSection"||col.gameObject.tag == "traffic"|| col.gameObject.tag == "ENV")
            {
                

                // Spawns one spark prefab and plays one crash sound for each contact point.
                if (col.transform != transform && col.contacts.Length > 0)
                {

                    for (int i = 0; i < col.contacts.Length; i++)
                    {

                        Instantiate(sprak, col.contacts[i].point, Quaternion.identity);
                        audio.PlayOneShot(crashS);
                    }

                }


            }



       
  
    
    }
    /// <summary>
    /// Any non-Street object leaving contact costs 5 health, on top of the cash charged on entry.
    /// </summary>
    public void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag != "Street")
        {
           Hit(5); 
        } 
    }
    void OnTriggerEnter(Collider colInfo)
    {
        if (colInfo.gameObject.tag != "Street")
        {
            
            Hit(5);
        }
		   // A Boster trigger also takes the 5 damage above, since that check runs first. The
		   // boost is switched off after 6 seconds by EndBoost.
		   if(colInfo.gameObject.tag == "Boster")
          {
				gameObject.GetComponent<VehicleControl> ().BikeShift (true);
				
				colInfo.gameObject.SetActive(false);
			StartCoroutine(EndBoost());
		  }
    }
    IEnumerator EndBoost()
    {
        yield return new WaitForSeconds(6f);
		GameObject.FindWithTag("car").transform.GetComponent<VehicleControl>().BikeShift(false);
    }
    void OnTriggerStay(Collider colInfo)
    {
        if (colInfo.gameObject.name == "Daylight Water")
        {
           // Runs each physics step inside the water; at the default 50 steps a second that drains
           // 3 health per second.
           Hit(0.06f);
         
           
          

        }
    }
    void OnTriggerExit(Collider colInfo)
    {

        if( colInfo.gameObject.name == "Daylight Water")
        {
            warning.SetActive(false);
        }
        
    }


    public void OnRefreshBtn()
    {
		transform.position = new Vector3(transform.position.x,transform.position.y+3,transform.position.z);
    }
    /// <summary>
    /// Health starts at 100 and is not clamped. For example, 100 minus 5 gives 95 and a bar fill of
    /// 0.95.
    /// </summary>
    public void Hit(float damage)
    {
		health -= damage;
    	healthBar.fillAmount = health/maxHealth;
        if (health <= 0)
        {
            GetComponent<Rigidbody>().isKinematic = true;
            GetComponent<AudioSource>().enabled = false;
            
            // Every Hit while health is at or below 0 starts another GameFinish. The diaCalled
            // guard in Dia_Failed makes the extra calls do nothing.
            StartCoroutine("GameFinish", 2f);
            Fire.SetActive(true);
            
            
        }
    }
    IEnumerator GameFinish(float delay)
    {

        yield return new WaitForSeconds(delay);

        
        GameObject.Find("Main Camera").GetComponent<GameDialogs>().Dia_Failed();
    }
}
