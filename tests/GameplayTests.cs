using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
	[Fact]
	public void Level16IsANightLevelWithItsOwnSpotAndBriefing ()
	{
		Play.Fresh ();
		Play.Level (16);
		Play.Do ("wait 2");
		Assert.StartsWith ("Level 16:", Play.Obj ("Text").GetComponent<Text> ().text);
		Assert.Equal ("NightSkybox", RenderSettings.skybox.name);
		Assert.Equal (0.5f, Play.Script<Light> ().intensity);
		Assert.True (Play.Obj ("LightinhHandler").activeSelf);
		Assert.Same (Play.Obj ("Level16"), GameObject.FindGameObjectWithTag ("FParking").transform.parent.gameObject);
	}

	[Fact]
	public void NextLevelLeavesNormalTimeSoTheChosenLevelPlays ()
	{
		Play.Fresh ();
		Play.Level (1);
		Time.timeScale = 0.0001f; // as the completed level leaves it
		Play.Do ("click OnNextLevel", "wait 0.1");
		Assert.Equal ("MainMenu", Engine.Scene);
		Assert.True (Play.Obj ("LevelPanel").activeSelf);

		Play.Do ("click LevelSelect 1", "wait 1");
		Assert.Equal (1f, Time.timeScale);
		Assert.NotEqual ("", Play.Obj ("Text").GetComponent<Text> ().text);
		Assert.False (Play.Obj ("Rcc_Canvas").activeSelf);
	}
}
