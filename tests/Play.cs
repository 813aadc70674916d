using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays the example's scenes as the example does, from a first start's state.</summary>
static class Play
{
	public static void Fresh ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Engine.Quit = false;
		MenuHandler.isMusic = true;
		GameplayHandler.isLevel = false;
		CarScript.isPlayerOut = false;
		Scenes.Register ();
	}

	public static void Load (string scene)
	{
		SceneManager.LoadScene (scene);
		Engine.Frame (1 / 30f);
	}

	public static void Level (int level)
	{
		PlayerPrefs.SetInt ("Level", level);
		Load ("Gameplay");
	}

	/// <summary>Parks at the level's spot until the driver is out.</summary>
	public static void GetOut ()
	{
		Do ("speed 0", "enter MainCar FParking", "wait 11");
	}

	/// <summary>Takes the joint and walks back to the tractor until the driver is in.</summary>
	public static void BackIn ()
	{
		Do ("click OnTakeJoint", "enter Character MainCar", "wait 1.5");
	}

	public static void Do (params string[] commands)
	{
		foreach (string command in commands)
			Program.Command (command);
	}

	/// <summary>What the commands print.</summary>
	public static string Output (params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			Do (commands);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	public static GameObject Obj (string name)
	{
		return Engine.Objects.First (g => g.name == name);
	}

	public static T Script<T> () where T : Component
	{
		return Engine.Objects.SelectMany (g => g.GetComponents<T> ()).First ();
	}
}
