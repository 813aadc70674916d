/*
 * Checks the main menu, the garage, the level buttons, the quit dialog and the Loading scene by
 * the same commands the console takes. Each test starts from Play.Fresh, either loading a scene
 * directly or reaching the menu from a level, and reads panels by name and ad banners from the
 * captured output. The level buttons are read from MenuHandler.LevelButton, where index i belongs
 * to level i + 2.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void HomeOpensTheMenuWithTheMusicChoiceAndLevelButtonsUpToLevelUnlock ()
	{
		// Going home from a paused level resets time, removes the banner and keeps the muted
		// choice; LevelUnlock 3 opens the buttons up to index 2, which is level 4, while level 5's
		// stays locked, so "LevelSelect 4" passes through to Loading.
		Play.Fresh ();
		PlayerPrefs.SetInt ("LevelUnlock", 3);
		MenuHandler.isMusic = false;
		Play.Level (1);
		Assert.Equal (0, AudioListener.volume);
		string output = Play.Output ("click OnClickPause", "click OnHomeClick", "wait 0.1");
		Assert.Equal ("MainMenu", Engine.Scene);
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("banner defaultBanner removed", output);
		Assert.Equal (0, AudioListener.volume);
		Assert.True (Play.Obj ("MenuPanel").activeSelf);
		Assert.False (Play.Obj ("LevelPanel").activeSelf);
		Button[] levels = Play.Script<MenuHandler> ().LevelButton;
		Assert.True (levels [2].interactable);
		Assert.False (levels [3].interactable);
		Play.Do ("click LevelSelect 4");
		Assert.Equal ("Loading", Engine.Scene);
	}

	[Fact]
	public void GarageBrowsesFourTractorsAndSavesOnlyUnlockedOnes ()
	{
		// Left at the first tractor stays at 0; four right clicks stop at index 3 with the right
		// button disabled, and the locked tractor shown is stored under video while character
		// keeps 1.
		Play.Fresh ();
		Play.Load ("MainMenu");
		Assert.Contains ("shown at TOP_LEFT", Play.Output ("click OnPlay", "click OnLeftClick"));
		Assert.True (Play.Obj ("GaragePanel").activeSelf);
		MenuHandler menu = Play.Script<MenuHandler> ();
		Assert.Equal (0, menu.NextOrPerviousCarInt);
		Assert.Equal (1, PlayerPrefs.GetInt ("character"));

		Play.Do ("click OnRightClick", "click OnRightClick", "click OnRightClick", "click OnRightClick");
		Assert.Equal (3, menu.NextOrPerviousCarInt);
		Assert.False (menu.RightButton.interactable);
		Assert.Equal ("Tractor4", Scenes.TrackorMat.mainTexture.name);
		Assert.Equal (3, PlayerPrefs.GetInt ("video"));
		Assert.Equal (1, PlayerPrefs.GetInt ("character"));
		Assert.True (Play.Obj ("LockImage").activeSelf && Play.Obj ("UnlockedIngoImage").activeSelf);
		Assert.True (Play.Obj ("WatchVideoButton").activeSelf);
	}

	[Fact]
	public void WatchedVideoUnlocksTheTractorThatVideoNamesAndBrowsingSavesIt ()
	{
		// Two right clicks reach index 2; the watched video stores unLockPlayer2 and saves
		// character 3, index plus one.
		Play.Fresh ();
		Play.Load ("MainMenu");
		Play.Do ("click OnPlay", "click OnRightClick", "click OnRightClick", "click OnWatchVideo");
		Assert.True (PlayerPrefs.HasKey ("unLockPlayer2"));
		Assert.False (PlayerPrefs.HasKey ("unLockPlayer1"));
		Assert.Equal (3, PlayerPrefs.GetInt ("character"));
		Assert.False (Play.Obj ("LockImage").activeSelf);
	}

	[Fact]
	public void SelectCarOpensLevelsAndBackButtonsReturnToGarageThenMenu ()
	{
		// Each step between garage and levels shows a banner at its own position.
		Play.Fresh ();
		Play.Load ("MainMenu");
		Assert.Contains ("shown at BOTTOM_LEFT", Play.Output ("click OnPlay", "click OnSelectCar"));
		Assert.True (Play.Obj ("LevelPanel").activeSelf);
		Assert.False (Play.Obj ("GaragePanel").activeSelf || Play.Obj ("CarGameObject").activeSelf);

		Assert.Contains ("shown at TOP_LEFT", Play.Output ("click OnLevelBackButton"));
		Assert.True (Play.Obj ("GaragePanel").activeSelf && Play.Obj ("CarGameObject").activeSelf);
		Assert.False (Play.Obj ("LevelPanel").activeSelf);
		Play.Do ("click OnGarageBackButton");
		Assert.True (Play.Obj ("MenuPanel").activeSelf);
		Assert.False (Play.Obj ("GaragePanel").activeSelf);
	}

	[Fact]
	public void LevelButtonSavesLevelAndGoesThroughLoadingToGameplayUnlessLocked ()
	{
		// Level 5's button is locked, so the click prints a message and neither loads a scene nor
		// stores Level; level 1 has no button to check.
		Play.Fresh ();
		Play.Load ("MainMenu");
		Play.Do ("click LevelSelect 5");
		Assert.Equal ("MainMenu", Engine.Scene);
		Assert.False (PlayerPrefs.HasKey ("Level"));

		Play.Do ("click LevelSelect 1");
		Assert.Equal ("Loading", Engine.Scene);
		Play.Do ("wait 0.1");
		Assert.Equal ("Gameplay", Engine.Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.True (Play.Obj ("Level1").activeSelf);
	}

	[Fact]
	public void MusicButtonMutesAndUnmutesInTheMenu ()
	{
		// Each press flips the volume between 0 and 1 and the sprite with it.
		Play.Fresh ();
		Play.Load ("MainMenu");
		Play.Do ("click OnMusicPress");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("MusicOff", Play.Script<MenuHandler> ().MusicBtn.image.sprite.name);
		Play.Do ("click OnMusicPress");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal ("MusicOn", Play.Script<MenuHandler> ().MusicBtn.image.sprite.name);
	}

	[Theory]
	[InlineData ("MainMenu")]
	[InlineData ("Gameplay")]
	public void QuitDialogShowsCancelsAndQuitsWithABannerInTheMenu (string scene)
	{
		// Level is stored so that loading Gameplay has a level to start; the quit dialog shows a
		// banner only in the menu, and yes sets Engine.Quit, which ends the console loop.
		Play.Fresh ();
		PlayerPrefs.SetInt ("Level", 1);
		Play.Load (scene);
		Assert.Equal (scene == "MainMenu", Play.Output ("click OnQuit").Contains ("shown at BOTTOM_LEFT"));
		Assert.True (Play.Obj ("QuitPanel").activeSelf);
		Play.Do ("click OnCancel");
		Assert.False (Play.Obj ("QuitPanel").activeSelf);
		Play.Do ("click OnQuit", "click OnYes");
		Assert.True (Engine.Quit);
	}

	[Fact]
	public void RateUsOpensTheStore ()
	{
		// The rate button's store call is printed rather than opened.
		Play.Fresh ();
		Play.Load ("MainMenu");
		Assert.Contains ("Opening market://details?id=", Play.Output ("click OnRateUs"));
	}

	[Theory]
	[InlineData (true, "MainMenu")]
	[InlineData (false, "Gameplay")]
	public void LoadingGoesToTheMenuAfterHomeOrNextLevelAndToGameplayAfterAChoice (bool isGamplay, string next)
	{
		// The static flag alone picks the next scene; the frames of "wait 0.1" let the Loading
		// script's Start run.
		Play.Fresh ();
		PlayerPrefs.SetInt ("Level", 1);
		LoadingScript.isGamplay = isGamplay;
		Play.Load ("Loading");
		Play.Do ("wait 0.1");
		Assert.Equal (next, Engine.Scene);
	}
}
