// The start: plays Unity's part for the game's scripts. It builds the four scenes (Scenes.cs), runs
// frames at a fixed 1/30 s step and turns the commands typed on standard input into the player's
// taps and shots. Debug.Log goes to standard error; what the commands say, to standard output.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program {

	public static void Main () {
		Start ();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null && Command (line)) {
		}
	}

	/// <summary>Loads the first scene, as the engine does when the game starts.</summary>
	public static void Start () {
		Application.Boot (Scenes.All);
	}

	/// <summary>Runs one typed command; false once the game is to end.</summary>
	public static bool Command (string line) {
		string[] words = line.Trim ().Split (new [] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words [1].Trim () : "";
		float seconds;
		switch (words.Length == 0 ? "" : words [0]) {
		case "":
			break;
		case "click":
			Click (argument);
			break;
		case "wait":
			if (float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				Wait (seconds);
			else
				Console.WriteLine ("wait takes seconds, such as: wait 2.5");
			break;
		case "shoot":
			Shoot (argument);
			break;
		case "look":
			Look ();
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine ("commands: click NAME, wait SECONDS, shoot head|body|wing, look, quit");
			break;
		}
		return !Application.hasQuit;
	}

	/// <summary>A tap on a button: NGUI sends OnClick to the tapped object, in a frame of its own.</summary>
	static void Click (string name) {
		GameObject button = GameObject.Find (name);
		if (button == null) {
			Console.WriteLine ("no " + name + " to click here");
			return;
		}
		button.SendMessage ("OnClick");
		Application.Frame ();
	}

	static void Wait (float seconds) {
		for (int i = 0; i < Math.Round (seconds * 30) && !Application.hasQuit; i++)
			Application.Frame ();
	}

	/// <summary>The sniper kit's shot at a hit part of the first live bird, with the bullet camera's hooks in their order.</summary>
	static void Shoot (string part) {
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (player == null || !player.GetComponent<FPSInputController> ().enabled) {
			Console.WriteLine ("the rifle is not in hand");
			return;
		}
		if (part != "head" && part != "body" && part != "wing") {
			Console.WriteLine ("shoot head, body or wing");
			return;
		}
		Status bird = Object.FindObjectsOfType<Status> ().FirstOrDefault (s => s.hp > 0);
		if (bird == null) {
			Console.WriteLine ("no bird in sight");
			return;
		}
		AS_BulletHiter target = bird.transform.Find (part).GetComponent<AS_BulletHiter> ();
		Vector3 point = target.transform.position;
		GameObject shot = new GameObject ("Bullet");
		shot.transform.position = GameObject.FindGameObjectWithTag ("Gun").transform.position;
		shot.transform.LookAt (point);
		AS_Bullet bullet = shot.AddComponent<AS_Bullet> ();
		bullet.Damage = 100;
		bullet.HitForce = 10;
		AS_ActionPreset preset = Object.FindObjectsOfType<AS_ActionPreset> ().First ();
		preset.Shoot (shot);
		preset.FirstDetected (bullet, target, point);
		preset.TargetDetected (bullet, target, point);
		target.OnHit (new RaycastHit { point = point }, bullet);
		preset.TargetHited (bullet, target, point);
		Object.Destroy (shot);
		Console.WriteLine ("hit " + bird.name + " in the " + part + ", hp " + bird.hp);
	}

	/// <summary>The scene, time and audio, then each active object with what the player sees or hears of it.</summary>
	static void Look () {
		Console.WriteLine ("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale
			+ ", audio " + (AudioListener.pause ? "paused" : "on") + ", volume " + AudioListener.volume);
		foreach (Transform t in Object.FindObjectsOfType<Transform> ()) {
			string path = t.name;
			for (Transform p = t.parent; p != null; p = p.parent)
				path = p.name + "/" + path;
			UILabel label = t.GetComponent<UILabel> ();
			Animator animator = t.GetComponent<Animator> ();
			AudioSource audio = t.GetComponent<AudioSource> ();
			if (label != null)
				path += " \"" + label.text + "\"";
			if (animator != null && animator.ToString () != "")
				path += " [" + animator + "]";
			if (audio != null && audio.isPlaying)
				path += " playing " + audio.clip;
			Console.WriteLine ("  " + path);
		}
	}
}
