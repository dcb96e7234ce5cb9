// The host's part, which Unity plays on a device: loads the "Menu" scene, then reads the player's
// commands, one a line, until the input ends, `quit` or Application.Quit.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	public static void Main () {
		Scenes.Register ();
		SceneManager.LoadScene ("Menu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			try {
				Command (line);
			}
			catch (Exception e) {
				Console.WriteLine (e.GetType ().Name + ": " + e.Message);
			}
		}
	}

	public static void Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words [0]) {
		case "click":
			Click (words [1], words.Length > 2 ? words [2] : null);
			break;
		case "run":
			Run (Number (words [1]));
			break;
		case "tilt":
			Input.acceleration = new Vector3 (Number (words [1]), 0, 0);
			break;
		case "swipe":
			Swipe (Number (words [1]), Number (words [2]));
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("commands: click Type.Method [argument], run SECONDS, tilt X, swipe DX DY, show, quit");
			break;
		}
	}

	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Frames of 0.02 s game time.
	/// </summary>
	public static void Run (float seconds) {
		for (int i = 0; i < Mathf.RoundToInt (seconds / 0.02f) && !Engine.quit; i++)
			Engine.Frame (0.02f);
	}

	/// <summary>
	/// A mouse drag: press, move and release on three frames.
	/// </summary>
	public static void Swipe (float dx, float dy) {
		Input.mousePosition = Vector3.zero;
		Input.mouseHeld = true;
		Engine.Frame (0.02f);
		Input.mousePosition = new Vector3 (dx, dy, 0);
		Engine.Frame (0.02f);
		Input.mouseHeld = false;
		Engine.Frame (0.02f);
	}

	/// <summary>
	/// The component of that type in the loaded scene, whether or not its object is active.
	/// </summary>
	public static Component Find (string type) {
		return Engine.scene.SelectMany (g => g.GetComponents<Component> ()).FirstOrDefault (c => c.GetType ().Name == type);
	}

	/// <summary>
	/// What a UI button's On Click does: calls that public method, with the argument as its parameter.
	/// </summary>
	public static void Click (string typeAndMethod, string argument) {
		string[] names = typeAndMethod.Split ('.');
		Engine.StartScripts ();
		Component target = Find (names [0]);
		if (target == null) {
			Console.WriteLine ("no " + names [0] + " in this scene");
			return;
		}
		MethodInfo method = target.GetType ().GetMethod (names [1]);
		object[] arguments = method.GetParameters ().Select (p => Convert.ChangeType (argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
		method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
	}

	static void Show () {
		Engine.StartScripts ();
		Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name);
		foreach (GameObject g in Engine.scene.Where (g => g.activeInHierarchy)) {
			Vector3 p = g.transform.position;
			string line = string.Format (CultureInfo.InvariantCulture, "  {0} ({1:0.##}, {2:0.##}, {3:0.##})", g.name, p.x, p.y, p.z);
			Text text = g.GetComponent<Text> ();
			Image image = g.GetComponent<Image> ();
			Button button = g.GetComponent<Button> ();
			if (text != null)
				line += " \"" + text.text + "\"";
			if (image != null)
				line += string.Format (CultureInfo.InvariantCulture, " fill {0:0.##}{1}", image.fillAmount, image.enabled ? "" : " disabled");
			if (button != null && !button.enabled)
				line += " disabled";
			if (button != null && !button.interactable)
				line += " not interactable";
			Console.WriteLine (line);
		}
	}
}
