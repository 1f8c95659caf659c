/*
 * Runs a pickup-and-drop-off driving mission on the object it is attached to, for scene build
 * indices 3 to 7, with one controller method per scene picked each frame by Update. Entering a
 * named parking or destination trigger flips one of the shared static detection flags and shows a
 * fill bar. The matching controller then grows the bar by 0.01 per frame, and at its threshold
 * enables the next CharterScript, swaps which markers are active, repoints LookAtArrow.target and
 * may pay 100 cash. Leaving any trigger resets the first two flags and hides the bar. The last
 * drop-off starts ShowSuccess, while police contact or a traffic-light trigger opens the failure
 * dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	/// <summary>
	/// Static, so every instance and other scripts see the same values; startDetection false means
	/// a parking hold is running and startDetection2 false means a destination hold is running, but
	/// startDetection3 true means a second-destination hold is running, the opposite sense from the
	/// other two.
	/// </summary>
	public static bool startDetection;
	public static bool startDetection1=false;
	public static bool startDetection2;
	public static bool startDetection3;
	public GameObject Foreground;
	public GameObject background;
	public GameObject emptycube;
	public GameObject Player;
	public GameObject Player2;
	public GameObject Player3;
	public GameObject Player4;
	public GameObject Hundredpoint;
	public GameObject DestinationCharter;
	public GameObject DestinationCharter2;
	public GameObject DestinationCharter3;
	public GameObject DestinationCharter4;
	public GameObject policecar;
	public GameObject parking;
	public GameObject parking2;
	public GameObject parking3;
	public GameObject parking4;
	public GameObject destination;
	public GameObject destination2;
	public GameObject SignalCollider;
	public GameObject FuelCollider;
	public GameObject FuelStatement;
	public GameObject fuelParking;
	public GameObject FuelpuchButton;
	public GameObject fuelFull;
	/// <summary>
	/// Payment flags: when one is true at the end of a pickup hold, 100 is added to the stored and
	/// session cash and the flag is cleared, so each arming pays at most once.
	/// </summary>
	private bool onetimeMoney;
	private bool onetimeMoney2;
	private bool onetimeMoney3;
	private bool onetimeMoney4;
	/// <summary>
	/// True until the first pickup hold completes; it sends that first completion to the Player
	/// branch and every later completion to the else branch, where the once flags choose which
	/// passenger is next.
	/// </summary>
	private bool CustumerSelection;
	/// <summary>
	/// Set by entering parking2, parking3 and parking4 and cleared when the matching pickup hold
	/// completes; they tell the shared parking hold which passenger it is for, since all parking
	/// triggers clear the same startDetection flag.
	/// </summary>
	private bool once;
	private bool once2;
	private bool once3;
	/// <summary>
	/// Control set for the chosen vehicle, assigned in Awake and hidden at each payment; it is only
	/// set when the saved index has a matching slot.
	/// </summary>
	private GameObject Controls;
	/// <summary>
	/// Parallel arrays indexed by the saved vehicle choice; ControlSelector needs an entry at the
	/// chosen index or Awake throws IndexOutOfRangeException.
	/// </summary>
	public GameObject[] selectedPlayer;
	public GameObject[] ControlSelector;

	/// <summary>
	/// Session total reset to 0 in Start, while the PlayerPrefs key Cash keeps the running total
	/// across sessions; each payment adds 100 to both, e.g. stored 250 becomes 350 and cash goes
	/// from 0 to 100.
	/// </summary>
	public static int cash;
	Transform target;
	
	
	/// <summary>
	/// Scans selectedPlayer for the slot equal to the vehicle index saved under SelectedHorse and
	/// takes that slot's transform and control set, then hides the fill bar until a trigger shows
	/// it.
	/// </summary>
	void Awake () {
		once = false;
		for (int q=0; q<selectedPlayer.Length; q++) {
			// GetInt returns 0 for a missing key, so with no saved choice slot 0 is used; an index
			// past the array leaves target and Controls unset.
			if(q==  PlayerPrefs.GetInt("SelectedHorse")){
				target = selectedPlayer[q].transform;
				Controls= ControlSelector[q];
			}
		}
		
		// The bar's fillAmount is still changed by the controllers while these are inactive,
		// because GetComponent finds components on inactive objects.
		Foreground.SetActive(false);
		background.SetActive(false);
		
		
	}
	
	
	/// <summary>
	/// Initial state shared by every level: the arrow points at the first parking, no hold is
	/// running, and onetimeMoney is armed so the first pickup pays 100.
	/// </summary>
	void Start () {
		// LookAtArrow.target is a static on another class, so assigning it here steers that arrow;
		// each completed hold moves it to the next marker.
		LookAtArrow.target=parking.transform;
		cash=0;
		Debug.Log (PlayerPrefs.GetInt ("Cash"));
		startDetection=true;
		startDetection2=true;
		startDetection3=false;
		onetimeMoney=true;
		CustumerSelection=true;
		
	}
	
	public Camera cam;
	private RaycastHit hit;
	private Ray ray;
	
	/// <summary>
	/// Each frame, scenes 5 and 7 first check the fuel button, then the controller for the loaded
	/// scene index runs; other scene indices do nothing here.
	/// </summary>
	void Update(){
		if (Application.loadedLevel == 5 || Application.loadedLevel == 7) {
			// The ray follows the pointer position every frame with no button or touch state
			// checked, so keeping the pointer over the fuel button is enough to fill the bar.
			ray=cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit)){
				if(hit.collider.gameObject==FuelpuchButton){
					// At 0.01 per frame the bar reaches 1 after about 100 frames over the button;
					// it is the same Foreground image that entering fuelParking reset to 0.
					Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
					if(Foreground.GetComponent<Image>().fillAmount>=1){
						// Releasing the body undoes the freeze applied on entering fuelParking, so
						// the vehicle can drive on once fueling finishes.
						GetComponent<Rigidbody>().isKinematic=false;
						Foreground.SetActive(false);
						background.SetActive(false);
						FuelpuchButton.SetActive(false);
						fuelFull.SetActive(true);
					}
				}
			}
		}


		if(Application.loadedLevel == 3){
			LevelOneController();
		}else if(Application.loadedLevel == 4){
			LevelTwoController();
		}else if(Application.loadedLevel == 5){
			LevelThreeController();
		}else if(Application.loadedLevel == 6){
			LevelFourController();
		}else if(Application.loadedLevel == 7){
			LevelFiveController();

		}
		}
		
		/// <summary>
		/// Scene 3 mission: pickup at parking, drop at destination, pickup at parking2, drop at
		/// destination2, then success after 5 seconds; each block runs only while its flag shows a
		/// hold in progress.
		/// </summary>
		public void LevelOneController(){
			// startDetection is not set back to true in this block, so while the vehicle stays in
			// the trigger the bar restarts from 0 and completes again about every 40 frames; later
			// completions find no flag set and only re-freeze the body, and only OnTriggerExit
			// ends the hold.
			if(startDetection==false)
			{
				Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
				// With a step of 0.01, 0.4 is reached after about 40 Update calls.
				if(Foreground.GetComponent<Image>().fillAmount>=0.4f){
					Foreground.GetComponent<Image>().fillAmount=0;
					
					Foreground.SetActive(false);
					background.SetActive(false);
					
					// Each completed pickup hold freezes the vehicle's physics; a destination hold
					// in this scene sets it back to non-kinematic.
					transform.rigidbody.isKinematic=true;
					// First completion only: the initial passenger's CharterScript starts and the
					// next target becomes destination.
					if(CustumerSelection==true)
					{
						Player.GetComponent<CharterScript>().enabled=true;
						Foreground.GetComponent<Image>().fillAmount=0;
						parking.SetActive(false);	
						CustumerSelection=false;
						destination.SetActive(true);
						LookAtArrow.target=destination.transform;
						
						
						
					}
					
					else{
						// Only the parking2 trigger sets once, so this branch handles the second
						// passenger and shows destination2 as the final stop.
						if(once==true){
							Debug.Log("SecondWala");
							Player2.GetComponent<CharterScript>().enabled=true;
							parking2.SetActive(false);
							destination2.SetActive(true);
							emptycube.SetActive(true);
							LookAtArrow.target=destination2.transform;
							once=false;
							onetimeMoney2=true;
						}
						// onetimeMoney2 is set by the parking2 pickup; this block pays it once and clears it.
						if(onetimeMoney2==true){
							Hundredpoint.animation.Play("popUP");
							PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
							cash+=100;
							Debug.Log(PlayerPrefs.GetInt("Cash"));
							Controls.SetActive(false);
							
							// Clearing onetimeMoney too stops the outer payment block below from
							// adding a second 100 in the same pass; e.g. stored Cash 300 becomes
							// 400 after the parking2 pickup, not 500.
							onetimeMoney=false;
							onetimeMoney2=false;
						}}
						// Sits outside the else, so it pays on whichever pickup completes while it
						// is armed: Start arms it for the first pickup and each destination hold
						// re-arms it.
						if(onetimeMoney==true){
							Hundredpoint.animation.Play("popUP");
							PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
							cash+=100;
							Debug.Log(PlayerPrefs.GetInt("Cash"));
							Controls.SetActive(false);
							
							onetimeMoney=false;
						}
						
						
				}
			}
			
			// Destination hold: on completion it releases the body, hands off to
			// DestinationCharter, moves the arrow to parking2 and resets its own flag, so unlike
			// the parking hold it completes once per entry.
			if(startDetection2==false)
			{
				
				Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
				if(Foreground.GetComponent<Image>().fillAmount>=0.4f){
					// Re-arms the payment; the parking2 branch clears it while paying through
					// onetimeMoney2, so that pickup adds 100 once.
					onetimeMoney=true;
					Foreground.GetComponent<Image>().fillAmount=0;
					
					Foreground.SetActive(false);
					background.SetActive(false);
					transform.rigidbody.isKinematic=false;
					destination.SetActive(false);
					parking2.SetActive(true);
					LookAtArrow.target=parking2.transform;
					
					DestinationCharter.SetActive(true);
					DestinationCharter.GetComponent<CharterScript>().enabled=true;
					
					startDetection2=true;
					
				}
				
				
			}
			
			// This flag is not reset by OnTriggerExit, so after destination2 is entered the hold
			// keeps filling even if the vehicle leaves the trigger.
			if(startDetection3==true)
			{
				
				Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
				if(Foreground.GetComponent<Image>().fillAmount>=0.4f){
					onetimeMoney=true;
					Foreground.GetComponent<Image>().fillAmount=0;
					
					Foreground.SetActive(false);
					background.SetActive(false);
					transform.rigidbody.isKinematic=true;
					destination2.SetActive(false);
					parking2.SetActive(false);
					
					DestinationCharter2.SetActive(true);
					
					DestinationCharter2.GetComponent<CharterScript>().enabled=true;
					
					// The success dialog follows 5 seconds later; setting the flag false right
					// after means the coroutine is started once.
					StartCoroutine(ShowSuccess(5));
					startDetection3=false;
					
					
				}
				
				
				
				
			}
			// Logs the bar value on every frame of this scene, whether or not a hold is running.
			Debug.Log(Foreground.GetComponent<Image>().fillAmount);
			
			
		}
		
		/// <summary>
		/// Scene 4 mission: pickups at parking and parking2, then a single longer drop-off at
		/// destination that ends the level after 2 seconds; destination stays hidden until the
		/// second passenger is aboard.
		/// </summary>
		public void  LevelTwoController(){
			
			
			
			if(startDetection==false)
			{
				Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
				if(Foreground.GetComponent<Image>().fillAmount>=0.4f){
					Foreground.GetComponent<Image>().fillAmount=0;
					
					Foreground.SetActive(false);
					background.SetActive(false);
					
					transform.rigidbody.isKinematic=true;
					// The first pickup leads straight to parking2 rather than to a destination,
					// and is paid by the outer onetimeMoney block armed in Start.
					if(CustumerSelection==true)
					{
						Player.GetComponent<CharterScript>().enabled=true;
						parking2.SetActive(true);
						LookAtArrow.target=parking2.transform;	
						Foreground.GetComponent<Image>().fillAmount=0;
						
						parking.SetActive(false);	
						CustumerSelection=false;
						destination.SetActive(false);
					}
					
					else{
						// The second pickup reveals destination and points the arrow at it;
						// onetimeMoney2 is set here and spent just below.
						if(once==true){
							Debug.Log("SecondWala");
							Player2.GetComponent<CharterScript>().enabled=true;
							parking2.SetActive(false);
							LookAtArrow.target=destination.transform;
							destination.SetActive(true);
							once=false;
							onetimeMoney2=true;
						}
						if(onetimeMoney2==true){
							Hundredpoint.animation.Play("popUP");
							PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
							cash+=100;
							Debug.Log(PlayerPrefs.GetInt("Cash"));
							Controls.SetActive(false);
							onetimeMoney=false;
							onetimeMoney2=false;
						}}
						if(onetimeMoney==true){
							Hundredpoint.animation.Play("popUP");
							PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
							cash+=100;
							Debug.Log(PlayerPrefs.GetInt("Cash"));
							Controls.SetActive(false);
							
							onetimeMoney=false;
						}
						
						
						
					}
				}
				// Final drop-off: the threshold is 1 instead of 0.4, so about 100 frames inside
				// the trigger, and both charters are handed off together.
				if(startDetection2==false)
				{
					
					Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
					if(Foreground.GetComponent<Image>().fillAmount>=1){
						onetimeMoney=true;
						Foreground.GetComponent<Image>().fillAmount=0;
						
						Foreground.SetActive(false);
						background.SetActive(false);
						transform.rigidbody.isKinematic=true;
						destination.SetActive(false);
						DestinationCharter.SetActive(true);
						DestinationCharter2.SetActive(true);
						DestinationCharter.GetComponent<CharterScript>().enabled=true;
						DestinationCharter2.GetComponent<CharterScript>().enabled=true;
						
						// Ends the level after 2 seconds, with the body frozen just above.
						StartCoroutine(ShowSuccess(2));
						startDetection2=true;
						
					}
					
					
				}
				Debug.Log(Foreground.GetComponent<Image>().fillAmount);
				
			}
			
			/// <summary>
			/// Scene 5 mission: pickup at parking, drop at destination, pickups at parking2 and
			/// parking3, then a final drop at destination2; the fuel stop for this scene runs
			/// through Update and OnTriggerEnter.
			/// </summary>
			public void LevelThreeController(){
				if(startDetection==false)
				{
					
					Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
					if(Foreground.GetComponent<Image>().fillAmount>=0.4f){
						Foreground.GetComponent<Image>().fillAmount=0;
						
						Foreground.SetActive(false);
						background.SetActive(false);
						
						transform.rigidbody.isKinematic=true;
						if(CustumerSelection==true)
						{
							Player.GetComponent<CharterScript>().enabled=true;
							Foreground.GetComponent<Image>().fillAmount=0;
							parking.SetActive(false);	
							CustumerSelection=false;
							destination.SetActive(true);
							LookAtArrow.target=destination.transform;
							
							
							
						}
						
						else{
							// The parking2 pickup hides destination and sends the arrow to
							// parking3.
							if(once==true){
								Debug.Log("SecondWala");
								Player2.GetComponent<CharterScript>().enabled=true;
								parking2.SetActive(false);
								parking3.SetActive(true);
								LookAtArrow.target=parking3.transform;
								destination.SetActive(false);
								once=false;
								onetimeMoney3=true;
							}
							// onetimeMoney3 pays for the parking2 pickup once.
							if(onetimeMoney3==true){
								Hundredpoint.animation.Play("popUP");
								PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
								cash+=100;
								
								Debug.Log(PlayerPrefs.GetInt("Cash"));
								Controls.SetActive(false);
								onetimeMoney=false;
								onetimeMoney3=false;
							}
							// Set only by entering parking3; this pickup reveals destination2 as
							// the final stop.
							if(once2==true){
								Debug.Log("SecondWala");
								Player3.GetComponent<CharterScript>().enabled=true;
								parking3.SetActive(false);
								destination2.SetActive(true);
								LookAtArrow.target=destination2.transform;
								once2=false;
								onetimeMoney2=true;
							}
							if(onetimeMoney2==true){
								Hundredpoint.animation.Play("popUP");
								PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
								cash+=100;
								
								Debug.Log(PlayerPrefs.GetInt("Cash"));
								Controls.SetActive(false);
								// All three money flags are cleared, so the parking3 pickup adds
								// 100 once even if an earlier flag was still set.
								onetimeMoney=false;
								onetimeMoney2=false;
								onetimeMoney3=false;
							}}
							if(onetimeMoney==true){
								Hundredpoint.animation.Play("popUP");
								PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
								cash+=100;
								Debug.Log(PlayerPrefs.GetInt("Cash"));
								Controls.SetActive(false);
								
								onetimeMoney=false;
							}
							
							
					}
				}
				
				// Destination drop-off reveals parking2 and releases the body, the same as in
				// scene 3.
				if(startDetection2==false)
				{
					
					Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
					if(Foreground.GetComponent<Image>().fillAmount>=0.4f){
						onetimeMoney=true;
						Foreground.GetComponent<Image>().fillAmount=0;
						
						Foreground.SetActive(false);
						background.SetActive(false);
						transform.rigidbody.isKinematic=false;
						destination.SetActive(false);
						parking2.SetActive(true);
						LookAtArrow.target=parking2.transform;
						DestinationCharter.SetActive(true);
						DestinationCharter.GetComponent<CharterScript>().enabled=true;
						startDetection2=true;
						
					}
					
					
				}
				
				// Final hold hides destination2 and parking4, hands off to DestinationCharter3 and
				// DestinationCharter4, and shows success after 5 seconds.
				if(startDetection3==true)
				{
					
					Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
					if(Foreground.GetComponent<Image>().fillAmount>=0.4f){
						onetimeMoney=true;
						Foreground.GetComponent<Image>().fillAmount=0;
						
						Foreground.SetActive(false);
						background.SetActive(false);
						transform.rigidbody.isKinematic=true;
						destination2.SetActive(false);
						parking4.SetActive(false);
						
						DestinationCharter3.SetActive(true);
						DestinationCharter4.SetActive(true);
						DestinationCharter3.GetComponent<CharterScript>().enabled=true;
						DestinationCharter4.GetComponent<CharterScript>().enabled=true;
						
						StartCoroutine(ShowSuccess(5));
						startDetection3=false;
						
						
					}
					
					
					
					
				}
				Debug.Log(Foreground.GetComponent<Image>().fillAmount);
				
				
				
				
			}
			/// <summary>
			/// Scene 6 mission: pickups at parking and parking2, drop at destination, pickups at
			/// parking3 and parking4, final drop at destination2; the police triggers and police
			/// collision for this scene are in OnTriggerEnter and OnCollisionEnter.
			/// </summary>
			public void LevelFourController(){
				if(startDetection==false)
				{
					Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
					if(Foreground.GetComponent<Image>().fillAmount>=0.4f){
						Foreground.GetComponent<Image>().fillAmount=0;
						
						Foreground.SetActive(false);
						background.SetActive(false);
						
						transform.rigidbody.isKinematic=true;
						if(CustumerSelection==true)
						{
							Player.GetComponent<CharterScript>().enabled=true;
							parking2.SetActive(true);
							LookAtArrow.target=parking2.transform;
							Foreground.GetComponent<Image>().fillAmount=0;
							
							parking.SetActive(false);	
							CustumerSelection=false;
							destination.SetActive(false);
						}
						
						else{
							// The parking2 pickup sets no money flag, and the first payment
							// already cleared onetimeMoney, so this pickup adds no cash.
							if(once==true){
								Debug.Log("SecondWala");
								Player2.GetComponent<CharterScript>().enabled=true;
								parking2.SetActive(false);
								parking3.SetActive(false);
								destination.SetActive(true);
								LookAtArrow.target=destination.transform;
								once=false;
								
								
							}
							// Set by entering parking3; the destination drop-off re-armed
							// onetimeMoney before this, and the onetimeMoney3 payment below clears
							// it so the pickup adds 100 only once.
							if(once2==true){
								Debug.Log("SecondWala");
								Player3.GetComponent<CharterScript>().enabled=true;
								parking3.SetActive(false);
								parking4.SetActive(true);
								LookAtArrow.target=parking4.transform;
								destination.SetActive(false);
								once2=false;
								onetimeMoney3=true;
							}
							if(onetimeMoney3==true){
								Hundredpoint.animation.Play("popUP");
								PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
								cash+=100;
								Debug.Log(PlayerPrefs.GetInt("Cash"));
								Controls.SetActive(false);
								onetimeMoney=false;
								onetimeMoney3=false;
							}
							
							// once3 comes from entering parking4, and this block clears it.
							if(once3==true){
								Debug.Log("SecondWala");
								Player4.GetComponent<CharterScript>().enabled=true;
								parking4.SetActive(false);
								destination2.SetActive(true);
								LookAtArrow.target=destination2.transform;
								once3=false;
								
								
							}
							
							
						}
						
						// In this scene the outer block pays only the first pickup, armed by
						// Start; later pickups pay through onetimeMoney3 or not at all.
						if(onetimeMoney==true){
							Hundredpoint.animation.Play("popUP");
							PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
							cash+=100;
							Debug.Log(PlayerPrefs.GetInt("Cash"));
							Controls.SetActive(false);
							
							onetimeMoney=false;
						}
						
						
					}
				}
				// Drop-off at destination shows parking3 next and hands off the first two
				// charters.
				if(startDetection2==false)
				{
					
					Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
					if(Foreground.GetComponent<Image>().fillAmount>=0.4f){
						onetimeMoney=true;
						Foreground.GetComponent<Image>().fillAmount=0;
						
						Foreground.SetActive(false);
						background.SetActive(false);
						transform.rigidbody.isKinematic=false;
						destination.SetActive(false);
						parking3.SetActive(true);
						LookAtArrow.target=parking3.transform;
						DestinationCharter.SetActive(true);
						DestinationCharter2.SetActive(true);
						DestinationCharter.GetComponent<CharterScript>().enabled=true;
						DestinationCharter2.GetComponent<CharterScript>().enabled=true;
						
						startDetection2=true;
						
					}
					
					
				}
				// Same end sequence as scene 5: two charters handed off and success after 5
				// seconds.
				if(startDetection3==true)
				{
					
					Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
					if(Foreground.GetComponent<Image>().fillAmount>=0.4f){
						onetimeMoney=true;
						Foreground.GetComponent<Image>().fillAmount=0;
						
						Foreground.SetActive(false);
						background.SetActive(false);
						transform.rigidbody.isKinematic=true;
						destination2.SetActive(false);
						parking4.SetActive(false);
						
						DestinationCharter3.SetActive(true);
						DestinationCharter4.SetActive(true);
						DestinationCharter3.GetComponent<CharterScript>().enabled=true;
						DestinationCharter4.GetComponent<CharterScript>().enabled=true;
						
						StartCoroutine(ShowSuccess(5));
						startDetection3=false;
						
						
					}
					
					
					
					
				}
				Debug.Log(Foreground.GetComponent<Image>().fillAmount);
				
				
				
				
			}
			
			/// <summary>
			/// Scene 7 mission: pickups at parking, parking2 and parking3, drop at destination,
			/// pickup at parking4, final drop at destination2; every pickup here arms its own
			/// payment, so each one adds 100.
			/// </summary>
			public void LevelFiveController(){
				if(startDetection==false)
				{
					Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
					if(Foreground.GetComponent<Image>().fillAmount>=0.4f){
						Foreground.GetComponent<Image>().fillAmount=0;
						
						Foreground.SetActive(false);
						background.SetActive(false);
						
						transform.rigidbody.isKinematic=true;
						if(CustumerSelection==true)
						{
							Player.GetComponent<CharterScript>().enabled=true;
							parking2.SetActive(true);
							LookAtArrow.target=parking2.transform;
							Foreground.GetComponent<Image>().fillAmount=0;
							
							parking.SetActive(false);	
							CustumerSelection=false;
							destination.SetActive(false);
						}
						
						else{
							// The parking2 pickup reveals parking3, so the second and third
							// passengers are collected before any drop-off.
							if(once==true){
								Debug.Log("SecondWala");
								Player2.GetComponent<CharterScript>().enabled=true;
								parking2.SetActive(false);
								parking3.SetActive(true);
								LookAtArrow.target=parking3.transform;
								destination.SetActive(false);
								once=false;
								onetimeMoney2=true;
							}
							if(onetimeMoney2==true){
								Hundredpoint.animation.Play("popUP");
								PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
								cash+=100;
								Debug.Log(PlayerPrefs.GetInt("Cash"));
								Controls.SetActive(false);
								onetimeMoney=false;
								onetimeMoney2=false;
							}
							// The parking3 pickup arms onetimeMoney3, so the block below pays it once.
							if(once2==true){
								Debug.Log("SecondWala");
								Player3.GetComponent<CharterScript>().enabled=true;
								parking3.SetActive(false);
								destination.SetActive(true);
								LookAtArrow.target=destination.transform;
								once2=false;
								onetimeMoney3=true;
							}
							if(onetimeMoney3==true){
								Hundredpoint.animation.Play("popUP");
								PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
								cash+=100;
								Debug.Log(PlayerPrefs.GetInt("Cash"));
								Controls.SetActive(false);
								onetimeMoney=false;
								onetimeMoney3=false;
							}
							
							if(once3==true){
								Debug.Log("SecondWala");
								Player4.GetComponent<CharterScript>().enabled=true;
								parking4.SetActive(false);
								destination2.SetActive(true);
								LookAtArrow.target=destination2.transform;
								once3=false;
								onetimeMoney4=true;
							}
							// Pays for the parking4 pickup and also clears onetimeMoney, which the
							// destination drop-off re-armed, so the pickup adds 100 rather than
							// 200.
							if(onetimeMoney4==true){
								Hundredpoint.animation.Play("popUP");
								PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
								cash+=100;
								Debug.Log(PlayerPrefs.GetInt("Cash"));
								Controls.SetActive(false);
								onetimeMoney=false;
								onetimeMoney4=false;
							}
							
							
						}
						
						if(onetimeMoney==true){
							Hundredpoint.animation.Play("popUP");
							PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
							cash+=100;
							Debug.Log(PlayerPrefs.GetInt("Cash"));
							Controls.SetActive(false);
							onetimeMoney=false;
						}
						
						
					}
				}
				// Drop-off at destination releases the body, points the arrow at parking4 and
				// hands off the first two charters.
				if(startDetection2==false)
				{
					
					Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
					if(Foreground.GetComponent<Image>().fillAmount>=0.4f){
						onetimeMoney=true;
						Foreground.GetComponent<Image>().fillAmount=0;
						
						Foreground.SetActive(false);
						background.SetActive(false);
						transform.rigidbody.isKinematic=false;
						destination.SetActive(false);
						parking4.SetActive(true);
						LookAtArrow.target=parking4.transform;
						DestinationCharter.SetActive(true);
						DestinationCharter2.SetActive(true);
						DestinationCharter.GetComponent<CharterScript>().enabled=true;
						DestinationCharter2.GetComponent<CharterScript>().enabled=true;
						startDetection2=true;
						
					}
					
					
				}
				if(startDetection3==true)
				{
					
					Foreground.GetComponent<Image>().fillAmount=Foreground.GetComponent<Image>().fillAmount+0.01f;
					if(Foreground.GetComponent<Image>().fillAmount>=0.4f){
						onetimeMoney=true;
						Foreground.GetComponent<Image>().fillAmount=0;
						
						Foreground.SetActive(false);
						background.SetActive(false);
						transform.rigidbody.isKinematic=true;
						destination2.SetActive(false);
						parking4.SetActive(false);
						
						// Only DestinationCharter4 is handed off at the final stop in this scene.
						DestinationCharter4.SetActive(true);
						DestinationCharter4.GetComponent<CharterScript>().enabled=true;
						
						StartCoroutine(ShowSuccess(5));
						startDetection3=false;
						
						
					}
					
					
					
					
				}
				Debug.Log(Foreground.GetComponent<Image>().fillAmount);
				
				
				
				
			}
			
			
			
            /// <summary>
            /// Per scene, entering a parking trigger starts the shared parking hold (parking2 to
            /// parking4 also set once, once2 or once3), destination starts the drop-off hold and
            /// destination2 the final hold, each showing the bar from 0. Markers are matched by
            /// object name, so any collider whose object shares a marker's name counts as that
            /// marker, and every field checked in a scene must be assigned or reading its name
            /// throws.
            /// </summary>
            void OnTriggerEnter(Collider colInfo) {
				if (Application.loadedLevel == 3) {
					// These are separate ifs rather than else-ifs, so an object matching several
					// names runs every matching block.
					if (colInfo.gameObject.name == parking.name) {
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Parking");
						startDetection = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					
					if (colInfo.gameObject.name == parking2.name) {
						once = true;
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Parking2");
						startDetection = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					
					if (colInfo.gameObject.name == destination.name) {
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Destination");
						startDetection2 = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					if (colInfo.gameObject.name == destination2.name) {
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Destination");
						// Sets the flag true, because a running destination2 hold is marked by
						// true.
						startDetection3 = true;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
				} else if (Application.loadedLevel == 4) {
					if (colInfo.gameObject.name == parking.name) {
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Parking");
						startDetection = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					
					if (colInfo.gameObject.name == parking2.name) {
						once = true;
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Parking2");
						startDetection = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					
					if (colInfo.gameObject.name == destination.name) {
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Destination");
						startDetection2 = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
				} else if (Application.loadedLevel == 5) {
					if (colInfo.gameObject.name == parking.name) {
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Parking");
						startDetection = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					
					if (colInfo.gameObject.name == parking2.name) {
						once = true;
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Parking2");
						startDetection = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					
					// Each extra parking marker starts the same startDetection hold and differs
					// only in the once flag it sets.
					if (colInfo.gameObject.name == parking3.name) {
						once2 = true;
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Parking2");
						startDetection = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					
					if (colInfo.gameObject.name == parking4.name) {
						once3 = true;
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Parking2");
						startDetection = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					
					if (colInfo.gameObject.name == destination.name) {
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Destination");
						startDetection2 = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					if (colInfo.gameObject.name == destination2.name) {
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Destination");
						startDetection3 = true;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					
					
					// First fuel trigger: shows FuelStatement and fuelParking, hides destination,
					// and disables its own BoxCollider so it fires once.
					if (colInfo.gameObject.name == FuelCollider.name) {
						FuelStatement.SetActive (true);
						fuelParking.SetActive (true);
						destination.SetActive (false);
						colInfo.gameObject.GetComponent<BoxCollider>().enabled=false;
					}
					
					// Entering fuelParking freezes the vehicle, shows the push button and the bar
					// from 0, and restores destination; Update then fills the bar while the
					// pointer ray hits the button and releases the body when it is full.
					if (colInfo.gameObject.name == fuelParking.name) {
						fuelParking.SetActive (false);
						FuelpuchButton.SetActive (true);
						destination.SetActive (true);
						GetComponent<Rigidbody>().isKinematic=true;
						Foreground.SetActive (true);
						background.SetActive (true);
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
				} else if (Application.loadedLevel == 6) {
					if (colInfo.gameObject.name == parking.name) {
						
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Parking");
						startDetection = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					
					if (colInfo.gameObject.name == parking2.name) {
						once = true;
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Parking2");
						startDetection = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					
					if (colInfo.gameObject.name == parking3.name) {
						once2 = true;
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Parking2");
						startDetection = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					
					if (colInfo.gameObject.name == parking4.name) {
						once3 = true;
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Parking2");
						startDetection = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					
					if (colInfo.gameObject.name == destination.name) {
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Destination");
						startDetection2 = false;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					if (colInfo.gameObject.name == destination2.name) {
						Foreground.SetActive (true);
						background.SetActive (true);
						Debug.Log ("Destination");
						startDetection3 = true;
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
					
					// A p1 trigger activates policecar and shows fuelFull, then turns off the
					// BoxCollider of every p1-tagged object so this happens once.
					if (colInfo.gameObject.tag == "p1") {
						policecar.SetActive (true);
						fuelFull.SetActive (true);
						
						// FindGameObjectsWithTag returns active objects only, so a p1 object that
						// is inactive at this moment keeps its collider.
						foreach (GameObject g in GameObject.FindGameObjectsWithTag("p1"))
							g.GetComponent<BoxCollider>().enabled=false;
						}
						// A safePoint trigger hides policecar again, shows FuelStatement and turns
						// off all safePoint colliders the same way.
						if (colInfo.gameObject.tag == "safePoint") {
							policecar.SetActive (false);
							FuelStatement.SetActive (true);
							foreach (GameObject g in GameObject.FindGameObjectsWithTag("safePoint"))
								g.GetComponent<BoxCollider>().enabled=false;
						}
						
						
					}else if(Application.loadedLevel == 7){
						if(colInfo.gameObject.name == parking.name){
							Foreground.SetActive(true);
							background.SetActive(true);
							Debug.Log("Parking");
							startDetection=false;
							Foreground.GetComponent<Image>().fillAmount=0;
						}
						
						if(colInfo.gameObject.name == parking2.name){
							once=true;
							Foreground.SetActive(true);
							background.SetActive(true);
							Debug.Log("Parking2");
							startDetection=false;
							Foreground.GetComponent<Image>().fillAmount=0;
						}
						
						if(colInfo.gameObject.name == parking3.name){
							once2=true;
							Foreground.SetActive(true);
							background.SetActive(true);
							Debug.Log("Parking2");
							startDetection=false;
							Foreground.GetComponent<Image>().fillAmount=0;
						}
						
						if(colInfo.gameObject.name == parking4.name){
							once3=true;
							Foreground.SetActive(true);
							background.SetActive(true);
							Debug.Log("Parking2");
							startDetection=false;
							Foreground.GetComponent<Image>().fillAmount=0;
						}
						
						if(colInfo.gameObject.name == destination.name){
							Foreground.SetActive(true);
							background.SetActive(true);
							Debug.Log("Destination");
							startDetection2=false;
							Foreground.GetComponent<Image>().fillAmount=0;
						}
						if(colInfo.gameObject.name == destination2.name){
							Foreground.SetActive(true);
							background.SetActive(true);
							Debug.Log("Destination");
							startDetection3=true;
							Foreground.GetComponent<Image>().fillAmount=0;
						}

						// Entering any trigger tagged trafficLights fails the level through the
						// GameDialogs component on the object named Main Camera.
						if (colInfo.gameObject.tag == "trafficLights") {
							GameObject.Find("Main Camera").GetComponent<GameDialogs>().Dia_Failed();
						}
						
						
						// The null checks let this scene run with FuelCollider unassigned.
						if(colInfo.gameObject!=null){
							if(FuelCollider!=null){
								if(colInfo.gameObject.name == FuelCollider.name){
										FuelStatement.SetActive (true);
										fuelParking.SetActive (true);
										colInfo.gameObject.GetComponent<BoxCollider>().enabled=false;
										destination.SetActive (false);
									}
						}}
						// Same fuel-stop start as in scene 5.
						if(colInfo.gameObject.name == fuelParking.name){
						fuelParking.SetActive (false);
						FuelpuchButton.SetActive (true);
						destination.SetActive (true);
						GetComponent<Rigidbody>().isKinematic=true;
						Foreground.SetActive (true);
						background.SetActive (true);
						Foreground.GetComponent<Image> ().fillAmount = 0;
					}
				}
				
				
				
				
			}
			
			/// <summary>
			/// In scene 6 only, a physical collision with policecar fails the level: controls
			/// hidden, vehicle frozen, both audio sources and PoliceMover disabled, then the
			/// failure dialog opens.
			/// </summary>
			public void OnCollisionEnter(Collision col){
				if (Application.loadedLevel == 6) {
					if (col.gameObject == policecar) {
						Debug.Log ("Police");
						Controls.SetActive (false);
						GetComponent<Rigidbody> ().isKinematic = true;
						GetComponent<AudioSource> ().enabled = false;
						policecar.GetComponent<AudioSource> ().enabled = false;
						policecar.GetComponent<PoliceMover> ().enabled = false;
						GameObject.Find ("Main Camera").GetComponent<GameDialogs> ().Dia_Failed ();
					}
				}
			}
            /// <summary>
            /// Leaving any trigger in scenes 3 to 7, fuel and police triggers included, cancels the
            /// parking and destination holds and hides the bar at 0, so those holds must finish
            /// while the vehicle stays inside; startDetection3 and the once flags are not changed
            /// here.
            /// </summary>
            void OnTriggerExit(Collider colInfo) {
				if (Application.loadedLevel == 3) {
					Debug.Log ("etrigger");
					startDetection = true;
					startDetection2 = true;
					Foreground.SetActive (false);
					background.SetActive (false);
					Foreground.GetComponent<Image> ().fillAmount = 0;
				} else if (Application.loadedLevel == 4) {
					Debug.Log ("etrigger");
					startDetection = true;
					startDetection2 = true;
					Foreground.SetActive (false);
					background.SetActive (false);
					Foreground.GetComponent<Image> ().fillAmount = 0;
				} else if (Application.loadedLevel == 5) {
					Debug.Log ("etrigger");
					startDetection = true;
					startDetection2 = true;
					Foreground.SetActive (false);
					background.SetActive (false);
					Foreground.GetComponent<Image> ().fillAmount = 0;
				} else if (Application.loadedLevel == 6) {
					Debug.Log ("etrigger");
					startDetection = true;
					startDetection2 = true;
					Foreground.SetActive (false);
					background.SetActive (false);
					Foreground.GetComponent<Image> ().fillAmount = 0;
				} else if (Application.loadedLevel == 7) {
					Debug.Log ("etrigger");
					startDetection = true;
					startDetection2 = true;
					Foreground.SetActive (false);
					background.SetActive (false);
					Foreground.GetComponent<Image> ().fillAmount = 0;
				}
			}
			
			/// <summary>
			/// Waits t seconds of scaled time, then freezes the vehicle, turns off its audio and
			/// opens the success dialog; GameObject.Find returns null when no active object is
			/// named Main Camera, and the GetComponent call would then throw.
			/// </summary>
			IEnumerator ShowSuccess(float t){
				yield return new WaitForSeconds(t);
				GetComponent<Rigidbody>().isKinematic=true;
				GetComponent<AudioSource>().enabled= false;
				GameObject.Find("Main Camera").GetComponent<GameDialogs>().Dia_Success();
			}
}
