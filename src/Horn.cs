/*
 * Plays the horn clip when a mouse click's raycast hits a collider whose name matches the horn
 * object's name.
 */
using UnityEngine;

public class Horn : MonoBehaviour {

    private Ray ray;
    private RaycastHit hit;
    public GameObject horn;
    public AudioClip Pahn;

    void Start () {

        

	}
	
	// Update is called once per frame
	void Update () {

        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
            {
               Debug.Log (hit.collider.name);

               // The match is by name, so any collider with that name also sounds the horn.
               if (hit.collider.name == horn.name)
               {
                   audio.PlayOneShot(Pahn);
               }   
               
                    
            }



	                     
	}
}
