/*
 * Drives the vehicle selection screen. Start places every GOList entry on one spot and shows the
 * first; ShowNext and ShowPrevious step through them with wrap-around, and ShowID writes the shown
 * index to the SelectedHorse pref. Every frame, Update rereads that pref and Cash, then sets the
 * stat bars, the price text and which of buy1, buy2 or play is visible. Purchases persist in
 * PlayerPrefs: Buttonbuy1 stores buybutton1 = 1 for 500 cash, Buttonbuy2 stores buybutton2 = 2 for
 * 1000, and Update tests for exactly those values.
 */
using UnityEngine;
using UnityEngine.UI;

public class HorseSelection : MonoBehaviour {
    
    public GameObject[] GOList;
    private int _currentID;
    public Button buy1,buy2,play;
    public Text playerCoinText,limoprice,enoughText;
    public Image topspeed,accel,handling;
    
    int selected,playerCoins;
    public Transform GOLocationSpot;
    // Use this for initialization
    void Start () {
        // Resets the selection each time this screen starts, so index 0, the free vehicle, is
        // shown first.
        PlayerPrefs.SetInt("SelectedHorse", 0);


        if (GOLocationSpot == null)
        {
            GOLocationSpot = transform;
        }
        
        // All entries share one position; only the one ShowID activates is visible.
        foreach (GameObject go in GOList)
        {
            go.transform.position = GOLocationSpot.position;
            go.active = false;
        }

        ShowID(0);
    }
    public void ButtonBack()
    {

        Application.LoadLevel(Application.loadedLevel - 1);
    }
    public void ButtonNexLevel()
    {
        Application.LoadLevel(Application.loadedLevel + 1);

    }
    public void Buttonbuy1()
    {
        
        // Buys only with at least 500 cash and only if not already bought; otherwise the
        // not-enough text appears. For example, 700 cash becomes 200.
        if (PlayerPrefs.GetInt("Cash") >= 500 && PlayerPrefs.GetInt("buybutton1")!=1)
        {

            PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash")-500));
            PlayerPrefs.SetInt("buybutton1", 1);
        }
        else {

            enoughText.gameObject.SetActive(true);
            
        
        }
    
    
    }
    public void Buttonbuy2()
    {

        // Needs at least 1000 cash, e.g. 1200 becomes 200. It stores 2 because that is the value
        // Update checks for.
        if (PlayerPrefs.GetInt("Cash") >= 1000 )
        {

            PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") - 1000));
            PlayerPrefs.SetInt("buybutton2", 2);
        }
        else
        {

            enoughText.gameObject.SetActive(true);


      

        }


    }
    // Update is called once per frame
    void Update () {

        // Holding R clears the purchase flags, P sets cash to 3000 and Z sets it to 0. GetKey
        // fires on every frame the key is held.
        if (Input.GetKey(KeyCode.R))
        {
            PlayerPrefs.SetInt("buybutton", 0);
            PlayerPrefs.SetInt("buybutton2", 0);
            PlayerPrefs.SetInt("buybutton1", 0);

        }


        if (Input.GetKey(KeyCode.P))
        {
           
            PlayerPrefs.SetInt("Cash",3000);
        }

        if (Input.GetKey(KeyCode.Z))
        {
            PlayerPrefs.SetInt("Cash",0);

        }
    
        Debug.Log(PlayerPrefs.GetInt("SelectedHorse") + " Selected");
        selected = PlayerPrefs.GetInt("SelectedHorse");
        playerCoins = PlayerPrefs.GetInt("Cash");

        Debug.Log(PlayerPrefs.GetInt("buybutton1"));
        Debug.Log("fsl"+PlayerPrefs.GetInt("buybutton2"));
        playerCoinText.text = playerCoins.ToString();

        // Only indexes 0, 1 and 2 are handled; any other selection leaves the UI as the last frame
        // set it.
        if (selected == 0)
        {
            topspeed.fillAmount = 0.5f;
            accel.fillAmount = 0.7f;
            handling.fillAmount = 0.5f;
            
            limoprice.text = "Free";
            buy1.gameObject.SetActive(false);
            buy2.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
            enoughText.gameObject.SetActive(false);
        }

        if (selected == 1)
        {
            topspeed.fillAmount = 0.6f;
            accel.fillAmount = 0.8f;
            handling.fillAmount = 0.6f;
            if (PlayerPrefs.GetInt("buybutton1") != 1)
            {

                limoprice.text = "$ 500";
                buy1.gameObject.SetActive(true);
                buy2.gameObject.SetActive(false);
                play.gameObject.SetActive(false);
            }
            else
            {
                limoprice.text = "Purchased";
                buy1.gameObject.SetActive(false);
                buy2.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
               
            }
        }

        if (selected == 2)
        {
            topspeed.fillAmount = 0.9f;
            accel.fillAmount = 0.9f;
            handling.fillAmount = 1.0f;
            if (PlayerPrefs.GetInt("buybutton2") != 2)
            {

                limoprice.text = "$ 1000";
                buy2.gameObject.SetActive(true);
                buy1.gameObject.SetActive(false);
                play.gameObject.SetActive(false);
            }
            else
            {
                limoprice.text = "Purchased2";
                Debug.Log("else");
                buy2.gameObject.SetActive(false);
                buy1.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
            }
        }
      
        
        
  
        if (Input.GetKeyDown(KeyCode.RightArrow)) {

            ShowNext(); }
        if (Input.GetKeyDown(KeyCode.LeftArrow)) { ShowPrevious(); }
    }
    public void ShowNext() { ShowID(_currentID + 1); enoughText.gameObject.SetActive(false); }
    public void ShowADD() { Application.OpenURL(""+MiniADdIcon_script.miniicon_url); }
    public void ShowPrevious() { ShowID(_currentID - 1); enoughText.gameObject.SetActive(false); }
  
    private void ShowID(int ID)
    {
        // Wraps single steps only: with 3 entries, 3 becomes 0 and -1 becomes 2. That covers
        // ShowNext and ShowPrevious.
        if (ID == GOList.Length) ID = 0;
        else if (ID <= -1) ID = GOList.Length - 1;
        // Hides the old entry before switching. On the first call from Start both indexes are 0,
        // so entry 0 ends up active.
        GOList[_currentID].active = false;
        _currentID = ID;
        GOList[_currentID].active = true;
        PlayerPrefs.SetInt("SelectedHorse", _currentID);
    }
}
