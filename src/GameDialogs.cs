/*
 * Runs the race timer and the pause and end-of-race panels. Update counts seconds into finalTime
 * and opens the pause panel on Escape. Dia_Success, Dia_Failed, Dia_TimesUp and Dia_GameOver each
 * show their panel over allBG, hide the driving controls through DisableVehControls and show ads
 * through ShowAdd. The panel buttons reload or change the scene, or resume through Btn_Resume,
 * which undoes Dia_Paused. State is shared through statics: startmission.again gates Escape, the
 * four result dialogs set TimeController.isGamePaused, and Time.timeScale = 0 freezes play and the
 * timer.
 */
using UnityEngine;
using UnityEngine.UI;
using GssAdSdk;

public class GameDialogs : GSSNetworkHandlerDelegate {
    /// <summary>
    /// Set true by Dia_Success and Dia_Failed. Statics keep their value across scene loads, so
    /// Start has to clear it.
    /// </summary>
    public static bool isGameOver = false;
    public GameObject success;
    public GameObject failed;
    public GameObject timesup;
    public GameObject gameover;
    public GameObject paused;
    public GameObject allBG;
    public GameObject canvus;
    public GameObject timebg;
    public GameObject gearpad;
    public GameObject breakpad;
    public GameObject racepad;
    /// <summary>
    /// Flipped on every Btn_Restart. Being static, it keeps its value through the reload that
    /// Btn_Restart starts.
    /// </summary>
    public static bool ads=false;
    public GameObject btn_Paused;
    public GameObject horn;
    /// <summary>
    /// Loaded from Resources in Start and played as one-shots on the result panels. The inspector
    /// clips lvlComplete and lvlfail go on the camera's AudioSource instead.
    /// </summary>
    AudioClip levelcomplete;
    AudioClip levelfail;
    public AudioClip lvlComplete;
    public AudioClip lvlfail;
    public AudioSource audio;
    /// <summary>
    /// One guard shared by Dia_Success and Dia_Failed. Whichever runs first acts, and later calls
    /// to either do nothing until Start runs again on the next scene load.
    /// </summary>
    private bool diaCalled;
    public TextMesh  money,Cash;
    private TextMesh uiTime;
    public TextMesh  finalTime;
    public TextMesh curentcash;
    /// <summary>
    /// Accumulated race seconds. timeGame truncates it, so 12.9 shows as 12.
    /// </summary>
    float mtime;
    int timeGame;

    // Use this for initialization
    void Start() {
       
        
        MoPubAds.hideBanner();
       
        // Time.timeScale is global and a previous scene may have left it at 0 from a panel or
        // pause, so it is reset to 1 here.
        Time.timeScale = 1;
        isGameOver = false;
     
        diaCalled = false;
        levelcomplete = Resources.Load<AudioClip>("complete");
        levelfail = Resources.Load<AudioClip>("fail");
    }
    void Update() {
        
        
        Cash.text = GameController.cash.ToString();

        // This guard also keeps Update from overwriting finalTime after Dia_Success has turned it
        // into the completion sentence.
        if (Time.timeScale != 0) {
            mtime += Time.deltaTime;
            timeGame = (int)mtime;
            finalTime.text = timeGame.ToString();

        }

        // Escape pauses only while startmission.again is false. Setting it true stops repeated
        // Escapes, and every dialog sets it, so Escape is ignored once a result panel is up.
        // Btn_Resume clears it again.
        if (Input.GetKeyDown(KeyCode.Escape))
            if (startmission.again == false) {
                TimeController.isGamePaused = true;
                btn_Paused.SetActive(false);
                Dia_Paused(true);
                Time.timeScale = 0;
                startmission.again = true;
            }
    }

    /// <summary>
    /// Leaves Time.timeScale alone, so each caller decides whether to freeze time.
    /// </summary>
    public void ShowAdd() {
   
        btn_Paused.SetActive(false);
        MoPubAds.showBanner();
        MoPubAds.showRewardVideo(MoPubAds._interstitialOnVideo);
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        
    }
    public void Dia_Success() {

        if (!diaCalled) {
            startmission.again = true;
            diaCalled = true;
            isGameOver = true;
            TimeController.isGamePaused = true;
            audio.PlayOneShot(levelcomplete);
            success.SetActive(true);
            GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().clip = lvlComplete;
            GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().Play();
            allBG.SetActive(true);
            DisableVehControls(false);
            canvus.SetActive(false);
            timebg.SetActive(false);
            btn_Paused.SetActive(false);
            
            money.text = "Money earned till now: $" + PlayerPrefs.GetInt("Cash").ToString();
            // finalTime still holds the plain second count from Update, e.g. "42" becomes "Time of
            // Completion: 42 Sec". Setting timeScale to 0 below stops Update from overwriting it.
            finalTime.text = "Time of Completion: " + finalTime.text+" Sec";
            Cash.text = GameController.cash.ToString();
            curentcash.text = "$ " + GameController.cash.ToString();
            // Stores build index minus one as the unlocked level count. Finishing the scene at
            // index 4 stores 3, so LevelSelection enables its first three level buttons.
            PlayerPrefs.SetInt("LevelOpen", Application.loadedLevel - 1);
          
            ShowAdd();
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// HurdleDetection can call this more than once through GameFinish; only the first call acts.
    /// </summary>
    public void Dia_Failed() {
        if (!diaCalled) {
            diaCalled = true;
            isGameOver = true;
            TimeController.isGamePaused = true;
            audio.PlayOneShot(levelfail);
            canvus.SetActive(false);
            timebg.SetActive(false);
            failed.SetActive(true);
            allBG.SetActive(true);
            GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().clip = lvlfail;
            GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().Play();
            DisableVehControls(false);
            ShowAdd();
            startmission.again = true;
        }
    }
    /// <summary>
    /// Hides canvus and timebg for both values of show. Btn_Resume turns them back on itself after
    /// calling this with false.
    /// </summary>
    public void Dia_Paused(bool show) {
        startmission.again = true;
        canvus.SetActive(false);
        timebg.SetActive(false);
        paused.SetActive(show);
        allBG.SetActive(show);
        DisableVehControls(!show);
        if (show)
        {
            MoPubAds.showBanner();
            MoPubAds.showRewardVideo(MoPubAds._interstitialOnVideo);
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        }
    }
    /// <summary>
    /// Unlike Dia_Success and Dia_Failed, this and Dia_TimesUp have no diaCalled check, so they act
    /// on every call.
    /// </summary>
    public void Dia_GameOver() {
        startmission.again = true;
        TimeController.isGamePaused = true;
        gameover.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();

    }
    public void Dia_TimesUp() {
        startmission.again = true;
        audio.PlayOneShot(levelfail);
        TimeController.isGamePaused = true;
        Time.timeScale = 0;
        timesup.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();
        GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().clip = lvlfail;
        GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().Play();

        timebg.SetActive(false);
        canvus.SetActive(false);
        btn_Paused.SetActive(false);

    }


    /// <summary>
    /// True shows all four driving controls and false hides them; the dialogs pass false.
    /// </summary>
    public void DisableVehControls(bool active) {
        gearpad.SetActive(active);
        breakpad.SetActive(active);
        racepad.SetActive(active);
        horn.SetActive(active);
    }
    public void Btn_Main() {
        Application.LoadLevel(0);
    }
    public void Btn_Restart()
    {
        MoPubAds.hideBanner();
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
        Application.LoadLevel(Application.loadedLevel);
        // Alternates the flag on each restart: true, then false, then true.
        if (!ads)
        {
            ads = true;
        }


        else if (ads)
        {
            ads = false;
        }
    }
    public void Btn_Next() {
        MoPubAds.hideBanner();
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
        Application.LoadLevel(Application.loadedLevel + 1);
        
    }
    /// <summary>
    /// Reverses Dia_Paused(true) and the Escape path in Update. It restores the HUD, controls and
    /// pause button, sets time running again and clears startmission.again so Escape works again.
    /// </summary>
    public void Btn_Resume() {

        MoPubAds.hideBanner();
        Dia_Paused(false);
        btn_Paused.SetActive(true);
        canvus.SetActive(true);
        TimeController.isGamePaused = false;
        Time.timeScale = 1;
        timebg.SetActive(true);
        startmission.again = false;
     
    }
    /// <summary>
    /// Base-class network callbacks: failure initializes the ad SDK with null, success with the
    /// returned data.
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
