/*
 * Logs what enters this trigger and destroys any entering object tagged neither Player nor
 * Boundary.
 */
using UnityEngine;

public class BehindBoundary : MonoBehaviour {

	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) 
	{ 
		if (other.tag == "Player")
		{
			Debug.Log("Behind_Player_Boundary");
		}
		else if (other.tag == "Boundary")
		{
			Debug.Log("Behind_Boundary");
		}
		else
		{
			Debug.Log("Behind_Boundary_Object");
			Destroy (other.gameObject);
		}
	
	}

}
