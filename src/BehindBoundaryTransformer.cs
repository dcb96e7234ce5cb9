/*
 * Keeps this object's z pinned 7 units behind the player every frame, leaving x and y untouched.
 */
using UnityEngine;

public class BehindBoundaryTransformer : MonoBehaviour {
	private PlayerMotor playerMotor;

	void Start () {
		GameObject playerControllerObject = GameObject.FindWithTag ("Player");
		// Start needs a Player-tagged object carrying PlayerMotor, because Update reads its
		// position every frame.
		playerMotor = playerControllerObject.GetComponent<PlayerMotor>();
	}

	void Update () {
		transform.position = new Vector3 (transform.position.x, transform.position.y, playerMotor.transform.position.z - 7);
	}
}
