/*
 * Runs the main menu scene. It switches between the menu, garage, level and quit panels, and saves
 * the chosen tractor and level to PlayerPrefs for the gameplay scene. Start removes the banner,
 * applies the static isMusic, enables one level button for each unlocked level, and opens the
 * level panel straight away when GameplayHandler.isLevel is set. Every frame, Update limits the
 * garage arrows and CarSelected repaints the shared tractor material. It saves "character" for an
 * unlocked tractor, or "video" for a locked one so that OnWatchVideo knows which tractor to
 * unlock.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using admob;


public class MenuHandler : MonoBehaviour
{
    public Material TrackorMat;
    public Texture[] TractorTexture;
    public GameObject WatchVideoButton;

    [Header("Music Handler")]
    public static bool isMusic = true;
    public Button MusicBtn;
    public Sprite[] musicImage;

    public Text UnLockText;

    [Header("Car Handler")]
	[Space]
	public GameObject[] Car;
	public GameObject CarGameObject;

	[Header("Panel Handler ")]
	public GameObject MenuPanel; 
	 [Header("Panel Handler ")]
    public GameObject GaragePanel;
    [Header("Panel Handler ")]
    public GameObject LevelPanel;
    [Header("Panel Handler ")]
    public GameObject QuitPanel;
    [Space]
    [Header("Garage Button Handler")]
    public Button LeftButton;
	public Button RightButton;
	/// <summary>
	/// Garage tractor index. Update keeps it in 0 to 3 by disabling the right arrow at 3 and the
	/// left arrow at 0.
	/// </summary>
	public int NextOrPerviousCarInt;
	public GameObject LockImage;
    public GameObject UnlockedIngoImage;
    [Space]
    [Header("Level Button Handler")]
    [Header("Level Button Handler")]
    public Button[] LevelButton;

    // Use this for initialization
    void Start ()
	{
        Admob.Instance().removeBanner("defaultBanner");

		// Applies the music choice kept in isMusic, which starts true, so the first menu load
		// turns sound on at volume 1 and a mute made in the menu or gameplay stays.

			if (isMusic == false)
			{
				AudioListener.volume = 0;
				MusicBtn.image.sprite = musicImage[1];
				isMusic = false;
			}
			else if (isMusic == true)
			{
				AudioListener.volume = 1;
				MusicBtn.image.sprite = musicImage[0];
				isMusic = true;
			}
		// "LevelUnlock" holds a count; for example, 3 enables buttons 0, 1 and 2. A missing key
		// gives 0, so this loop enables none.
		for (int a = 0; a < PlayerPrefs.GetInt("LevelUnlock"); a++)
        {
            LevelButton[a].interactable = true;
        }
        NextOrPerviousCarInt = 0;

        // Clearing isLevel makes only the first menu load after OnNextLevel open the level panel.
        if (GameplayHandler.isLevel)
        {
           
            MenuPanel.SetActive(false);
            GaragePanel.SetActive(false);
            LevelPanel.SetActive(true);
            CarGameObject.SetActive(false);
            GameplayHandler.isLevel = false;
        }
        else if(GameplayHandler.isLevel == false)
        {
            MenuPanel.SetActive(true);
            GaragePanel.SetActive(false);
            LevelPanel.SetActive(false);
        }

    }
	
	// Update is called once per frame
	void Update ()
	{
        // Runs before any click can reach the buttons, so the index can only move from 0 up to 3
        // and back.
        if (NextOrPerviousCarInt > 2)
			RightButton.interactable = false;
		else
			RightButton.interactable = true;

		if (NextOrPerviousCarInt < 1)
			LeftButton.interactable = false;
		else
			LeftButton.interactable = true;

		CarSelected();

	}

    /// <summary>
    /// select is the 1-based level number that GameplayHandler turns into Level[select - 1] and
    /// TextArray[select - 1].
    /// </summary>
    public void LevelSelect(int select)
    {
        PlayerPrefs.SetInt("Level", select);
         LoadingScript.isGamplay = false;
        SceneManager.LoadScene("Loading");
    }


    // play button

    public void OnPlay()
	{
		MenuPanel.SetActive(false);
		GaragePanel.SetActive(true);
        LevelPanel.SetActive(false);
		CarGameObject.SetActive(true);
		Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");

	}

	public void OnRateUs()
	{
		Application.OpenURL("market://details?id=YOUR_APP_ID");
	}

	public void OnQuit()
	{
		Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_LEFT, 0, "defaultBanner");
		QuitPanel.SetActive(true);
	}

	public void OnYes()
	{
		Application.Quit();
	}

	public void OnCancel()
	{
		Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");
		QuitPanel.SetActive(false);
	}

	public void OnRightClick()
	{
		NextOrPerviousCarInt++;
	}

	public void OnLeftClick()
	{
		NextOrPerviousCarInt--;
	}

	/// <summary>
	/// Tractor 0 is always available and saves "character" 1. Tractors 1 to 3 need their
	/// "unLockPlayerN" key, of any value. A locked tractor does not write "character", so the last
	/// unlocked choice stays saved. For example, moving from 0 to a locked 1 keeps "character" at
	/// 1.
	/// </summary>
	void CarSelected()
	{
		if (NextOrPerviousCarInt == 0)
		{
                WatchVideoButton.SetActive(false);
            TrackorMat.mainTexture = TractorTexture[0];
            PlayerPrefs.SetInt("character", 1);
			LockImage.SetActive(false);
			UnlockedIngoImage.SetActive(false);
            Debug.Log(PlayerPrefs.GetInt("character") + "Car Selected");
		}
		else if (NextOrPerviousCarInt == 1)
		{
			TrackorMat.mainTexture = TractorTexture[1];
			if (PlayerPrefs.HasKey("unLockPlayer1"))
			{
				PlayerPrefs.SetInt("aa", 1);
				LockImage.SetActive(false);
				UnlockedIngoImage.SetActive(false);
                PlayerPrefs.SetInt("character", 2);
                Debug.Log(PlayerPrefs.GetInt("character"));
                WatchVideoButton.SetActive(false);
            }
			else
			{
				WatchVideoButton.SetActive(true);
                // Records which tractor the rewarded video should unlock.
                PlayerPrefs.SetInt("video", 1);
                LockImage.SetActive(true);
				UnlockedIngoImage.SetActive(true);

            }
		}
		else if (NextOrPerviousCarInt == 2)
		{
			TrackorMat.mainTexture = TractorTexture[2];
			if (PlayerPrefs.HasKey("unLockPlayer2"))
			{
				PlayerPrefs.SetInt("bb", 1);
				LockImage.SetActive(false);
				UnlockedIngoImage.SetActive(false);
                PlayerPrefs.SetInt("character", 3);
                Debug.Log(PlayerPrefs.GetInt("character"));
                WatchVideoButton.SetActive(false);

            }
			else
			{
				WatchVideoButton.SetActive(true);
                PlayerPrefs.SetInt("video", 2);
                LockImage.SetActive(true);
				UnlockedIngoImage.SetActive(true);
			}
		}
		else if (NextOrPerviousCarInt == 3)
		{
			TrackorMat.mainTexture = TractorTexture[3];
			if (PlayerPrefs.HasKey("unLockPlayer3"))
			{
				LockImage.SetActive(false);
				UnlockedIngoImage.SetActive(false);
                PlayerPrefs.SetInt("character", 4);
                Debug.Log(PlayerPrefs.GetInt("character"));
                WatchVideoButton.SetActive(false);
            }
			else
			{
				WatchVideoButton.SetActive(true);
                PlayerPrefs.SetInt("video", 3);
                LockImage.SetActive(true);
				UnlockedIngoImage.SetActive(true);

            }
        }
    }

	

    /// <summary>
    /// The watch-video button of a locked tractor. Only a video watched to the end unlocks the
    /// tractor that "video" names; CarSelected then finds its "unLockPlayerN" key.
    /// </summary>
    public void OnWatchVideo()
    {
        UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", new UnityEngine.Advertisements.ShowOptions
        {
            resultCallback = result =>
            {
                if (result == UnityEngine.Advertisements.ShowResult.Finished)
                    PlayerPrefs.SetInt("unLockPlayer" + PlayerPrefs.GetInt("video"), 1);
            }
        });
    }

	/// <summary>
	/// Returns from the garage to the main menu and moves the banner back to the top.
	/// </summary>
	public void OnGarageBackButton()
	{
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");

        CarGameObject.SetActive(true);
		MenuPanel.SetActive(true);
		GaragePanel.SetActive(false);
	}

    /// <summary>
    /// Hides the tractor model and opens the level panel, moving the banner to the bottom.
    /// </summary>
    public void OnSelectCar()
    {
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_LEFT, 0, "defaultBanner");

        CarGameObject.SetActive(false);
        GaragePanel.SetActive(false);
        LevelPanel.SetActive(true);
    }

    /// <summary>
    /// Goes back to the garage and moves the banner to the top.
    /// </summary>
    public void OnLevelBackButton()
    {
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");
        CarGameObject.SetActive(true);
        LevelPanel.SetActive(false);
        GaragePanel.SetActive(true);
    }

    public void OnMusicPress()
	{
		if (isMusic == true)
		{
			AudioListener.volume = 0;
			MusicBtn.image.sprite = musicImage[1];
			isMusic = false;
		}
		else if (isMusic == false)
		{
			AudioListener.volume = 1;
			MusicBtn.image.sprite = musicImage[0];
			isMusic = true; 
		}
	}
}
