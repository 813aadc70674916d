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
