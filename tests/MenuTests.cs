using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void LevelButtonSavesLevelAndGoesThroughLoadingToGameplayUnlessLocked ()
	{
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
	public void WatchedVideoUnlocksTheTractorThatVideoNamesAndBrowsingSavesIt ()
	{
		Play.Fresh ();
		Play.Load ("MainMenu");
		Play.Do ("click OnPlay", "click OnRightClick", "click OnRightClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("character"));
		Assert.True (Play.Obj ("WatchVideoButton").activeSelf);

		Play.Do ("click OnWatchVideo");
		Assert.True (PlayerPrefs.HasKey ("unLockPlayer2"));
		Assert.False (PlayerPrefs.HasKey ("unLockPlayer1"));
		Assert.Equal (3, PlayerPrefs.GetInt ("character"));
		Assert.False (Play.Obj ("LockImage").activeSelf);
	}

	[Theory]
	[InlineData (true, "MainMenu")]
	[InlineData (false, "Gameplay")]
	public void LoadingGoesToTheMenuAfterHomeOrNextLevelAndToGameplayAfterAChoice (bool isGamplay, string next)
	{
		Play.Fresh ();
		PlayerPrefs.SetInt ("Level", 1);
		LoadingScript.isGamplay = isGamplay;
		Play.Load ("Loading");
		Play.Do ("wait 0.1");
		Assert.Equal (next, Engine.Scene);
	}
}
