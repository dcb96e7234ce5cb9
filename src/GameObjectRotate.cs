using UnityEngine;

public class GameObjectRotate : MonoBehaviour {
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// Spins 100 degrees per second about its local up axis, whatever the frame rate.
		transform.Rotate (Vector3.up, Time.deltaTime * 100);
	}
}
