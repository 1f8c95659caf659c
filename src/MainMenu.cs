/*
 * Runs the main menu. Awake sets up the top-left banner and requests the interstitials and reward
 * video that later scenes show. Start sets up the ad SDK once, with this object as the network
 * callback target, then shows ads and, on Android, creates a native exit dialog. Update handles
 * Escape and raycast clicks, dispatching on the hit collider's name or object: play loads the next
 * scene, store and icon links open URLs, and exit, yes and no drive the in-scene exit panel.
 */
using UnityEngine;
using GssAdSdk;


public class MainMenu : GSSNetworkHandlerDelegate {


    AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;
    Ray ray;
    RaycastHit hit;
    public static bool ads=false;
    public GameObject dialogexit;
    public GameObject fb, exit, play, moreapps, yes, no, icon1, icon2;
    bool Exitadd;
    void Awake() {

        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);

        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.loadAd(MoPubAds._interstitialOnExit);
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
        MoPubAds.initializeRewardVideo(MoPubAds._interstitialOnVideo);
        MoPubAds.requestRewardVideo(MoPubAds._interstitialOnVideo);       
       
    }
    void Start () {


        // Skipped once the SDK reports itself initialized. The handler's result arrives in
        // NetworkCallSuccess or NetworkCallFailure below.
        if (!TenlogixAds.tenlogixAdsSdk_initialized)
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
           
            NetworkHandler networkHandler = new NetworkHandler(this);
            TenlogixAds.setConfig(false, "com.solsario.crazy.taxi.driver.simulator", "Crazy Taxi Driver Simulator 3D", "1", networkHandler, TenlogixAds.ScreenOrientation_Landscape);


        }
        MoPubAds.showBanner();
       
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
        Exitadd = false;
        if (Application.platform == RuntimePlatform.Android)
        {
            
            // Android only: gets the Java class's singleton instance and asks it to create the
            // exit dialog.
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");

            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }

    }

    void Update()
    {

      

        // Escape shows the exit interstitial and the exit panel with the main buttons hidden, like
        // the exit button below, but it does not swap icon1 and icon2.
        if (Input.GetKeyDown(KeyCode.Escape) && ads==false)
        {

            MoPubAds.showAd(MoPubAds._interstitialOnExit);
            dialogexit.SetActive(true);
            fb.SetActive(false);
            exit.SetActive(false);
            play.SetActive(false);
            moreapps.SetActive(false);
            ads = false;
          
        }
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
        {
            Debug.Log(hit.collider.name);

            // These are separate ifs, not else-if, so every check runs on each click. Name checks
            // rely on the scene objects keeping these exact names.
            if (hit.collider.name=="play")
            {
                Application.LoadLevel(Application.loadedLevel+1);
            }

            if (hit.collider.name=="moreapps" || hit.collider.gameObject == moreapps)
            {
                Application.OpenURL("https://play.google.com/store/apps/developer?id=TheSolsario!");
            }
            if (hit.collider.name == "feedback")
            {
                Application.OpenURL("market://details?id=com.solsario.crazy.taxi.driver.simulator");
            }
            if (hit.collider.name == "icon")
            {
                Application.OpenURL("" + MiniADdIcon_script.miniicon_url);

            }

            if (hit.collider.name == "exit")
            {


                MoPubAds.showAd(MoPubAds._interstitialOnExit);
                dialogexit.SetActive(true);
                fb.SetActive(false);
                exit.SetActive(false);
                play.SetActive(false);
                moreapps.SetActive(false);
                icon2.SetActive(true);
                icon1.SetActive(false);
                
            }
            // Compared as objects, so only the assigned panel buttons respond.
            if (hit.collider.gameObject == yes)
            {

                Application.Quit();
            }
            if (hit.collider.gameObject == no)
            {
                // Undoes the exit button's changes, restoring the main buttons and icon1.
                icon1.SetActive(true);
                icon2.SetActive(false);
                Debug.Log("quit");
                dialogexit.SetActive(false);
                fb.SetActive(true);
                exit.SetActive(true);
                play.SetActive(true);
                moreapps.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Failure initializes the ad SDK with null, success with the returned data.
    /// </summary>
    public override void NetworkCallFailure(string errorMsg)
    {
        TenlogixAds.init(null);
    }

    public override void NetworkCallSuccess(string data)
    {
        TenlogixAds.init(data);
    }
}
