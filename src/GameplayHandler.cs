/*
 * Sets up and runs the gameplay scene from values saved in PlayerPrefs: Start applies the steering
 * mode, tractor texture, level object and music flag, then starts OnLevelSelected. That coroutine
 * sets the day or night lighting and the FParking spot for the level, then types the level's
 * briefing into Text one character at a time for as long as the component runs. The public methods
 * are UI handlers. They pause and resume by changing the global Time.timeScale, switch steering
 * mode and music, and leave through the "Loading" scene after setting LoadingScript.isGamplay and,
 * for the next level, the static isLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using admob;

public class GameplayHandler : MonoBehaviour
{
    /// <summary>
    /// TimerHandler is switched on only when the briefing panel is closed in OnCancelInfoPanel;
    /// LightinhHandler is switched on by the night levels 3, 4, 6, 9, 11, 12, 15 and 16.
    /// </summary>
    public GameObject TimerHandler, LightinhHandler;
    /// <summary>
    /// Material asset whose mainTexture CarSelection replaces; every renderer that shares it
    /// changes with it.
    /// </summary>
    public Material TrackorMat;
    /// <summary>
    /// Indexed by the saved "character" value minus one, so entries 0 to 3 are read.
    /// </summary>
    public Texture[] TractorTexture;
    /// <summary>
    /// Each colour is used both for the directional light and for the ambient ground and sky
    /// colours.
    /// </summary>
    public Color NightColor, DayColor;
    /// <summary>
    /// Index 0 is set for day levels and index 1 for night levels.
    /// </summary>
    public Material[] SkyBox;
    public Light DirectionalLight;
    /// <summary>
    /// Switched on in Awake, which runs before any Start, so its children are active before Start
    /// searches for the "Car" tag.
    /// </summary>
    public GameObject StaticGamesObjects;
	[Header("MiniMap Handler")]
	[Space]
   
	public GameObject MiniMapCamera;
	public Transform ConnectedCarPositionPoint;
	public Transform MainCarpositionPoint;
	/// <summary>
	/// MainCar is looked up once in Start; ConnectedCarr is looked up again every frame in Update
	/// and is null while nothing carries the "ConnectCar" tag.
	/// </summary>
	public GameObject MainCar, ConnectedCarr;

	[Header("streeing handler")]
	public Button ControlHandlerButton;
	/// <summary>
	/// Sprite 0 marks steering wheel off, sprite 1 marks it on.
	/// </summary>
	public Sprite[] controlButtonSprite;
	/// <summary>
	/// True while RCC_Settings uses the steering wheel; OnChanageHandle flips it together with the
	/// sprite and the saved "Controller" value.
	/// </summary>
	public bool ischange = true;
	public GameObject pauseButton;

	[Header("Music Handler")]
	public Button MusicBtn;
	/// <summary>
	/// Sprite 0 is shown with sound on, sprite 1 when muted.
	/// </summary>
	public Sprite[] musicImage;

	[Header("Car Selection")]
	public GameObject[] Cars;
	/// <summary>
	/// Filled from the "character" key; only 1 to 4 change the material, so 0 from a missing key
	/// leaves the current texture.
	/// </summary>
	public int SelectedCar;

	[Header("Information Panel Handler")]
	public GameObject FirstInfo;
	public Text Text;
	public GameObject TextHandler;
	/// <summary>
	/// One briefing per level, read at index SelectedLevel - 1, so levels up to 16 need 16 entries.
	/// </summary>
	public string[] TextArray;
	/// <summary>
	/// Counts the briefing characters shown so far; it is never reset, because OnLevelSelected runs
	/// once per scene load.
	/// </summary>
	int CharacterIndex;
	public GameObject Rcc_Canvas;
	public GameObject CharacterCon;
	/// <summary>
	/// One root per level; Start activates only Level[SelectedLevel - 1].
	/// </summary>
	public GameObject[] Level;
    /// <summary>
    /// 1-based level number, read from the "Level" key that MenuHandler.LevelSelect writes.
    /// </summary>
    public static int SelectedLevel;
    [Space]
    public static bool isLevel = false;
    public GameObject FParking;
    /// <summary>
    /// Two anchors; each level copies the position and rotation of entry 0 or entry 1 onto
    /// FParking.
    /// </summary>
    public GameObject[] FParkingPosition;

	[Header("Panel Handler")]
	public GameObject PausePanel;
	public GameObject  LevelComplete, LevelFailed;
	public GameObject QuitPanel;


	/// <summary>
	/// Activates the static objects before any Start runs, so tag lookups in this Start can find
	/// them.
	/// </summary>
	private void Awake()
	{
        StaticGamesObjects.SetActive(true);
    }

	void Start ()
	{
		// "Controller" 1 turns the steering wheel off; any other value, including the 0 a missing
		// key returns, turns it on. The accelerometer is off either way.
		if (PlayerPrefs.GetInt("Controller") == 1)
		{
		 RCC_Settings.instance.useSteeringWheelForSteering = false;
         RCC_Settings.instance.useAccelerometerForSteering = false;
            ControlHandlerButton.image.sprite = controlButtonSprite[0];
			ischange = false;
		}
		else
		{
		 RCC_Settings.instance.useSteeringWheelForSteering = true;
		 RCC_Settings.instance.useAccelerometerForSteering = false;
			ischange = true;
            ControlHandlerButton.image.sprite = controlButtonSprite[1];
		}
	
		// Takes an active object tagged "Car", or null when none exists.
		MainCar = GameObject.FindGameObjectWithTag("Car");
		// The banner is named "defaultBanner", the name MenuHandler.Start removes.
		Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");

		CarSelection();

        // For example, a saved 3 activates Level[2] and runs case 3 below.
        SelectedLevel = PlayerPrefs.GetInt("Level");
        Level[SelectedLevel-1].SetActive(true);
        // Both coroutines run in scaled time, so a pause slows them as well.
        StartCoroutine(FirstLook());
        StartCoroutine(OnLevelSelected());
        
        // isMusic is static on MenuHandler, so a mute chosen in the menu carries over; each branch
        // only restores the matching volume and sprite.
        if (MenuHandler.isMusic == true)
        {
			AudioListener.volume = 1;
			MusicBtn.image.sprite = musicImage[0];
			MenuHandler.isMusic = true;
		}
        else if (MenuHandler.isMusic == false)
		{
			AudioListener.volume = 0;
			MusicBtn.image.sprite = musicImage[1];
			MenuHandler.isMusic = false;
		}
         // Euler(90, 0, 0) tilts the camera's forward axis straight down, giving a top-down map.
         MiniMapCamera.transform.rotation = Quaternion.Euler(90,0,0);

       

    }

    /// <summary>
    /// Hides the driving controls 0.2 s after the scene starts; OnCancelInfoPanel shows them again
    /// when the briefing is closed.
    /// </summary>
    IEnumerator FirstLook()
    {
        yield return new WaitForSeconds(0.2f);
        Rcc_Canvas.SetActive(false);
    }

    /// <summary>
    /// Because the lookup runs every frame, ConnectedCarr always points to whichever object carries
    /// the "ConnectCar" tag at that moment.
    /// </summary>
    void Update()
	{
		ConnectedCarr = GameObject.FindGameObjectWithTag("ConnectCar");  

	}

  /// <summary>
  /// Each case sets lighting, skybox, ambient colours and FParking for its level, then types
  /// TextArray[level - 1]. Day levels use intensity 1, DayColor and SkyBox[0]; night levels use
  /// 0.5, NightColor, SkyBox[1] and turn on LightinhHandler. Each case ends in an endless loop, so
  /// no case falls into the next. A level outside 1 to 16 matches no case, so the coroutine ends at
  /// once with nothing changed.
  /// </summary>
  IEnumerator OnLevelSelected()
    {
        switch (SelectedLevel)
        {
            case 1:
                {
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    // Copies the anchor's world position and rotation; the anchor itself stays
                    // where it is.
                    FParking.transform.position = FParkingPosition[0].transform.position;
                    FParking.transform.rotation = FParkingPosition[0].transform.rotation;
                    DirectionalLight.intensity = 1;
                    DirectionalLight.color = DayColor;
                    RenderSettings.skybox = SkyBox[0];
                    RenderSettings.ambientGroundColor = DayColor;
                    RenderSettings.ambientSkyColor = DayColor;

                    // The loop has no exit and runs until this object is disabled or destroyed. It
                    // shows one more character every 0.1 s of scaled time, so a 40-character
                    // briefing takes 4 s, then keeps showing the whole text. It stays almost frozen while paused.
                    while (true)
                    {
                        
                        yield return new WaitForSeconds(0.1f);
                        // CharacterIndex starts at 0, so the first tick shows an empty string.
                        Text.text = TextArray[0].Substring(0, CharacterIndex);
                        // Capping at Length keeps Substring in range: for a 5-character text the
                        // index runs 0 to 5, and after that Substring(0, 5) keeps returning the
                        // whole text.
                        if (CharacterIndex < TextArray[0].Length) CharacterIndex++;
                      
                    }
                }

            case 2:
                {
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    FParking.transform.position = FParkingPosition[0].transform.position;
                    FParking.transform.rotation = FParkingPosition[0].transform.rotation;
                    DirectionalLight.intensity = 1;
                    DirectionalLight.color = DayColor;
                    RenderSettings.ambientGroundColor = DayColor;
                    RenderSettings.ambientSkyColor = DayColor;
                    RenderSettings.skybox = SkyBox[0];
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[1].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[1].Length) CharacterIndex++;
                   
                     }
                }
            case 3:
                {
                    // FParking is hidden first and still moved; an inactive object keeps its
                    // transform updates, so it is already at FParkingPosition[1] if something
                    // activates it.
                    FParking.SetActive(false);
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    FParking.transform.position = FParkingPosition[1].transform.position;
                    FParking.transform.rotation = FParkingPosition[1].transform.rotation;
                    LightinhHandler.SetActive(true);
                    DirectionalLight.color = NightColor;
                   RenderSettings.skybox = SkyBox[1];
                    RenderSettings.ambientGroundColor = NightColor;
                    RenderSettings.ambientSkyColor = NightColor;
                    DirectionalLight.intensity = 0.5f;
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[2].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[2].Length) CharacterIndex++;

                    }
                }

            // Night level that hides FParking without moving it.
            case 4:
                {
                    FParking.SetActive(false);
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    DirectionalLight.intensity = 0.5f;
                    DirectionalLight.color = NightColor;
                    RenderSettings.skybox = SkyBox[1];
                    RenderSettings.ambientGroundColor = NightColor; RenderSettings.ambientSkyColor = NightColor;
                    LightinhHandler.SetActive(true);
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[3].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[3].Length) CharacterIndex++;
                    }
                }
            // Day level that hides FParking without moving it.
            case 5:
                {
                    FParking.SetActive(false);
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    DirectionalLight.intensity = 1;
                    DirectionalLight.color = DayColor;
                    RenderSettings.skybox = SkyBox[0];
                    RenderSettings.ambientGroundColor = DayColor;
                    RenderSettings.ambientSkyColor = DayColor;
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[4].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[4].Length) CharacterIndex++;
                    }
                }
            // FParking stays active here and is moved to the second anchor.
            case 6:
                {
                    FParking.transform.position = FParkingPosition[1].transform.position;
                    FParking.transform.rotation = FParkingPosition[1].transform.rotation;
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    DirectionalLight.intensity = 0.5f;
                    DirectionalLight.color = NightColor;
                    RenderSettings.skybox = SkyBox[1];
                    RenderSettings.ambientGroundColor = NightColor;
                    LightinhHandler.SetActive(true);
                    RenderSettings.ambientSkyColor = NightColor;

                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[5].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[5].Length) CharacterIndex++;
                    }
                }
            case 7:
                {
                    FParking.SetActive(false);
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    FParking.transform.position = FParkingPosition[1].transform.position;
                    FParking.transform.rotation = FParkingPosition[1].transform.rotation;
                    
                    DirectionalLight.color = DayColor;
                    RenderSettings.skybox = SkyBox[0];
                    DirectionalLight.intensity = 1;
                    RenderSettings.ambientGroundColor = DayColor;
                    RenderSettings.ambientSkyColor = DayColor;
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[6].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[6].Length) CharacterIndex++;
                    }
                }
            case 8:
                {
                    FParking.SetActive(false);
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    FParking.transform.position = FParkingPosition[1].transform.position;
                    FParking.transform.rotation = FParkingPosition[1].transform.rotation;
                    DirectionalLight.color = DayColor;
                    RenderSettings.skybox = SkyBox[0];
                    DirectionalLight.intensity = 1;
                    RenderSettings.ambientGroundColor = DayColor;
                    RenderSettings.ambientSkyColor = DayColor;
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[7].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[7].Length) CharacterIndex++;
                    }
                }
            case 9:
                {
                    FParking.transform.position = FParkingPosition[1].transform.position;
                    FParking.transform.rotation = FParkingPosition[1].transform.rotation;
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    DirectionalLight.color = NightColor;
                    RenderSettings.skybox = SkyBox[1];
                    LightinhHandler.SetActive(true);
                    RenderSettings.ambientGroundColor = NightColor;
                    RenderSettings.ambientSkyColor = NightColor;
                    DirectionalLight.intensity = 0.5f;
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[8].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[8].Length) CharacterIndex++;
                    }
                }
            // The only case that neither moves nor hides FParking, so it stays as the scene placed
            // it.
            case 10:
                {
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    DirectionalLight.color = DayColor;
                    RenderSettings.skybox = SkyBox[0];
                    DirectionalLight.intensity = 1;
                    RenderSettings.ambientGroundColor = DayColor;
                    RenderSettings.ambientSkyColor = DayColor;
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[9].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[9].Length) CharacterIndex++;
                    }
                }
            // Night level that keeps FParking active at the first anchor.
            case 11:
                {
                    FParking.transform.position = FParkingPosition[0].transform.position;
                    FParking.transform.rotation = FParkingPosition[0].transform.rotation;
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    DirectionalLight.color = NightColor;
                    RenderSettings.skybox = SkyBox[1];
                    LightinhHandler.SetActive(true);
                    RenderSettings.ambientGroundColor = NightColor;
                    RenderSettings.ambientSkyColor = NightColor;
                    DirectionalLight.intensity = 0.5f;
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[10].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[10].Length) CharacterIndex++;
                    }
                }
            case 12:
                {
                    FParking.SetActive(false);
                    FParking.transform.position = FParkingPosition[1].transform.position;
                    FParking.transform.rotation = FParkingPosition[1].transform.rotation;
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    DirectionalLight.color = NightColor;
                    RenderSettings.skybox = SkyBox[1];
                    LightinhHandler.SetActive(true);
                    RenderSettings.ambientGroundColor = NightColor;
                    RenderSettings.ambientSkyColor = NightColor;
                    DirectionalLight.intensity = 0.5f;
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[11].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[11].Length) CharacterIndex++;
                    }
                }
            case 13:
                {
                    FParking.SetActive(false);
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    DirectionalLight.color = DayColor;
                    RenderSettings.skybox = SkyBox[0];
                    DirectionalLight.intensity = 1;
                    RenderSettings.ambientGroundColor = DayColor;
                    RenderSettings.ambientSkyColor = DayColor;
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[12].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[12].Length) CharacterIndex++;
                    }
                }
            case 14:
                {
                    FParking.SetActive(false);
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    DirectionalLight.color = DayColor;
                    RenderSettings.skybox = SkyBox[0];
                    DirectionalLight.intensity = 1;
                    RenderSettings.ambientGroundColor = DayColor;
                    RenderSettings.ambientSkyColor = DayColor;
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[13].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[13].Length) CharacterIndex++;
                    }
                }

            case 15:
                {
                    FParking.SetActive(false);
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    DirectionalLight.color = NightColor;
                    RenderSettings.skybox = SkyBox[1];
                    LightinhHandler.SetActive(true);
                    RenderSettings.ambientGroundColor = NightColor;
                    RenderSettings.ambientSkyColor = NightColor;
                    FParking.transform.position = FParkingPosition[1].transform.position;
                    FParking.transform.rotation = FParkingPosition[1].transform.rotation;
                    DirectionalLight.intensity = 0.5f;
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[14].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[14].Length) CharacterIndex++;
                    }
                }

            case 16:
                {
                    FParking.SetActive(false);
                    Debug.Log("Selected Level is  " + SelectedLevel);
                    DirectionalLight.color = NightColor;
                    RenderSettings.skybox = SkyBox[1];
                    LightinhHandler.SetActive(true);
                    RenderSettings.ambientGroundColor = NightColor;
                    RenderSettings.ambientSkyColor = NightColor;
                    DirectionalLight.intensity = 0.5f;
                    FParking.transform.position = FParkingPosition[0].transform.position;
                    FParking.transform.rotation = FParkingPosition[0].transform.rotation;
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        Text.text = TextArray[15].Substring(0, CharacterIndex);
                        if (CharacterIndex < TextArray[15].Length) CharacterIndex++;
                    }
                }
        }
    }
       

	/// <summary>
	/// Switches between the two steering modes and saves "Controller" as 1 (wheel off) or 2 (wheel
	/// on). Start treats 2 the same as a missing key, so the choice holds on the next load.
	/// </summary>
	public void OnChanageHandle()
	{

		if (ischange == true)
		{
            RCC_Settings.instance.useSteeringWheelForSteering = false;
            RCC_Settings.instance.useAccelerometerForSteering = false;
			ischange = false;
            ControlHandlerButton.image.sprite = controlButtonSprite[0];
			PlayerPrefs.SetInt("Controller", 1);
		}
		else
		{
           RCC_Settings.instance.useSteeringWheelForSteering = true;
           RCC_Settings.instance.useAccelerometerForSteering = false;
			ischange = true;
            ControlHandlerButton.image.sprite = controlButtonSprite[1];
            PlayerPrefs.SetInt("Controller", 2);
		}
	}


    /// <summary>
    /// Shows the pause panel, hides both control sets and slows time. When no "ADSUNLOCK" key
    /// exists, whatever its value, it moves the banner to the bottom. It then shows a Unity Ads ad
    /// if one is ready, or otherwise a Heyzap interstitial if one is available.
    /// </summary>
    public void OnClickPause()
    {
		PausePanel.SetActive(true);
        Rcc_Canvas.SetActive(false);
        CharacterCon.SetActive(false);
        // At 0.00001, one second of game time takes 100000 real seconds, so a 0.1 s WaitForSeconds
        // in the briefing loop lasts about 10000 s until OnResume sets the scale back to 1.
        Time.timeScale = 0.00001f;

        if (!PlayerPrefs.HasKey("ADSUNLOCK"))
        {            
             Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_LEFT, 0, "defaultBanner");
            
             if (UnityEngine.Advertisements.Advertisement.IsReady())
                UnityEngine.Advertisements.Advertisement.Show();
             else
             {
                if (Heyzap.HZInterstitialAd.IsAvailable())
                {
                    Heyzap.HZInterstitialAd.fetch();
                    Heyzap.HZInterstitialAd.show();
                }
            }
        }
    }

    /// <summary>
    /// Brings back the control set that matches CarScript.isPlayerOut: the character controls when
    /// it is true, the vehicle canvas otherwise. It then returns the banner to the top.
    /// </summary>
    public void OnResume()
    {
		if (CarScript.isPlayerOut) 
        {
			Rcc_Canvas.SetActive(false);
			CharacterCon.SetActive(true);
		}
        else
        {
			CharacterCon.SetActive(false);
            Rcc_Canvas.SetActive(true);
		}
        Time.timeScale = 1f;
        PausePanel.SetActive(false);
        
        if (!PlayerPrefs.HasKey("ADSUNLOCK"))
            Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");

    }

    /// <summary>
    /// Time.timeScale is global and is kept across scene loads, so it is reset before leaving or
    /// the next scene would start almost frozen.
    /// </summary>
    public void OnHomeClick()
    {
        Time.timeScale = 1f;
      
         // Set to true here and in OnNextLevel, and to false in OnRestart and
         // MenuHandler.LevelSelect, before the "Loading" scene is loaded.
         LoadingScript.isGamplay = true;
		SceneManager.LoadScene("Loading");
    }

    public void OnRestart()
    {

        Time.timeScale = 1f;
       
        // "Level" is left unchanged, so the saved level number stays what it was.
        LoadingScript.isGamplay = false;
		SceneManager.LoadScene("Loading");
    }

	public void OnQuit()
	{
		QuitPanel.SetActive(true);
	}

	public void OnYes()
	{
		Application.Quit();
	}

	public void OnCancel()
	{
		QuitPanel.SetActive(false);
	}

	/// <summary>
	/// Closes the briefing and starts play: starts the timer, sets full speed, and shows the
	/// driving canvas and pause button. OnLevelSelected keeps running behind the hidden
	/// TextHandler.
	/// </summary>
	public void OnCancelInfoPanel()
	{
        TimerHandler.SetActive(true);

        Time.timeScale = 1;

		Rcc_Canvas.SetActive(true);
		TextHandler.SetActive(false);
		FirstInfo.SetActive(false);
        pauseButton.SetActive(true);

    }

    /// <summary>
    /// Sets isLevel so that the next MenuHandler.Start opens the level panel instead of the main
    /// menu.
    /// </summary>
    public void OnNextLevel()
    {
        isLevel = true;
        Time.timeScale = 1f;
         LoadingScript.isGamplay = true;
        SceneManager.LoadScene("Loading");
    }

    /// <summary>
    /// Maps the saved "character" value to a texture: for example, 3 selects TractorTexture[2]. Any
    /// other value leaves TrackorMat as it is.
    /// </summary>
    void CarSelection()
    {
        SelectedCar = PlayerPrefs.GetInt("character");

		if (SelectedCar == 1)
		{
			TrackorMat.mainTexture = TractorTexture[0];
		}
		else if (SelectedCar == 2)
		{
			TrackorMat.mainTexture = TractorTexture[1];
		}else  if (SelectedCar == 3)
		{
			TrackorMat.mainTexture = TractorTexture[2];
		}
		else if (SelectedCar == 4)
		{
			TrackorMat.mainTexture = TractorTexture[3];
		}

    }
	/// <summary>
	/// Flips the static MenuHandler.isMusic, so the choice is still in effect when the menu scene
	/// loads.
	/// </summary>
	public void OnMusicPress()
	{
		if (MenuHandler.isMusic == true)
		{
			AudioListener.volume = 0;
			MusicBtn.image.sprite = musicImage[1];
			MenuHandler.isMusic = false;
		}
		else if (MenuHandler.isMusic == false)
		{
			AudioListener.volume = 1;
			MusicBtn.image.sprite = musicImage[0];
			MenuHandler.isMusic = true;
		}
	}
}
