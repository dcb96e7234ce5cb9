/*
 * Destroys every object that leaves this trigger, except the Player, which is only logged.
 */
using UnityEngine;

public class DestroyByBoundary : MonoBehaviour {

	void Start () {
	
	}

	void OnTriggerExit (Collider other) 
	{ 
		if (other.tag == "Player")
		{
			Debug.Log("Player_Boundary");
		}

		else
		{
			Debug.Log("Boundary_Destroy");
			Destroy (other.gameObject);		
		}
	}
}
