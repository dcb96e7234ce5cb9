using UnityEngine;

public class CameraMotor : MonoBehaviour {

	private Transform player;              // Reference to the player's transform.
	private Vector3 offSet;                 // The initial offset from the target.
	private Vector3 moveVector;

	private float transition = 0.0f;
	private float animationDuration = 3.0f;       // Duration of animation
	private Vector3 animationOffset = new Vector3(0, 5, 5);   // Initial offset from the target

	void Start () 
	{

		player = GameObject.FindGameObjectWithTag("Player").transform;

		// Calculate the initial offset.
		offSet =  transform.position - player.position;
		
	}

	void Update ()
	{
		// Follows with the offset from Start, but x is pinned to 0 and height kept within 3 to 5,
		// so steering does not swing the camera.
		moveVector = player.position + offSet;
		moveVector.x = 0;
		moveVector.y = Mathf.Clamp(moveVector.y, 3, 5);
		transform.position = moveVector;
		// transition reaches 1 after animationDuration seconds.
		transition += Time.deltaTime * 1 / animationDuration;
	}
}
