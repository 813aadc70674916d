// Stand-in for the Unity engine (namespace UnityEngine): a plain replacement with only the
// members the game's scripts and the example call, behaving as Unity does where the scripts
// depend on it. The frame loop that drives it is Engine, in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Takes a game object out of its scene at once; Find no longer sees it.</summary>
		public static void Destroy (Object obj)
		{
			// Only a GameObject is handled here, so a component passed in stays attached; Unity
			// removes a destroyed component at the end of the frame.
			GameObject g = obj as GameObject;
			if (g != null) {
				g.SetActive (false);
				Engine.Objects.Remove (g);
			}
		}

		/// <summary>Components of that type on the scene's active objects.</summary>
		public static T[] FindObjectsOfType<T> () where T : Component
		{
			return Engine.Objects.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<T> ()).ToArray ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public Transform transform { get { return GetComponent<Transform> (); } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// Only the flag changes here, while Unity would also send OnEnable or OnDisable to the
			// object's behaviours.
			active = value;
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof(T));
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>Active objects only, as in Unity.</summary>
		public static GameObject Find (string name)
		{
			return Engine.Objects.FirstOrDefault (g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws for a
			// tag missing from its tag list.
			return Engine.Objects.FirstOrDefault (g => g.activeInHierarchy && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public bool CompareTag (string tag)
		{
			return gameObject.tag == tag;
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine to its first yield at once; Engine resumes it later.</summary>
		public Coroutine StartCoroutine (System.Collections.IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.Resume (coroutine);
			return coroutine;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal float due;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>localPosition is the same value as position; parent serves activeInHierarchy only.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;

		public Vector3 localPosition { get { return position; } set { position = value; } }

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			double yaw = Math.Atan2 (d.x, d.z), pitch = -Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler ((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}
	}

	public class Collider : Component
	{
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			bool value;
			return bools.TryGetValue (name, out value) && value;
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = Color.white;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	/// <summary>Kept as Euler angles in degrees, each within 0..360 as Unity reports them.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 ((x % 360 + 360) % 360, (y % 360 + 360) % 360, (z % 360 + 360) % 360) };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color gray { get { return new Color (0.5f, 0.5f, 0.5f); } }

		public override string ToString ()
		{
			return string.Format ("RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a);
		}
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientGroundColor, ambientSkyColor;
	}

	/// <summary>deltaTime and time are scaled by timeScale, which survives scene loads.</summary>
	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	/// <summary>Kept in memory for the life of the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			// A null message throws here, where Unity logs it as Null.
			Engine.Print (message.ToString ());
		}
	}

	public static class Application
	{
		public static void OpenURL (string url)
		{
			Engine.Print ("Opening " + url);
		}

		public static void Quit ()
		{
			Engine.Print ("Application quit");
			Engine.Quit = true;
		}
	}

	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public class SpaceAttribute : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;

		/// <summary>The Image on the button's own object.</summary>
		public Image image { get { return GetComponent<Image> () ?? gameObject.AddComponent<Image> (); } }
	}

	/// <summary>value is clamped to 0..1, the slider's range in the game.</summary>
	public class Slider : Behaviour
	{
		float current;

		public float value { get { return current; } set { current = Math.Min (1, Math.Max (0, value)); } }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene is swapped at the start of the next frame.</summary>
		public static void LoadScene (string sceneName)
		{
			// The name is not checked against any scene list here; Unity logs an error for an
			// unknown scene and loads nothing.
			Engine.pending = sceneName;
		}
	}
}
