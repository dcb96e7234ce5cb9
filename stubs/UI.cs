// Stand-in for Unity's UI and events: not Unity, only the members that the game's scripts and the
// example host call. Nothing is drawn; each element keeps what it would show.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public float fillAmount = 1;
		public Color color = new Color (1, 1, 1, 1);
		public Sprite sprite;
	}

	public class RawImage : Behaviour {
	}

	public class Text : Behaviour {
		public string text = string.Empty;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction ();

	[Serializable]
	public class UnityEvent {
		List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call) {
			listeners.Add (call);
		}

		public void Invoke () {
			foreach (UnityAction call in listeners.ToArray ())
				call ();
		}
	}
}
