// The host's part: what the game's three scenes hold, built in code in place of the editor's
// scene files. Art is placeholders: named textures, sprites and skyboxes with nothing in them.
// Every public reference of the scripts is filled by its field's name, one object per name, so
// fields of one name in several scripts share it, as they did in the editor.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	// Assets outlive scene loads, as in Unity.
	public static readonly Material TrackorMat = new Material { name = "TrackorMat" };
	/// <summary>
	/// Four textures named Tractor1 to Tractor4; the tests expect the tractor choice to put one of
	/// them on the shared TrackorMat, as character 3 gives Tractor3.
	/// </summary>
	static readonly Texture[] TractorTexture = Enumerable.Range (1, 4).Select (n => new Texture { name = "Tractor" + n }).ToArray ();
	static readonly Sprite[] musicImage = { new Sprite { name = "MusicOn" }, new Sprite { name = "MusicOff" } };
	static readonly Sprite[] controlButtonSprite = { new Sprite { name = "ButtonSteering" }, new Sprite { name = "WheelSteering" } };
	static readonly Material[] SkyBox = { new Material { name = "DaySkybox" }, new Material { name = "NightSkybox" } };
	/// <summary>
	/// Sixteen briefings, one for each level, with index 0 for level 1.
	/// </summary>
	static readonly string[] Briefings = Enumerable.Range (1, 16)
		.Select (n => "Level " + n + ": park the tractor, take the tow joint and pull the load to the final spot.").ToArray ();
	// Levels whose start hides the shared parking marker; each has a spot of its own.
	static readonly int[] OwnSpotLevels = { 3, 4, 5, 7, 8, 12, 13, 14, 15, 16 };

	/// <summary>
	/// Maps each name to the object made for it in the scene being built; each builder starts a new
	/// map, so Obj never returns an object from a scene that has been cleared.
	/// </summary>
	static Dictionary<string, GameObject> named;

	public static void Register ()
	{
		Engine.Scenes ["MainMenu"] = MainMenu;
		// The Loading scene holds only the LoadingScript, whose Start picks the next scene.
		Engine.Scenes ["Loading"] = () => new GameObject ("Loading").AddComponent<LoadingScript> ();
		Engine.Scenes ["Gameplay"] = Gameplay;
	}

	static void MainMenu ()
	{
		named = new Dictionary<string, GameObject> ();
		MenuHandler menu = Obj ("MenuHandler").AddComponent<MenuHandler> ();
		Obj ("MainMenuHandler").AddComponent<MainMenuHandler> ();
		menu.TrackorMat = TrackorMat;
		menu.TractorTexture = TractorTexture;
		menu.musicImage = musicImage;
		menu.Car = new[] { Obj ("CarGameObject") };
		// The buttons of levels 2..16; level 1 is always open.
		menu.LevelButton = Enumerable.Range (2, 15).Select (n => Obj ("Level" + n + "Button").AddComponent<Button> ()).ToArray ();
		// Every level button starts locked and as a child of LevelPanel, so hiding LevelPanel
		// hides them all.
		foreach (Button button in menu.LevelButton) {
			button.interactable = false;
			button.transform.parent = Obj ("LevelPanel").transform;
		}
		// Fill comes after the explicit assignments because it only fills fields that are still
		// null.
		Fill (menu);
		// Hide comes after Fill, since Fill may be what creates some of these objects, and Hide's
		// lookup throws on a name that was never created.
		Hide ("GaragePanel", "LevelPanel", "QuitPanel", "LockImage", "UnlockedIngoImage", "WatchVideoButton");
	}

	static void Gameplay ()
	{
		named = new Dictionary<string, GameObject> ();
		GameplayHandler handler = Obj ("GameplayHandler").AddComponent<GameplayHandler> ();
		// The car is registered under MainCar and again under "sound" below, so a field named
		// sound resolves to a component on the car itself, such as its AudioListener.
		GameObject car = Tagged ("MainCar", "Car");
		CarScript carScript = car.AddComponent<CarScript> ();
		car.AddComponent<RCC_CarControllerV3> ();
		car.AddComponent<AudioListener> ();
		car.AddComponent<Collider> ();
		named ["sound"] = car;
		Tagged ("ConnectedCarr", "ConnectCar").AddComponent<OnTriggerJoint> ();
		GameObject character = Tagged ("Character", "Man");
		CharacterMovement walker = character.AddComponent<CharacterMovement> ();
		character.AddComponent<Animator> ();
		Tagged ("JointOnGround", "Joint");
		Tagged ("FParking", "FParking");
		Tagged ("FinalParking", "FinalParking").transform.position = new Vector3 (-40, 0, 60);
		Tagged ("Level2Instruct", "Level2Instruct");
		Tagged ("Level4Info", "Level4Info");
		Obj ("Gate").AddComponent<OnGateOpen> ();
		Obj ("Gate").AddComponent<Animator> ();
		// An empty object named "1"; the tow tests expect it inactive once the driver is back in.
		Obj ("1");

		// Fifteen inactive joints all named "Cylinder"; OnTriggerJoint connects on contact with
		// any object of that name.
		walker.Cylinder = new GameObject[15];
		for (int i = 0; i < walker.Cylinder.Length; i++) {
			walker.Cylinder [i] = new GameObject ("Cylinder");
			walker.Cylinder [i].AddComponent<Animator> ();
			walker.Cylinder [i].SetActive (false);
		}
		// The name Joint points at the first Cylinder, so a field named Joint is filled with it
		// instead of with a new object.
		named ["Joint"] = walker.Cylinder [0];
		handler.Level = new GameObject[16];
		// Level n goes to index n - 1, inactive; a level in OwnSpotLevels gets a child tagged
		// FParking at (-30, 0, 20), which is what the level 16 test finds by tag.
		for (int n = 1; n <= handler.Level.Length; n++) {
			handler.Level [n - 1] = Obj ("Level" + n);
			handler.Level [n - 1].SetActive (false);
			if (OwnSpotLevels.Contains (n)) {
				GameObject spot = new GameObject ("FParking") { tag = "FParking" };
				spot.transform.parent = handler.Level [n - 1].transform;
				spot.transform.position = new Vector3 (-30, 0, 20);
			}
		}
		// Two positions for the shared spot; the level 1 test expects FParking moved onto the
		// first one.
		handler.FParkingPosition = new[] { Obj ("FParkingPosition1"), Obj ("FParkingPosition2") };
		handler.FParkingPosition [0].transform.position = new Vector3 (20, 0, 40);
		handler.FParkingPosition [1].transform.position = new Vector3 (30, 0, 30);

		handler.TrackorMat = TrackorMat;
		handler.TractorTexture = TractorTexture;
		handler.SkyBox = SkyBox;
		handler.musicImage = musicImage;
		handler.controlButtonSprite = controlButtonSprite;
		handler.DayColor = Color.white;
		handler.NightColor = new Color (0.2f, 0.2f, 0.4f);
		handler.Cars = new[] { car };
		// One array shared by the three scripts.
		handler.TextArray = carScript.TextArray = walker.TextArray = Briefings;
		// 300 seconds; the timer test reads "04:59" after the first frame.
		carScript.TimerCounter = 300;
		Fill (handler);
		Fill (carScript);
		Fill (walker);
		Hide ("FinalParking", "Character", "PausePanel", "LevelComplete", "LevelFailed", "QuitPanel", "CharacterPanel",
			"CharacterCon", "SliderPanel", "Complete", "LevelFaildInfo", "TimerHandler", "LightinhHandler",
			"StaticGamesObjects", "pauseButton");
	}

	static GameObject Obj (string name)
	{
		GameObject g;
		// One object per name: a repeated name returns the object made the first time.
		if (!named.TryGetValue (name, out g))
			named [name] = g = new GameObject (name);
		return g;
	}

	static GameObject Tagged (string name, string tag)
	{
		// Calling this twice with one name retags the same object.
		Obj (name).tag = tag;
		return Obj (name);
	}

	static void Hide (params string[] names)
	{
		foreach (string name in names)
			named [name].SetActive (false);
	}

	/// <summary>Fills each empty object or component field with the object of the field's name.</summary>
	static void Fill (MonoBehaviour script)
	{
		// Only public instance fields still null are filled; a field of type GameObject gets the
		// object of its name, and a component field gets that object's component of the field's
		// type, added if absent, so a Text field named TimerText gets a Text on the object
		// TimerText. Value fields are never null and so are skipped, and arrays and other types
		// are left as they are.
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue (script) != null)
				continue;
			if (f.FieldType == typeof(GameObject))
				f.SetValue (script, Obj (f.Name));
			else if (typeof(Component).IsAssignableFrom (f.FieldType))
				f.SetValue (script, Obj (f.Name).GetComponent (f.FieldType) ?? Obj (f.Name).AddComponent (f.FieldType));
		}
	}
}
