/*
 * Starts or stops background music from the Sound preference, then runs two coroutines that spawn
 * power-ups and enemy cars 50 units ahead of the player. Each coroutine spawns a batch of
 * powerCount or carCount random prefabs. It waits startWait before each spawn and powerWait or
 * carWait after it, then nextTime between batches. Once canPower is false, the loops end and
 * Update stops all coroutines and the music.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {

	private PlayerMotor player;

	public GameObject[] powers;
	public GameObject[] cars;
    private GameObject carGameObject, powerGameObject;
	public Vector3 powerValues;
	public int powerCount, carCount;
	public float startWait, powerWait, carWait, nextTime;
	public AudioSource backgroundAudio;


	private string soundPref;
	public bool canPower = true;

	void Start () {

		soundPref = PlayerPrefs.GetString("Sound");


		// Music plays only when the stored value is exactly On; any other value stops it.
		if(soundPref == "On"){
					backgroundAudio.Play();
		}
		else{
					backgroundAudio.Stop();
		}
		
		// Each coroutine runs only up to its first wait here, so player is assigned below before
		// either one reads its position.
		StartCoroutine(Powers());
		StartCoroutine (Enemy ());
		Debug.Log("sound");
		GameObject playerControllerObject = GameObject.FindWithTag ("Player");
		player = playerControllerObject.GetComponent<PlayerMotor>();

		
	}

	IEnumerator Powers (){

		while(canPower){
			
			for(int i = 0; i < powerCount; i++){
				GameObject power = powers[Random.Range(0, powers.Length)];
				yield return new WaitForSeconds (startWait);
				// x is picked uniformly in [-powerValues.x, powerValues.x], y is fixed at
				// powerValues.y, and z is 50 ahead of the player.
				Vector3 powerPosition = new Vector3 (Random.Range(- powerValues.x, powerValues.x), powerValues.y, player.transform.position.z + 50);
                powerGameObject = Instantiate(power, powerPosition, power.transform.rotation) as GameObject;
				yield return new WaitForSeconds (powerWait);
			}

			yield return new WaitForSeconds (nextTime);

		}
	}

	IEnumerator Enemy (){

		while(canPower){

			for(int i = 0; i < carCount; i++){

				GameObject car = cars[Random.Range(0, cars.Length)];
				yield return new WaitForSeconds (startWait);
				// Cars always spawn in the centre lane at x 0 with no rotation.
				Vector3 carPosition = new Vector3 (0, 0, player.transform.position.z + 50);
				Quaternion carRotation = Quaternion.identity;
                carGameObject = Instantiate(car, carPosition, carRotation) as GameObject;
				yield return new WaitForSeconds (carWait);
			}

			yield return new WaitForSeconds (nextTime);
		}
	}

	void Update() {

		// Checked every frame; stopping coroutines again when none are running has no effect.
		if(canPower == false){
			StopAllCoroutines();
			backgroundAudio.Stop();
		}
	}
}
