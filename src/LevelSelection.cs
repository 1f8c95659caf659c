/*
 * Runs the level selection screen. Awake reads the unlocked count from the LevelOpen pref. Update
 * enables that many level buttons and sends a clicked raycast hit to a scene load, the icon URL or
 * the previous scene.
 */
using UnityEngine;
using GssAdSdk;

public class LevelSelection : GSSNetworkHandlerDelegate {
	

    public bool check;
    public GameObject backBtn,loading,icon;
    private RaycastHit hit;
    public GameObject[] levels;
    [Range(0,15)]
    public int levelOpen;
    public AudioClip bsound;
    AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;
	private void Awake()
	{
		Debug.Log(PlayerPrefs.GetInt ("LevelOpen"));
		// Clamps the stored count: 0 becomes 1, and 6 or more becomes 5.
		if (PlayerPrefs.GetInt ("LevelOpen") == 0) {
			PlayerPrefs.SetInt ("LevelOpen", 1);
		}
		if (PlayerPrefs.GetInt ("LevelOpen") >= 6) {
			PlayerPrefs.SetInt ("LevelOpen", 5);
		}
		levelOpen = PlayerPrefs.GetInt ("LevelOpen");
	}
	void Start () {
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        if (Application.platform == RuntimePlatform.Android) 
        {
            
        }
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel(Application.loadedLevel - 1);
        // Needs levels to hold at least levelOpen entries. Each of the first levelOpen gets a
        // clickable collider and its sprite hidden, every frame.
        for (int i = 0; i < levelOpen; i++)
        {
            levels[i].GetComponent<BoxCollider>().enabled = true;
            levels[i].GetComponent<SpriteRenderer>().enabled = false;
        }


        check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);


        if (check && Input.GetMouseButtonDown(0))
        {
            audio.PlayOneShot(bsound);
            if (hit.collider != null && hit.collider.gameObject!=backBtn && hit.collider.gameObject != icon)
            {

                loading.SetActive(true);

                // Any other collider loads the scene whose name equals the collider's name.
                Application.LoadLevel(hit.collider.name);
            }

            else if (hit.collider.gameObject == icon)
            {
                Application.OpenURL("" + MiniADdIcon_script.miniicon_url);
            }

            else
            {
                Application.LoadLevel(Application.loadedLevel - 1);
            }
        }
	}
    public override void NetworkCallFailure(string errorMsg)
    {
        TenlogixAds.init(null);
    }

    public override void NetworkCallSuccess(string data)
    {
        TenlogixAds.init(data);
    }
}
