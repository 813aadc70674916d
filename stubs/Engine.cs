// Stand-in for the Unity player loop: the scenes' builders, the current scene's objects, frames
// (scene swap, Awake, Start, Update, OnTriggerStay, coroutines), trigger contacts in place of
// physics, and the console. Not part of Unity's API; the example drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Engine
{
	/// <summary>What each scene holds, built in code by the host under the scene's name.</summary>
	public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();
	public static readonly List<GameObject> Objects = new List<GameObject> ();
	public static string Scene;
	public static bool Quit;

	internal static string pending;
	static readonly List<GameObject[]> contacts = new List<GameObject[]> ();
	static readonly List<Coroutine> routines = new List<Coroutine> ();
	static int frameCount;
	static string lastLine;

	public static void Frame (float seconds)
	{
		if (pending != null) {
			Objects.Clear ();
			contacts.Clear ();
			routines.Clear ();
			Scene = pending;
			pending = null;
			Scenes [Scene] ();
		}
		frameCount++;
		Time.deltaTime = seconds * Time.timeScale;
		Time.time += Time.deltaTime;

		MonoBehaviour[] waking;
		while ((waking = GameObject.FindObjectsOfType<MonoBehaviour> ().Where (b => !b.awoken).ToArray ()).Length > 0)
			foreach (MonoBehaviour b in waking) {
				b.awoken = true;
				Send (b, "Awake");
			}
		foreach (MonoBehaviour b in GameObject.FindObjectsOfType<MonoBehaviour> ().Where (b => b.enabled && !b.started)) {
			b.started = true;
			Send (b, "Start");
		}
		foreach (MonoBehaviour b in GameObject.FindObjectsOfType<MonoBehaviour> ().Where (b => b.enabled && b.started))
			Send (b, "Update");
		foreach (GameObject[] c in contacts.ToArray ())
			if (c [0].activeInHierarchy && c [1].activeInHierarchy)
				Touch (c [0], c [1], "OnTriggerStay");
		foreach (Coroutine r in routines.ToArray ())
			if (r.frame < frameCount && Time.time >= r.due) {
				routines.Remove (r);
				if (r.owner.gameObject.activeInHierarchy)
					Resume (r);
			}
	}

	/// <summary>Frames of 1/30 s for the given seconds of real time.</summary>
	public static void Run (float seconds)
	{
		for (int n = (int)Math.Round (seconds * 30); n > 0 && !Quit; n--)
			Frame (1 / 30f);
	}

	public static void Enter (GameObject a, GameObject b)
	{
		contacts.Add (new[] { a, b });
		Touch (a, b, "OnTriggerEnter");
	}

	public static void Exit (GameObject a, GameObject b)
	{
		contacts.RemoveAll (c => (c [0] == a && c [1] == b) || (c [0] == b && c [1] == a));
		Touch (a, b, "OnTriggerExit");
	}

	/// <summary>Calls the method of that name, private ones too, as Unity's messages do; an
	/// exception is printed and the caller goes on.</summary>
	public static void Send (MonoBehaviour b, string method, params object[] args)
	{
		MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		try {
			if (m != null)
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : args);
		} catch (TargetInvocationException e) {
			Fault (b.GetType ().Name + "." + method, e.InnerException);
		}
	}

	/// <summary>Prints through one console that collapses a line equal to the one just before.</summary>
	public static void Print (string line)
	{
		if (line == lastLine)
			return;
		lastLine = line;
		Console.WriteLine (line);
	}

	internal static void Resume (Coroutine r)
	{
		try {
			if (!r.routine.MoveNext ())
				return;
		} catch (Exception e) {
			Fault (r.owner.GetType ().Name + " coroutine", e);
			return;
		}
		WaitForSeconds wait = r.routine.Current as WaitForSeconds;
		r.due = Time.time + (wait == null ? 0 : wait.seconds);
		r.frame = frameCount;
		routines.Add (r);
	}

	static void Touch (GameObject a, GameObject b, string message)
	{
		foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour> ())
			Send (m, message, Collider (b));
		foreach (MonoBehaviour m in b.GetComponents<MonoBehaviour> ())
			Send (m, message, Collider (a));
	}

	static Collider Collider (GameObject g)
	{
		return g.GetComponent<Collider> () ?? g.AddComponent<Collider> ();
	}

	static void Fault (string where, Exception e)
	{
		Print (e.GetType ().Name + ": " + e.Message + " (" + where + ")");
	}
}
