using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in's world is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A clean world started the way the example host starts the game, and a player's typed actions.
/// </summary>
static class World
{
	public static StringWriter Log;

	public static Game_Controller Game { get { return Singleton<Game_Controller>.Instance; } }

	public static void Start(string saves = null)
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		if (saves != null)
			PlayerPrefs.Open(saves);
		typeof(Singleton<Game_Controller>).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Constants.isDialougeScreen = false;
		Log = new StringWriter();
		Console.SetOut(Log);
		Host.Start();
	}

	public static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Host.Execute(line);
	}

	public static T Find<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }

	/// <summary>
	/// From the main menu into a level, up to the frame its scene is loaded.
	/// </summary>
	public static void Play(int mission, int level)
	{
		Do("MainMenuUI.ButtonClicked Play", "wait 0.2", "Mission_SelectionUI.ButtonClicked " + mission, "wait 0.2", "Level_SelectionUI.ButtonClicked " + level);
		while (Application.loadedLevelName != "GP")
			Do("wait 0.0333");
	}

	public static List<Passenger_Controller> Passengers()
	{
		var found = new List<Passenger_Controller>();
		foreach (GameObject go in Engine.Roots())
			if (go.GetComponent<Passenger_Controller>() is Passenger_Controller rider)
				found.Add(rider);
		return found;
	}

	public static Player_Handler Car { get { return Game.ref_Player_Handler; } }

	/// <summary>
	/// Drives into a marker's trigger, four units short of its centre.
	/// </summary>
	public static void DriveTo(Transform marker)
	{
		Vector3 at = marker.position;
		Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "drive {0} {1}", at.x - 4f * Math.Sign(at.x), at.z));
	}

	/// <summary>
	/// Waits in the passenger's marker until it has got in.
	/// </summary>
	public static void PickUp(Passenger_Controller rider)
	{
		DriveTo(rider.transform);
		Do("wait 4.2");
		while (!rider.ref_passenger_picked)
			Do("wait 0.1");
	}
}
