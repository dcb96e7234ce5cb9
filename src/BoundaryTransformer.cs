/*
 * Keeps this object's z 5 units ahead of the player every frame, leaving x and y unchanged.
 */
using UnityEngine;

public class BoundaryTransformer : MonoBehaviour {
	private PlayerMotor playerMotor;

	void Start () {
		GameObject playerControllerObject = GameObject.FindWithTag ("Player");
		playerMotor = playerControllerObject.GetComponent<PlayerMotor>();
	}

	void Update () {
		transform.position = new Vector3 (transform.position.x, transform.position.y, playerMotor.transform.position.z + 5);
	}
}
