/*
 * Checks what starting a level sets up and what the gameplay buttons do. Each test starts from
 * Play.Fresh, stores the level in PlayerPrefs and loads Gameplay with one frame, then sends the
 * console's commands, so a click runs one frame and a wait runs frames of 1/30 s. Objects are read
 * by name through Play.Obj and scripts through Play.Script, and ad behaviour is read from the
 * console lines captured by Play.Output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
	/// <summary>
	/// Prefs stored before the load are what the level's start reads: Controller 1 gives button
	/// steering, character 3 the third tractor texture, and a false isMusic a volume of zero.
	/// </summary>
	[Fact]
	public void LevelStartAppliesStoredSteeringTractorAndMusicAndSetsUpADayLevel ()
	{
		Play.Fresh ();
		PlayerPrefs.SetInt ("Controller", 1);
		PlayerPrefs.SetInt ("character", 3);
		MenuHandler.isMusic = false;
		Play.Level (1);
		GameplayHandler handler = Play.Script<GameplayHandler> ();
		Assert.False (RCC_Settings.instance.useSteeringWheelForSteering);
		Assert.Equal ("ButtonSteering", handler.ControlHandlerButton.image.sprite.name);
		Assert.Equal ("Tractor3", Scenes.TrackorMat.mainTexture.name);
		Assert.True (Play.Obj ("Level1").activeSelf);
		Assert.Equal ("DaySkybox", RenderSettings.skybox.name);
		Assert.Equal (1, handler.DirectionalLight.intensity);
		Assert.Equal (handler.FParkingPosition [0].transform.position, handler.FParking.transform.position);
		Assert.Equal (0, AudioListener.volume);
		// The minimap camera is turned 90 degrees about x.
		Assert.Equal (90, handler.MiniMapCamera.transform.rotation.eulerAngles.x);
		Assert.True (Play.Obj ("Rcc_Canvas").activeSelf);

		// After half a second Rcc_Canvas is hidden and the briefing is being typed out, so the
		// text shown, 2 to 5 characters long, must be the start of level 1's briefing.
		Play.Do ("wait 0.5");
		Assert.False (Play.Obj ("Rcc_Canvas").activeSelf);
		string typed = handler.Text.text;
		Assert.InRange (typed.Length, 2, 5);
		Assert.StartsWith (typed, handler.TextArray [0]);
	}

	[Fact]
	public void Level16IsANightLevelWithItsOwnSpotAndBriefing ()
	{
		Play.Fresh ();
		// Level 16 is a night level, and since it is in OwnSpotLevels the spot found by tag is the
		// child of Level16, not the shared one.
		Play.Level (16);
		Play.Do ("wait 2");
		Assert.StartsWith ("Level 16:", Play.Obj ("Text").GetComponent<Text> ().text);
		Assert.Equal ("NightSkybox", RenderSettings.skybox.name);
		Assert.Equal (0.5f, Play.Script<Light> ().intensity);
		Assert.True (Play.Obj ("LightinhHandler").activeSelf);
		Assert.Same (Play.Obj ("Level16"), GameObject.FindGameObjectWithTag ("FParking").transform.parent.gameObject);
	}

	[Fact]
	public void ClosingTheBriefingStartsTheTimerAndShowsTheControls ()
	{
		Play.Fresh ();
		Play.Level (1);
		Play.Do ("wait 0.5", "click OnCancelInfoPanel");
		Assert.True (Play.Obj ("TimerHandler").activeSelf && Play.Obj ("Rcc_Canvas").activeSelf && Play.Obj ("pauseButton").activeSelf);
		Assert.False (Play.Obj ("TextHandler").activeSelf || Play.Obj ("FirstInfo").activeSelf);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SteeringToggleSwitchesModeAndSpriteAndSavesController ()
	{
		Play.Fresh ();
		Play.Level (1);
		Assert.True (RCC_Settings.instance.useSteeringWheelForSteering);
		Play.Do ("click OnChanageHandle");
		Assert.False (RCC_Settings.instance.useSteeringWheelForSteering);
		Assert.Equal ("ButtonSteering", Play.Script<GameplayHandler> ().ControlHandlerButton.image.sprite.name);
		Assert.Equal (1, PlayerPrefs.GetInt ("Controller"));
		Play.Do ("click OnChanageHandle");
		Assert.True (RCC_Settings.instance.useSteeringWheelForSteering);
		Assert.Equal (2, PlayerPrefs.GetInt ("Controller"));
	}

	/// <summary>
	/// Run with and without ADSUNLOCK: pausing shows the interstitial and a bottom-left banner only
	/// without it, and resuming shows a top-left banner only without it.
	/// </summary>
	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void PauseFreezesWithAdsUnlessUnlockedAndResumeRestoresTheDrivingControls (bool adsUnlocked)
	{
		Play.Fresh ();
		if (adsUnlocked)
			PlayerPrefs.SetInt ("ADSUNLOCK", 1);
		Play.Level (1);
		Play.Do ("wait 0.5", "click OnCancelInfoPanel");
		string ads = Play.Output ("click OnClickPause");
		Assert.True (Play.Obj ("PausePanel").activeSelf);
		Assert.False (Play.Obj ("Rcc_Canvas").activeSelf);
		Assert.Equal (0.00001f, Time.timeScale);
		Assert.Equal (!adsUnlocked, ads.Contains ("Unity Ads interstitial shown"));
		Assert.Equal (!adsUnlocked, ads.Contains ("shown at BOTTOM_LEFT"));

		ads = Play.Output ("click OnResume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Play.Obj ("PausePanel").activeSelf || Play.Obj ("CharacterCon").activeSelf);
		Assert.True (Play.Obj ("Rcc_Canvas").activeSelf);
		Assert.Equal (!adsUnlocked, ads.Contains ("shown at TOP_LEFT"));
	}

	[Fact]
	public void RestartResetsTimeAndPlaysTheSameLevelAgain ()
	{
		// Restart goes through Loading, whose Start needs another frame, so "wait 0.1" reaches
		// Gameplay again with the stored level 3.
		Play.Fresh ();
		Play.Level (3);
		Play.Do ("click OnClickPause", "click OnRestart");
		Assert.Equal ("Loading", Engine.Scene);
		Assert.Equal (1, Time.timeScale);
		Play.Do ("wait 0.1");
		Assert.Equal ("Gameplay", Engine.Scene);
		Assert.True (Play.Obj ("Level3").activeSelf);
	}

	[Fact]
	public void NextLevelLeavesNormalTimeAndOpensTheMenusLevelPanel ()
	{
		Play.Fresh ();
		Play.Level (1);
		Time.timeScale = 0.0001f; // as the completed level leaves it
		// Next level also goes through Loading, but back to MainMenu with its level panel open.
		Play.Do ("click OnNextLevel", "wait 0.1");
		Assert.Equal ("MainMenu", Engine.Scene);
		Assert.True (Play.Obj ("LevelPanel").activeSelf);
		Assert.False (Play.Obj ("MenuPanel").activeSelf);

		// LevelSelect 1 checks no button, so it always goes through; after a second the briefing
		// has started and the driving controls are still hidden.
		Play.Do ("click LevelSelect 1", "wait 1");
		Assert.Equal (1, Time.timeScale);
		Assert.NotEqual ("", Play.Obj ("Text").GetComponent<Text> ().text);
		Assert.False (Play.Obj ("Rcc_Canvas").activeSelf);
	}

	[Fact]
	public void MusicButtonInGameplayTurnsTheMutedSoundOn ()
	{
		// Starting muted, one press in gameplay turns the sound on and shows MusicOn.
		Play.Fresh ();
		MenuHandler.isMusic = false;
		Play.Level (1);
		Play.Do ("click OnMusicPress");
		Assert.Equal (1, AudioListener.volume);
		Assert.True (MenuHandler.isMusic);
		Assert.Equal ("MusicOn", Play.Script<GameplayHandler> ().MusicBtn.image.sprite.name);
	}
}
