using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Drives the example's own scenes with the commands a player types.</summary>
static class Play {

	public static readonly string[] LevelButtons = { null, "btn_level_one", "btn_level_two", "btn_level_three", "btn_level_four", "btn_level_five", "btn_level_six" };

	/// <summary>What the game logged, and what the commands said, since the start.</summary>
	public static StringWriter Log, Said;

	/// <summary>A new game with no saved progress, on the splash screen.</summary>
	public static void Start () {
		Console.SetError (Log = new StringWriter ());
		Console.SetOut (Said = new StringWriter ());
		PlayerPrefs.DeleteAll ();
		Program.Start ();
	}

	public static void Do (params string[] commands) {
		foreach (string command in commands)
			Program.Command (command);
	}

	public static void ToSelection () {
		Start ();
		Do ("wait 2.1", "click btn_play", "wait 0.1");
	}

	/// <summary>Opens the level popup of a bird (1 crow .. 4 eagle), which a win with the bird before has unlocked.</summary>
	public static void ToPopup (int bird) {
		ToSelection ();
		if (bird > 1)
			PlayerPrefs.SetInt ("M" + (bird - 1), 1);
		for (int i = 1; i < bird; i++)
			Do ("click btn_next");
		Do ("click btn_select");
	}

	/// <summary>Starts a level of a bird, which a win of the level before has unlocked.</summary>
	public static void ToLevel (int bird, int level) {
		ToPopup (bird);
		if (level > 1)
			PlayerPrefs.SetInt ("M" + bird + "_Level" + (level - 1), 1);
		Do ("click " + LevelButtons [level], "wait 0.1");
	}

	public static GameObject Find (string name) { return GameObject.Find (name); }

	public static string Label (string name) { return Find (name).GetComponent<UILabel> ().text; }

	public static bool Bool (string name, string parameter) { return Find (name).GetComponent<Animator> ().GetBool (parameter); }

	public static Status[] Birds (string tag) { return Object.FindObjectsOfType<Status> ().Where (s => s.tag == tag).ToArray (); }

	public static void Shoot (string part, int times) {
		for (int i = 0; i < times; i++)
			Do ("shoot " + part);
	}
}
