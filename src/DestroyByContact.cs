/*
 * When an Enemy-tagged collider enters this trigger, spawns the explosion at the enemy and
 * destroys both objects; Player contact does nothing.
 */
using UnityEngine;

public class DestroyByContact : MonoBehaviour {

	public GameObject explosionParticle;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter (Collider other) 
	{
		if (other.tag == "Player")
		{
			
		} 
		else if (other.tag == "Enemy")
		{
			// The explosion reference is activated before cloning, so the clone starts active.
			explosionParticle.SetActive(true);
			Instantiate(explosionParticle, other.transform.position, other.transform.rotation);
			Destroy (this.gameObject);
			Destroy (other.gameObject);
			Debug.Log("Fire Collision");
		}
	}


}
