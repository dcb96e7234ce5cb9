using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the example's scenes with fresh PlayerPrefs and drives them as the example host does.
/// </summary>
public abstract class Game {

	static Game () {
		Scenes.Register ();
	}

	protected Game () {
		PlayerPrefs.DeleteAll ();
		Input.acceleration = Vector3.zero;
		Input.mouseHeld = false;
		Engine.quit = false;
	}

	protected static void Load (string scene) {
		SceneManager.LoadScene (scene);
		Program.Run (0.02f);
	}

	protected static T Get<T> () where T : Component {
		return (T)Program.Find (typeof (T).Name);
	}

	protected static GameObject Named (string name) {
		return Engine.scene.FirstOrDefault (g => g.name == name);
	}
}
