// Plays the game from typed commands, one a line, in place of taps and driving physics.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Printed for a non-empty line whose first word is unknown or lacks its arguments; an empty or
	/// all-space line prints nothing.
	/// </summary>
	const string Help = "commands: click METHOD [N] | speed V | enter A B | exit A B | wait S | show";
	// The PlayerPrefs keys and animator bools the scripts use.
	static readonly string[] Keys = { "Level", "LevelUnlock", "character", "video", "unLockPlayer1", "unLockPlayer2",
		"unLockPlayer3", "Controller", "ADSUNLOCK" };
	/// <summary>
	/// Show lists only those of these bools that are true on an animator, so a bool outside this
	/// list never shows.
	/// </summary>
	static readonly string[] Bools = { "move", "run", "IsFadded", "IsPulling", "IsConnectionEnable", "IsGateOpen" };

	public static void Main ()
	{
		// Engine.Frame looks each scene's builder up by name in Engine.Scenes, so the builders
		// must be registered before the first scene is loaded.
		Scenes.Register ();
		SceneManager.LoadScene ("MainMenu");
		// One frame so the menu's scripts get Awake and Start before the first command is read.
		Engine.Frame (1 / 30f);
		string line;
		// Reading stops at the end of input or once Engine.Quit is set.
		while (!Engine.Quit && (line = Console.ReadLine ()) != null) {
			// An exception from a command, such as a bad number or no object of that name, prints
			// its message and the loop reads the next line.
			try {
				Command (line);
			} catch (Exception e) {
				Console.WriteLine (e.Message);
			}
		}
	}

	public static void Command (string line)
	{
		// Splitting with empty entries removed lets words be separated by several spaces.
		string[] w = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string op = w.Length > 0 ? w [0] : "";
		if (op == "click" && w.Length > 1) {
			// An optional third word is passed as an int argument, so "click LevelSelect 4" calls
			// LevelSelect(4); a non-number makes int.Parse throw, which Main prints.
			Click (w [1], w.Length > 2 ? int.Parse (w [2]) : (int?)null);
			// One frame after each click lets a scene change or new scripts take effect before the
			// next command; the other commands run no frame of their own except wait.
			Engine.Frame (1 / 30f);
		} else if (op == "speed" && w.Length > 1)
			GameObject.FindObjectsOfType<RCC_CarControllerV3> ().First ().speed = Number (w [1]);
		else if (op == "enter" && w.Length > 2)
			Engine.Enter (Find (w [1]), Find (w [2]));
		else if (op == "exit" && w.Length > 2)
			Engine.Exit (Find (w [1]), Find (w [2]));
		else if (op == "wait" && w.Length > 1)
			Engine.Run (Number (w [1]));
		else if (op == "show")
			Show ();
		else if (op != "")
			Console.WriteLine (Help);
	}

	/// <summary>A tap on the button wired to that public method; a button that is not
	/// interactable ignores it.</summary>
	static void Click (string method, int? n)
	{
		MenuHandler menu = GameObject.FindObjectsOfType<MenuHandler> ().FirstOrDefault ();
		// Only the right and left buttons and the level buttons are checked; "LevelSelect N" maps
		// to LevelButton[N - 2] because that array starts at level 2, so N of 4 checks
		// LevelButton[2], and N of 1 or no N checks no button.
		Button button = menu == null ? null : method == "OnRightClick" ? menu.RightButton : method == "OnLeftClick" ? menu.LeftButton
			: method == "LevelSelect" && n > 1 ? menu.LevelButton [n.Value - 2] : null;
		// The method is sent to the first script found with a public instance method of that name,
		// whichever object it is on.
		MonoBehaviour script = GameObject.FindObjectsOfType<MonoBehaviour> ().FirstOrDefault (s => s.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance) != null);
		if (script == null)
			Console.WriteLine ("no button calls " + method + " here");
		else if (button != null && !button.interactable)
			Console.WriteLine ("the button is not interactable");
		else if (n == null)
			Engine.Send (script, method);
		else
			Engine.Send (script, method, n.Value);
	}

	/// <summary>
	/// Prints the scene, time scale and volume, then for each active object its text (marked gray
	/// only when exactly Color.gray), slider, sprite, disabled button, true bools and non-zero
	/// rotation, then prefs and render settings.
	/// </summary>
	static void Show ()
	{
		Console.WriteLine ("scene " + Engine.Scene + ", timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
		GameObject[] active = Engine.Objects.Where (g => g.activeInHierarchy).ToArray ();
		Console.WriteLine ("active: " + string.Join (", ", active.Select (g => g.name)));
		foreach (GameObject g in active) {
			Text text = g.GetComponent<Text> ();
			Slider slider = g.GetComponent<Slider> ();
			Image image = g.GetComponent<Image> ();
			Button button = g.GetComponent<Button> ();
			Animator animator = g.GetComponent<Animator> ();
			if (text != null)
				Console.WriteLine ("  " + g.name + ": \"" + text.text + "\"" + (text.color.Equals (Color.gray) ? " gray" : ""));
			if (slider != null)
				Console.WriteLine ("  " + g.name + ": slider " + slider.value.ToString ("0.00"));
			if (image != null && image.sprite != null)
				Console.WriteLine ("  " + g.name + ": sprite " + image.sprite.name);
			if (button != null && !button.interactable)
				Console.WriteLine ("  " + g.name + ": not interactable");
			if (animator != null && Bools.Any (animator.GetBool))
				Console.WriteLine ("  " + g.name + ": " + string.Join (", ", Bools.Where (animator.GetBool)));
			if (!g.transform.rotation.eulerAngles.Equals (default(Vector3)))
				Console.WriteLine ("  " + g.name + ": rotation " + g.transform.rotation.eulerAngles);
		}
		// Only keys that exist are listed, each read as an int.
		Console.WriteLine ("prefs: " + string.Join (" ", Keys.Where (PlayerPrefs.HasKey).Select (k => k + "=" + PlayerPrefs.GetInt (k))));
		Console.WriteLine ("tractor texture " + (Scenes.TrackorMat.mainTexture == null ? "none" : Scenes.TrackorMat.mainTexture.name)
			+ ", skybox " + (RenderSettings.skybox == null ? "none" : RenderSettings.skybox.name)
			+ ", steering wheel " + RCC_Settings.instance.useSteeringWheelForSteering
			+ ", accelerometer " + RCC_Settings.instance.useAccelerometerForSteering);
		// One line for each light, each repeating the ambient color.
		foreach (Light light in GameObject.FindObjectsOfType<Light> ())
			Console.WriteLine ("light " + light.intensity + " " + light.color + ", ambient " + RenderSettings.ambientSkyColor);
	}

	static GameObject Find (string name)
	{
		GameObject g = GameObject.Find (name);
		// The message reaches Main, which prints it and goes on.
		if (g == null)
			throw new ArgumentException ("no active object named " + name);
		return g;
	}

	static float Number (string text)
	{
		// Invariant culture makes "0.5" parse as a half whatever the machine's locale.
		return float.Parse (text, CultureInfo.InvariantCulture);
	}
}
