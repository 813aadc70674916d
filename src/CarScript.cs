using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using admob;

public class CarScript : MonoBehaviour {
	public GameObject AfterConnectionArrow;
	public GameObject Person;                      //Object that Stored person animation
	public  AudioListener sound;
	public GameObject SlowJointConnectionInfo;
	public GameObject CharacterCon;
	public GameObject LevelFaildInfo;
	[Header ("Information Panel Handler")]
	public GameObject FirstInfo;
	public Text InfoText;
	[Header ("Infomation Panel Handler")]
	public string[] TextArray;                      //An Array collected of string use for Information panel
	public Text TextArea;
	public int i;
	                      //first Index of Array
	[Header ("Level Failed And Level Complete Handler")]
	[Space]
	public GameObject Complete;
	public GameObject LevelComplete;
	public GameObject LevelFailed;
	public GameObject TimerPanel;
	public Text CompleteText;
	public Text TimerText;
	[Header ("Arrow Handler")]
	public Transform Arrow;
	GameObject ConnectedCar;
	[Space]
	public GameObject Position;             //Position where vehicle sticks
	public GameObject Joint;                //Store Joint in Palyer's hand
	[Header ("Orbit Camera Handler")]
	public GameObject Camera;               //Orbit Camera

	[Space]
	[Header ("Slider Handler")]
	public GameObject SliderPanel;  
	public Slider slider;
	[Header (" Animaton")]
	[Space]
	public Animator FaddedAnimation;        //Clossed Eye animation

	[Header (" Animaton")]
	[Space]
	public Animator PullingAnimator;        //Pulling animaton that happen when joint is connected
	[Space]		
	[Header ("Character Controller Handler")]
	public GameObject CharacterPanel;
	public GameObject Character;
	public GameObject Rcc_Canvas;
	GameObject Car;
	[Space]
	[Header ("Sparking Handler")]
	public GameObject FParking;             //Point where vehicle will be park is placed
	public GameObject FinalParking;         //Point where vehicle will be park after its connected arrow will point in it
	public static bool isPlayerOut = false;         //true or false when player out of car
	public bool  IsParking = true;          //true or false when vehicle stop for 2 sec

	public  float TimerCounter = 10f;       //Timer counter that set certain level till vehicle reach its destination
	public bool isLevelFailedAds = true;
	bool isLevelFailed = false;

	//This method Get Executed When Scene Start



	void Awake()
	{
		
	}

	void Start()
	{  
		sound.enabled = true;                                           //Enable AudioListener
			CharacterMovement.iSjointEnable = false;
		Camera.SetActive (false);					//First Disable Orbit Camera
		SlowJointConnectionInfo.SetActive (false);	

	}
	//This method Get Executed After Start method
	void Update ()
	{

		ConnectedCar = GameObject.FindGameObjectWithTag ("ConnectCar");
		FParking = GameObject.FindGameObjectWithTag ("FParking");
		// Counts down every frame, even after parking, so the level fails whenever this reaches
		// zero before the final spot is reached.
		TimerCounter -= Time.deltaTime;


		// Example: TimerCounter 75.4 gives minutes 1 and seconds 15, shown as "01:15".
		int minutes = (int)(TimerCounter / 60f);
		int seconds = (int)(TimerCounter % 60f );
		if(TimerCounter>0)
		{
			TimerText.text = minutes.ToString ("00") + ":" + seconds.ToString ("00");

			// Under 13 seconds the text switches to raw seconds with two decimals, for example "
			// 9.37", drawn in gray.
			if(minutes==0 && seconds<13)
			{
				TimerText.text="   "+TimerCounter.ToString("f2");
				TimerText.color=Color.gray;
			}


		}
		else if (!isLevelFailed)
		{
			isLevelFailed = true;
			StartCoroutine (LevelFaild ());
		}

		if (OnTriggerJoint.isConnected) {
			SlowJointConnectionInfo.SetActive (false);
			Camera.SetActive (false);
			Arrow.LookAt (FinalParking.transform);
		} else if(!OnTriggerJoint.isConnected){
			Arrow.LookAt (FParking.transform);
		}
	}
	IEnumerator LevelFaild()
	{
		Admob.Instance ().removeBanner ("defaultBanner");
		Rcc_Canvas.SetActive (false);
		CharacterCon.SetActive (false);
		LevelFaildInfo.SetActive (true);
		// Slows the game to a quarter speed while the failure message shows; the one second wait
		// uses scaled time, so it lasts about four real seconds.
		Time.timeScale = 0.25f;
		yield return new WaitForSeconds (1);
		LevelFaildInfo.SetActive (false);
		LevelFailed.SetActive (true);
		sound.enabled = false;
		// Near-zero time scale freezes play behind the failed panel without setting it to exactly
		// zero.
		Time.timeScale = 0.00001f;
		TimerPanel.SetActive (false);

		// Ads show only while no "ADSUNLOCK" key is stored, and isLevelFailedAds limits them to
		// once per failure.
		if (!PlayerPrefs.HasKey ("ADSUNLOCK") && isLevelFailedAds == true) {
			Admob.Instance ().showBannerRelative (AdSize.Banner, AdPosition.BOTTOM_LEFT, 0, "defaultBanner");

			// Tries Heyzap first, then Unity Ads, then AdMob; at most one interstitial is shown.
			if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				Heyzap.HZInterstitialAd.fetch ();
				Heyzap.HZInterstitialAd.show ();
			} else if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
				UnityEngine.Advertisements.Advertisement.Show ();
			} else if (Admob.Instance ().isInterstitialReady ()) {
				Admob.Instance ().loadInterstitial ();
				Admob.Instance ().showInterstitial ();
			}
			isLevelFailedAds=false;
		}
	}

	void OnTriggerStay(Collider Info)			//This method Occurs when object collide with another object is in stay condition
	{
		
		if (Info.gameObject.tag == "FParking") {
			// Parking counts only below speed 1; at 0.12 per second the slider needs about 8.3
			// seconds of standing still to fill.
			if (gameObject.GetComponent<RCC_CarControllerV3> ().speed < 1) {

				SliderPanel.SetActive (true);
				slider.value += Time.deltaTime * 0.12f;
				// Exact compare works because Unity's Slider clamps value to its maximum; this
				// assumes the slider's maximum is 1.
				if (slider.value == 1f) {
					// Stays true on every later frame while the car stands in the trigger, so this
					// can start Fadded more than once.
					StartCoroutine (Fadded ());

				}
			} else {
				slider.value -= Time.deltaTime * 0.12f;

			}
		}

		// The final spot counts only after the joint has been taken, so the load must be attached
		// first.
		if (Info.gameObject.tag == "FinalParking" && CharacterMovement.iSjointEnable==true) {
			if (gameObject.GetComponent<RCC_CarControllerV3> ().speed < 1) {
				Debug.Log ("Okay");
				SliderPanel.SetActive (true);
				slider.value += Time.deltaTime * 0.12f;
				if (slider.value == 1f) {
					Completelevel ();

				}
			} else {
				slider.value -= Time.deltaTime * 0.12f;

			}
		}
	
	}



	IEnumerator Fadded()
	{
		 
		FaddedAnimation.SetBool ("IsFadded", true);
		yield return new WaitForSeconds (1);
		// The same fade serves both steps: before the joint is taken it gets the player out, after
		// it puts the player back in the vehicle.
		if (!CharacterMovement.iSjointEnable) {
			Afterparking ();

		} else if (CharacterMovement.iSjointEnable) {
			AfterJoint ();



		}
		yield return new WaitForSeconds (1);
		FaddedAnimation.SetBool ("IsFadded", false);
	}
	void Afterparking()                     //After parking it will show Character Status!

	{
		Person.SetActive (false);
		isPlayerOut = true;
		SliderPanel.SetActive (false);
		CharacterPanel.SetActive (true);
		// Puts the character one unit below the stick point, in world space, so it stands beside
		// the vehicle.
		Character.transform.localPosition = Position.transform.position+new Vector3(0,-1,0);        //its sticks
		Character.transform.rotation = Quaternion.Euler (0, 180, 0);
		FinalParking.SetActive (true);

		Debug.Log ("Parkasldaskd;lakds;lask");
		FParking.SetActive (false);                     //Disable object where vehicle park
		Character.SetActive (true);                     //Active Character object for connecting Joint
		Rcc_Canvas.SetActive (false);                   //Disable vehilce controller
		// Arrow targets in Update depend on OnTriggerJoint.isConnected rather than this flag.
		IsParking = false;                              //Boolean that use for changing arrow obj position

	}

	void AfterJoint()                            //After joint
	{
		Person.SetActive (true);
		AfterConnectionArrow.SetActive (false);
		isPlayerOut = false;
		SlowJointConnectionInfo.SetActive (true);       //After joint it will slow motion speed for user help
		Camera.SetActive (true);                        //It will change camera as Orbit Camera
		PullingAnimator.SetBool("IsPulling",true);      //Pulling Animation
		CharacterPanel.SetActive (false);               //Character Script Disable	
		Character.SetActive (false);
		Rcc_Canvas.SetActive (true);
		FinalParking.SetActive(true);

		// Looked up by the scene name "Cylinder", overwriting the inspector value; a missing
		// object gives a null reference here.
		Joint = GameObject.Find ("Cylinder");            //Find Joint object by its name Cylinder
		if(Joint.activeInHierarchy)	                //if joint is active
			Joint.gameObject.GetComponent<Animator> ().SetBool ("IsConnectionEnable", true); 		//Animaton to Joint End Point(Trailer hole)
		// Looked up by the scene name "1"; it must exist or the activeInHierarchy check throws.
		GameObject Arrow2 = GameObject.Find ("1");
		if (Arrow2.activeInHierarchy) {
			Arrow2.SetActive (false);
		}


	}

	void Completelevel()   //Level Complete method
	{

		SliderPanel.SetActive (false);     
		FinalParking.SetActive (false);
		StartCoroutine (LevelCompleteText ());
	}

	IEnumerator LevelCompleteText()        //Level Complete object active
	{
		Rcc_Canvas.SetActive (false);
		Complete.SetActive (true);
		// Half speed during the completed message; the two second wait then lasts about four real
		// seconds.
		Time.timeScale = 0.5f;
		Admob.Instance ().removeBanner ("defaultBanner");
		// Raises "LevelUnlock" only when the current level is higher, so replaying an earlier
		// level never lowers it.
		if (PlayerPrefs.GetInt ("LevelUnlock") < PlayerPrefs.GetInt ("Level")) {
			PlayerPrefs.SetInt ("LevelUnlock", PlayerPrefs.GetInt ("Level"));
			Debug.Log (PlayerPrefs.GetInt ("LevelUnlock") + " UnLock");
		}
		yield return new WaitForSeconds (2);
		Complete.SetActive (false);
		LevelComplete.SetActive (true);
		sound.enabled = false;
		Time.timeScale = 0.0001f;

		if (!PlayerPrefs.HasKey ("ADSUNLOCK")) {
			Admob.Instance ().showBannerRelative (AdSize.Banner, AdPosition.BOTTOM_LEFT, 0, "defaultBanner");

			// Order differs from the failure path: Unity Ads first, then Heyzap, then AdMob.
			if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
				UnityEngine.Advertisements.Advertisement.Show ();
			} else if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				Heyzap.HZInterstitialAd.fetch ();
				Heyzap.HZInterstitialAd.show ();
			} else if (Admob.Instance ().isInterstitialReady ()) {
				Admob.Instance ().loadInterstitial ();
				Admob.Instance ().showInterstitial ();
			}
		}

	}

	void OnTriggerEnter(Collider Info)		//This method work when object Collide with other object 
	{
		if (Info.gameObject.tag == "Man") {
			Debug.Log ("Car Door");
			StartCoroutine (Fadded ());
		}

		if (Info.gameObject.tag == "Level2Instruct") {
			FirstInfo.SetActive (true);
			Rcc_Canvas.SetActive (false);

			InfoText.text = "Caution !  Reverse park the vehicle otherwise vehicle will not park at point";

			// Pauses play while the caution panel is shown; the trigger is destroyed so the
			// warning appears only once.
			Time.timeScale = 0.0001f;
			Destroy (Info.gameObject);
		}

		if (Info.gameObject.tag == "Level4Info") {
			FirstInfo.SetActive (true);
			Rcc_Canvas.SetActive (false);

			InfoText.text = "Caution !  Push the car from back side";

			Time.timeScale = 0.0001f;
			Destroy (Info.gameObject);
		}

	}







}
