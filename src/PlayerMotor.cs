/*
 * Drives the player's car through a level. Start reads saved preferences and uses them to set the
 * car's textures, whether steering is by tilt or swipe, which buttons show, and where the finish
 * line sits. Update then sets the car's velocity from speed every frame, updates the distance and
 * speed readouts, applies a held accelerate or brake press, and passes steering to Tilt or
 * CarSwipe. Pickups and enemies arrive through OnTriggerEnter, which starts coroutines that change
 * speed, blur, transparency or vulnerability over time. Death or LevelComplete ends the run by
 * hiding the HUD and deactivating the car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerMotor : MonoBehaviour {

	/// <summary>
	/// Forward velocity in units per second: Update copies it into rb.velocity.z each frame, and it
	/// is also the number shown as Km/h.
	/// </summary>
	public float speed;
	int level;

	public GameObject explosionParticle;
	GameObject car_Player;

	/// <summary>
	/// Speed that SpeedKill restores after a hit; the accelerate and brake steps keep it equal to
	/// speed, and SetSpeed overwrites it.
	/// </summary>
	float playerSpeed=8f;

	public float tilt;
	public Boundary boundary;

	Rigidbody rb;

	bool tap;
	bool swipeLeft;
	bool swipeRight;
	bool swipeUp;
	bool swipeDown;
	bool right;
	bool left;
	Vector2 startTouch;
	Vector2 swipeDelta;
	bool isDragging=false;
	Vector3 movement;
	public Vector2 SwipeDelta{ get{ return swipeDelta; } }
	public bool SwipeLeft{ get { return swipeLeft; } }
	public bool SwipeRight { get { return swipeRight; } }
	public bool SwipeUp { get { return swipeUp; } }
	public bool SwipeDown { get { return swipeDown; } }
	/// <summary>
	/// Lane state shared by both swipe directions: 1 in both means the car is centred, and 0 in
	/// both means it is in a side lane.
	/// </summary>
	int lefts;
	int rights;

	bool canFire;
	bool isDead;
	GameObject carWheel;

	public GameObject carBody;
	public GameObject carSideMirrorLeft;
	public GameObject carSideMirrorRight;

	float verticalVelocity;

	public GameObject shot;
	Mover bolt;
	public Transform shotSpawn;
	public float fireRate;
	float nextFire;
	/// <summary>
	/// Shots left from the last FirePower pickup, counting 5 down to 0; it also indexes the bullet
	/// icon that Fire hides.
	/// </summary>
	int fireNos = 0;
	/// <summary>
	/// Enemy hits taken while vulnerable; the third hit kills the car and resets this to 0.
	/// </summary>
	int collision;

	public Text speedText;
	public Button fireButton;
	public Button raceButton;
	Image raceImagePressed;
	public Sprite raceSprite;
	public Sprite raceSpritePressed;
	/// <summary>
	/// False while a JumpPower or SpeedBoost is running; enemies hit then are thrown away instead
	/// of damaging the car.
	/// </summary>
	bool isDestroyable;
	GameObject enemyObject;

	public Button brakeButton;
	Image brakeImagePressed;
	public Sprite brakeSprite;
	public Sprite brakeSpritePressed;
	bool isClickedForSpeed;
	bool isClickedForBrake;

	/// <summary>
	/// Scratch value used by the speed clamp, the accelerate step and the brake step; SpeedBoost
	/// reads it when speed is exactly 30.
	/// </summary>
	float playerSpeedRotate;
	float playerBrakeSpeedRotate;

	public GameObject progressBar;
	public GameObject destroyCarMsg;

	public RawImage[] bullets;

	Vector3 startingPoint;
	Vector3 carPosition;
	public Text distanceText;
	/// <summary>
	/// Kilometres shown on screen: world distance from the origin divided by 100, so 1000 units
	/// reads as 10.0 Km.
	/// </summary>
	public float distance;

	bool canTilt=false;
	bool canSwipe = false;
	bool isAuto;
	bool isManual;

	public GameObject finishLine;

	public GameObject distanceObject;
	public GameObject speedObject;

	public Image lifeImage;
	public GameObject lifeImageBackground;

	GameController gameController;

	public GameObject levelComplete;
	public Text rewardText;

	//Car body Textures
	public Texture carTextureBlue;
	public Texture carTextureBlueSideMirror;
	public Texture carTextureYellow;
	public Texture carTextureYellowSideMirror;
	public Texture carTexturePurple;
	public Texture carTexturePurpleSideMirror;
	public Texture carTextureRed;
	public Texture carTextureRedSideMirror;

	/// <summary>
	/// Static, so the reward total survives the scene reloads done by Restart and Menu within one
	/// run of the app.
	/// </summary>
	public static int rewardCounter=0;

	GameObject cameraObject;
	Touch currentTouch;

	// player's PlayerPrefs
	string colourPref;
	string mapPref;
	string controlsPref;
	string enginePref;
	string soundPref;
	int levelNoPref;
	int rewardPref;
	float speedPref;
	float handlingPref;
	float distancePref;

	void Start () {

		// Keeps the device screen on during a race, since tilt play may involve no touches for
		// long stretches.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		lifeImage.color= new Color32(105,195,0,255);
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		gameController = gameControllerObject.GetComponent <GameController> ();

		cameraObject = GameObject.FindWithTag("MainCamera");


		// getting player's pref
		colourPref = PlayerPrefs.GetString("Colour", "Red");
		Debug.Log("Colour :" + colourPref);

		mapPref = PlayerPrefs.GetString("Map", "Green");
		Debug.Log("Map :" + mapPref);

		controlsPref = PlayerPrefs.GetString("Controls", "Tilt");
		Debug.Log("Contols :" + controlsPref);

		enginePref = PlayerPrefs.GetString("Engine", "Manual");
		Debug.Log("Engine :" + enginePref);

		soundPref = PlayerPrefs.GetString("Sound", "On");
		Debug.Log("Sound :" + soundPref);

		levelNoPref = PlayerPrefs.GetInt("LevelNo", 1);
		Debug.Log("LevelNo :" + levelNoPref);

		rewardPref = PlayerPrefs.GetInt("Reward", 100);
		Debug.Log("Reward :" + rewardPref);

		speedPref = PlayerPrefs.GetFloat("Speed", 70);
		Debug.Log("Speed :" + speedPref);

		handlingPref = PlayerPrefs.GetFloat("Handling", 1);
		Debug.Log("Handling :" + handlingPref);

		distancePref = (PlayerPrefs.GetFloat("Distance", 10));
		Debug.Log("Distance :" + distancePref);

		// A colour not matched here leaves the textures already assigned to the car's materials.
		if (colourPref == "Red") {
			carBody.GetComponent<Renderer> ().material.mainTexture = carTextureRed;
			carSideMirrorLeft.GetComponent<Renderer>().material.mainTexture=carTextureRedSideMirror;
			carSideMirrorRight.GetComponent<Renderer>().material.mainTexture=carTextureRedSideMirror;
		}
		else if (colourPref == "Blue") {
			carBody.GetComponent<Renderer> ().material.mainTexture = carTextureBlue;
			carSideMirrorLeft.GetComponent<Renderer>().material.mainTexture=carTextureBlueSideMirror;
			carSideMirrorRight.GetComponent<Renderer>().material.mainTexture=carTextureBlueSideMirror;
		}
		else if (colourPref == "Purple") {
			carBody.GetComponent<Renderer> ().material.mainTexture = carTexturePurple;
			carSideMirrorLeft.GetComponent<Renderer>().material.mainTexture=carTexturePurpleSideMirror;
			carSideMirrorRight.GetComponent<Renderer>().material.mainTexture=carTexturePurpleSideMirror;
		}
		else if (colourPref == "Yellow") {
			carBody.GetComponent<Renderer> ().material.mainTexture = carTextureYellow;
			carSideMirrorLeft.GetComponent<Renderer>().material.mainTexture=carTextureYellowSideMirror;
			carSideMirrorRight.GetComponent<Renderer>().material.mainTexture=carTextureYellowSideMirror;
		}

		// Any controls value other than "Tilt" selects swipe steering.
		if (controlsPref == "Tilt") {
			canTilt = true;
			canSwipe = false;
		} else {
			canSwipe = true;
			canTilt = false;
		}

		// Both images are looked up before the buttons may be deactivated below, because
		// FindWithTag only finds active objects.
		raceImagePressed = GameObject.FindWithTag ("RaceButton").GetComponent <Image> ();
		brakeImagePressed = GameObject.FindWithTag ("BrakeButton").GetComponent <Image> ();
		if (enginePref == "Manual") {
			Debug.Log("ENGINEEEEEEE"+enginePref);
			raceButton.gameObject.SetActive (true);
			brakeButton.gameObject.SetActive (true);
		} else {
			//automatic
			raceButton.gameObject.SetActive (false);
			brakeButton.gameObject.SetActive (false);
		}
		// The finish line is placed at z = distancePref × 100, matching the /100 in Update. With
		// the default of 10, the line is at z = 1000 and the level ends when distance reaches 10.
		finishLine.transform.position = new Vector3 (0, finishLine.transform.position.y, distancePref*100);
		startingPoint = Vector3.zero;
		isDestroyable = true;

		rb = GetComponent<Rigidbody> ();

		// bolt is the Mover on the shot object that Fire clones, so any speed set on it is carried
		// into each new shot.
		bolt = shot.GetComponent<Mover> ();

		car_Player = GameObject.FindWithTag("Player");
		Debug.Log("Bolt: "+bolt);
		Debug.Log("Bolt: "+bolt.speed);

		right=false;
		left=false;

		// The car starts centred, so either swipe direction can move it out to a side lane.
		lefts = 1;
		rights = 1;

		fireNos = 0;

	}



	/// <summary>
	/// Rolls the car by 10·sin(time·speed) degrees for 0.05 s and then levels it. CarSwipe starts
	/// two of these together, and both run on the same timetable.
	/// </summary>
	IEnumerator Shake()
	{

		yield return new WaitForSeconds(0.1f);
		rb.rotation = Quaternion.Euler (0, 0, 10 * Mathf.Sin (Time.time * speed));
		yield return new WaitForSeconds(0.05f);
		rb.rotation = Quaternion.Euler (0, 0, 0);
	}


	/// <summary>
	/// Branches on the current speed. Below 30 it ramps speed 50 → 30 → 15 while the blur fades,
	/// over about 3.1 s. Above 30 only the blur fades and speed is kept. At exactly 30 it takes
	/// playerSpeedRotate.
	/// </summary>
	IEnumerator SpeedBoost()
	{
		if (speed < 30f) {
			isDestroyable = false;
			yield return new WaitForSeconds (0.1f);
			cameraObject.GetComponent<MotionBlur> ().blurAmount = 0.54f;
			// When started from JumpPower, this branch outlasts JumpPower's 3 s wait. At 3 s
			// JumpPower clears the blur and restores vulnerability, and at 3.1 s this sets blur
			// 0.18 and speed 15.
			speed = 50f;
			yield return new WaitForSeconds (2);
			cameraObject.GetComponent<MotionBlur> ().blurAmount = 0.36f;
			speed = 30f;
			yield return new WaitForSeconds (1);
			cameraObject.GetComponent<MotionBlur> ().blurAmount = 0.18f;
			speed = 15f;
		} else if (speed > 30f) {
			cameraObject.GetComponent<MotionBlur> ().blurAmount = 0.54f;
			yield return new WaitForSeconds (1);
			cameraObject.GetComponent<MotionBlur> ().blurAmount = 0.36f;
			yield return new WaitForSeconds (1);
			cameraObject.GetComponent<MotionBlur> ().blurAmount = 0.18f;
			yield return new WaitForSeconds (1);

		} else {
			isDestroyable = false;
			speed=playerSpeedRotate;
			Debug.Log("Speed="+speed);
		}
	}


	/// <summary>
	/// Slows the car to 2 for 0.5 s, then to 5 for 0.5 s, then returns to playerSpeed. Update's
	/// floor of 5 lifts the 2 to 5 on the next frame and pitches the car nose-down by 4°.
	/// </summary>
	IEnumerator SpeedKill()
	{

		speed = 2f;
		StartCoroutine(PlayerEffect());
		yield return new WaitForSeconds (.5f);
		speed = 5f;
		yield return new WaitForSeconds (0.5f);
		speed = playerSpeed;
	}

	/// <summary>
	/// Blinks the body by switching its material alpha between 0 and 1 every 0.1 s, three times,
	/// ending at full alpha.
	/// </summary>
	IEnumerator PlayerEffect()
	{
		Color c = carBody.GetComponent<Renderer> ().material.color;
		c.a = 0;
		carBody.GetComponent<Renderer> ().material.color = c;
		yield return new WaitForSeconds (0.1f);
		Color d = carBody.GetComponent<Renderer> ().material.color;
		d.a = 1;
		carBody.GetComponent<Renderer> ().material.color = d;
		yield return new WaitForSeconds (0.1f);
		carBody.GetComponent<Renderer> ().material.color = c;
		yield return new WaitForSeconds (0.1f);
		carBody.GetComponent<Renderer> ().material.color = d;
		yield return new WaitForSeconds (0.1f);
		carBody.GetComponent<Renderer> ().material.color = c;
		yield return new WaitForSeconds (0.1f);
		carBody.GetComponent<Renderer> ().material.color = d;

	}

	/// <summary>
	/// Shows a progress bar and message for 3 s while SpeedBoost runs; at the end it removes them,
	/// makes the car vulnerable again and clears the blur.
	/// </summary>
	IEnumerator JumpPower()
	{
		GameObject progressBarObject = Instantiate (progressBar);

		Debug.Log ("ProgressBarObject ");
		destroyCarMsg.gameObject.SetActive (true);
		float duration;
		duration = Time.deltaTime;
		Debug.Log("Time Duration: "+duration);
		StartCoroutine(SpeedBoost());
		yield return new WaitForSeconds (3f);
		Debug.Log("Time Duration Completed: "+Time.deltaTime);
		Destroy (progressBarObject);
		destroyCarMsg.gameObject.SetActive (false);
		isDestroyable = true;
		cameraObject.GetComponent<MotionBlur> ().blurAmount = 0;

		Debug.Log ("Jump Power");
	}

	/// <summary>
	/// Over about 0.17 s this spins the enemy, lifts it to y = 2 then y = 3, pushes it 10 and then
	/// 45 units ahead in z, and then destroys it.
	/// </summary>
	IEnumerator EnemyDestruction(GameObject enemyObject)
	{
		Debug.Log("ENEMY_Destruction"+enemyObject);
		enemyObject.transform.Rotate (new Vector3 (200, 0, 100));
		yield return new WaitForSeconds(0.02f);
		enemyObject.transform.Rotate (new Vector3 (200, 0, 200));
		enemyObject.transform.position = new Vector3(enemyObject.transform.position.x,2, enemyObject.transform.position.z+10);
		yield return new WaitForSeconds(0.1f);
		Debug.Log("ENEMY_Destruction_2nd"+enemyObject);
		enemyObject.transform.Rotate (new Vector3 (400, 0, 300));
		yield return new WaitForSeconds(0.05f);
		enemyObject.transform.Rotate (new Vector3 (400, 0, 400));
		enemyObject.transform.position = new Vector3(enemyObject.transform.position.x,3, enemyObject.transform.position.z+45);
		Destroy (enemyObject);
	}



	/// <summary>
	/// Pitches the car up by 1, 2, 3 and 4 degrees (10 in total) over 0.06 s, nudging it slightly
	/// up and forward at each step.
	/// </summary>
	IEnumerator CarRotation()
	{
		rb.transform.Rotate (-1, 0, 0);
		rb.transform.position = new Vector3 (rb.transform.position.x, rb.transform.position.y+0.01f, rb.transform.position.z+0.01f);
		yield return new WaitForSeconds (0.02f);
		rb.transform.Rotate (-2, 0, 0);
		rb.transform.position = new Vector3 (rb.transform.position.x, rb.transform.position.y+0.02f, rb.transform.position.z+0.02f);
		yield return new WaitForSeconds (0.02f);
		rb.transform.Rotate (-3, 0, 0);
		rb.transform.position = new Vector3 (rb.transform.position.x, rb.transform.position.y+0.03f, rb.transform.position.z+0.03f);
		yield return new WaitForSeconds (0.02f);
		rb.transform.Rotate (-4, 0, 0);
		rb.transform.position = new Vector3 (rb.transform.position.x, rb.transform.position.y+0.04f, rb.transform.position.z+0.04f);
	}

	/// <summary>
	/// A single 0.1 s blink of the body's alpha, the same pattern as one step of PlayerEffect.
	/// </summary>
	IEnumerator TrafficSignal()
	{
		Color c = carBody.GetComponent<Renderer> ().material.color;
		c.a = 0;
		carBody.GetComponent<Renderer> ().material.color = c;
		yield return new WaitForSeconds (0.1f);
		Color d = carBody.GetComponent<Renderer> ().material.color;
		d.a = 1;
		carBody.GetComponent<Renderer> ().material.color = d;

	}

	void Update()
	{
		// The wheel is looked up by tag every frame, so an active object tagged CarWheel must
		// exist or this line throws.
		carWheel = GameObject.FindWithTag ("CarWheel");
		carWheel.transform.Rotate (100, 1, 0);

		// Velocity is written before the isDead check, so a dead car still has its velocity set
		// each frame while this object stays active.
		movement = Vector3.zero;
		movement.y = verticalVelocity;
		movement.z = speed;
		rb.velocity = movement;
		if (isDead)
		{
			return;
		}
		carPosition = rb.transform.position;
		//adding up the distance
		distance = Vector3.Distance (carPosition, startingPoint)/100 ;

		distanceText.text = string.Empty + distance.ToString("F1") + " Km";

		//Level Completed
		if (distance >= distancePref)
		{
			Debug.Log ("Level Completed");
			// LevelComplete deactivates this object, which stops Update, so this branch runs only
			// once.
			LevelComplete ();
			rb.velocity = Vector3.zero;
			return;
		}
		speedText.text = string.Empty + speed + " Km/h";

		//Car Speed
		if (speed > speedPref) {
			cameraObject.GetComponent<MotionBlur> ().blurAmount = 0.54f;
			playerSpeedRotate = speedPref;
			speed=playerSpeedRotate;
			playerSpeed=playerSpeedRotate;
			rb.transform.Rotate (-8, 0, 0);
			rb.transform.position = new Vector3 (rb.transform.position.x, 0, rb.transform.position.z+0.01f);
			isClickedForSpeed = false;

		}
		// While accelerate is held, each frame adds 4 to speed and pitches the nose up by 1°,
		// keeping y at 0.
		if (isClickedForSpeed)
		{
			rb.transform.Rotate (-1, 0, 0);
			rb.transform.position = new Vector3 (rb.transform.position.x, 0, rb.transform.position.z+0.01f);
			playerSpeedRotate=speed;
			playerSpeedRotate+=4f;
			speed=playerSpeedRotate;
			playerSpeed=playerSpeedRotate;
		}
		// Ends the press once the pitch reaches −9°. Unity's Quaternion equality allows a small
		// tolerance.
		if(rb.rotation == Quaternion.Euler(new Vector3(-9,0,0)))
		{
			isClickedForSpeed = false;
			Debug.Log ("Speed_Rotation");
		}


		// Speed never stays below 5: the car is set to 5, tipped nose-down by 4° and the brake
		// press ends.
		if (speed < 5f) {
			cameraObject.GetComponent<MotionBlur> ().blurAmount = 0f;
			playerSpeedRotate=5f;
			speed=playerSpeedRotate;
			Debug.Log ("Brake_Limit");
			rb.transform.Rotate (4, 0, 0);
			rb.transform.position = new Vector3 (rb.transform.position.x, -0.02f, rb.transform.position.z-0.02f);
			isClickedForBrake = false;

		}
		// While brake is held, each frame subtracts 4 from speed and pitches the nose down by 1°,
		// until the 5° check below or the floor of 5 stops it.
		if (isClickedForBrake)
		{
			rb.transform.Rotate (1, 0, 0);
			rb.transform.position = new Vector3 (rb.transform.position.x, -0.02f, rb.transform.position.z-0.02f);
			playerSpeedRotate=speed;
			playerSpeedRotate-=4f;
			speed=playerSpeedRotate;
			playerSpeed=playerSpeedRotate;

		}
		if(rb.rotation == Quaternion.Euler(new Vector3(5,0,0)))
		{
			isClickedForBrake = false;
			Debug.Log ("Brake_Rotation");
		}
		if (canTilt) {
			Tilt ();
		}
		if (canSwipe) {
			CarSwipe ();
		}



	}

	/// <summary>
	/// Reads one drag from the mouse or from touch, taking the second finger when two are down. A
	/// drag longer than 125 pixels counts as a swipe. Reset then clears the drag, so one press
	/// yields at most one lane change.
	/// </summary>
	void CarSwipe()
	{
		if (Input.GetMouseButtonDown (0))
		{
			tap = true;
			isDragging=true;
			startTouch = Input.mousePosition;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			isDragging=false;
			Reset ();
		}

		if (Input.touches.Length > 0)
		{
			if(Input.touchCount>1)
			{
				currentTouch = Input.GetTouch(1);
			}
			else {
				currentTouch = Input.GetTouch(0);
			}
			if (currentTouch.phase == TouchPhase.Began)
			{
				isDragging = true;
				tap = true;
				startTouch = currentTouch.position;
			}
			else if (currentTouch.phase == TouchPhase.Ended || currentTouch.phase == TouchPhase.Canceled)
			{
				isDragging = false;
				Reset ();
			}
		}



		swipeDelta = Vector2.zero;

		if (isDragging)
		{
			if (Input.touches.Length > 0)
			{
				swipeDelta = currentTouch.position - startTouch;
			}
			else if (Input.GetMouseButton(0))
				swipeDelta = (Vector2)Input.mousePosition - startTouch;
		}

		// 125 is the squared-free pixel length of the drag vector; shorter drags are ignored and
		// keep accumulating until release.
		if (swipeDelta.magnitude > 125)
		{

			float x = swipeDelta.x;
			float y = swipeDelta.y;

			// Vertical swipes only set flags, which the properties expose and nothing here acts
			// on.
			if (Mathf.Abs (x) > Mathf.Abs (y)) //on x axis
			{

				if (x < 0) { //left

					swipeLeft = true;

					// From the centre, a left swipe jumps to x = −23.5 (MoveTowards with step 100
					// reaches the target at once), clamped to the boundary. From a side lane,
					// either swipe returns the car to x = 0.
					if (lefts == 1) {
						rb.rotation = Quaternion.Euler (0, 0, rb.velocity.x * -tilt);
						rb.position = Vector3.MoveTowards (transform.position, new Vector3 (-23.5f, 0, transform.position.z), 100);
						rb.position = new Vector3 (Mathf.Clamp (rb.position.x, boundary.xMin, boundary.xMax), 0, rb.position.z);
						lefts = 0;
						rights = 0;
						Debug.Log ("Left");
						StartCoroutine (Shake ());
						StartCoroutine (Shake ());

					} else {
						rb.rotation = Quaternion.Euler (0, 0, rb.velocity.x * -tilt);
						rb.position = Vector3.MoveTowards (transform.position, new Vector3 (0, 0, transform.position.z), 100);
						rb.position = new Vector3 (Mathf.Clamp (rb.position.x, boundary.xMin, boundary.xMax), 0, rb.position.z);
						lefts = 1;
						rights = 1;
						Debug.Log ("Left");
						StartCoroutine (Shake ());
						StartCoroutine (Shake ());

					}
				} else { // right

					swipeRight = true;

					// This mirrors the left case. From the centre the car goes to x = 23.5 within
					// the boundary; from either side lane it returns to x = 0 and both counters
					// are set back to 1.
					if (rights == 1) {
						rb.rotation = Quaternion.Euler (0, 0, rb.velocity.x * -tilt);
						rb.position = Vector3.MoveTowards (transform.position, new Vector3 (23.5f, 0, transform.position.z), 100);
						rb.position = new Vector3 (Mathf.Clamp (rb.position.x, boundary.xMin, boundary.xMax), 0, rb.position.z);
						rights = 0;
						lefts = 0;
						Debug.Log ("Left");
						StartCoroutine (Shake ());
						StartCoroutine (Shake ());

					} else {
						rb.rotation = Quaternion.Euler (0, 0, rb.velocity.x * -tilt);
						rb.position = Vector3.MoveTowards (transform.position, new Vector3 (0, 0, transform.position.z), 100);
						rb.position = new Vector3 (Mathf.Clamp (rb.position.x, boundary.xMin, boundary.xMax), 0, rb.position.z);
						rights = 1;
						lefts = 1;
						Debug.Log ("Left");
						StartCoroutine (Shake ());
						StartCoroutine (Shake ());
					}

				}
			}
			else
			{
				if (y < 0) { //down
					swipeDown = true;
				}
				else { // up
					swipeUp = true;
				}
			}
			Reset ();
		}




	}
	/// <summary>
	/// The position is clamped before the move, so one frame's translation can leave the car past
	/// the boundary until the next call. Each frame it moves acceleration.x × handling units
	/// sideways: a 0.5 tilt with handling 1 moves 0.5 units.
	/// </summary>
	void Tilt()
	{

		if (transform.position.x > boundary.xMax) {
			transform.position = new Vector3 (boundary.xMax, 0, transform.position.z);

		} else if (transform.position.x < boundary.xMin) {
			transform.position = new Vector3 (boundary.xMin, 0, transform.position.z);

		}
		transform.Translate (Input.acceleration.x*handlingPref,0,0);


	}
	/// <summary>
	/// Clears the drag start point and delta so the next swipe measures from a fresh touch.
	/// </summary>
	private void Reset()
	{
		startTouch = swipeDelta = Vector2.zero;
		isDragging = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "FirePower") {
			Destroy (other.gameObject);
			canFire = true;
			// Fire hides icons from index 4 down to 0, so bullets must hold at least five entries.
			for(int i = 0; i < bullets.Length; i++)
			{
				bullets [i].gameObject.SetActive (true);
			}
			fireNos = 5;
			Debug.Log("CAN FIRE"+canFire);
		}
		if (other.tag == "JumpPower") {
			Destroy (other.gameObject);
			Debug.Log ("JUMP POWER");
			isDestroyable = false;
			StartCoroutine(JumpPower());

		}
		// Hits while vulnerable count up: the first sets life to 0.6, the second to 0.3 and turns
		// it red, and the third spawns an explosion at the enemy's x and z and calls Death.
		if (other.tag == "Enemy")
		{
			if(isDestroyable)
			{
			collision++;
			Debug.Log("CAr HIT");
				if(collision==1)
				{
				lifeImage.fillAmount =0.6f;
				Destroy(other.gameObject);
				StartCoroutine (SpeedKill ());
				}
				else if(collision ==2)
				{
					lifeImage.fillAmount =0.3f;
					lifeImage.color= new Color32(255,45,2,255);
					Destroy(other.gameObject);
					StartCoroutine (SpeedKill ());
				}
				else if(collision==3)
				{
					// The source object is activated before it is cloned, so the spawned copy
					// starts active.
					explosionParticle.SetActive (true);
					Instantiate (explosionParticle, new Vector3 (other.transform.position.x, 0, other.transform.position.z), other.transform.rotation);
					collision = 0;
					Destroy(other.gameObject);
					Death ();
				}
			}
			else
			{
				// Each hit hands its own enemy to the coroutine, so a second hit within the 0.17 s
				// animation throws and destroys both.
				enemyObject = other.gameObject;
				Debug.Log("enemyObject"+enemyObject);
				StartCoroutine (EnemyDestruction (enemyObject));
			}
		}
	}

	/// <summary>
	/// Fires at most once per fireRate seconds. Each shot decrements fireNos and hides the matching
	/// icon, so five shots after a pickup hide icons 4 to 0 and then turn canFire off.
	/// </summary>
	public void Fire()
	{
		if (Time.time > nextFire)
		{
			Debug.Log ("FireTime");
			Debug.Log("CAN_Fire"+canFire);
			Debug.Log("FIRE_NO"+fireNos);
			if (canFire) {
				// The shot is set to travel 40 faster than the car so it moves ahead of it.
				bolt.speed = speed+40;
				nextFire = Time.time + fireRate;
				Instantiate (shot, shotSpawn.position, shotSpawn.rotation);
				fireNos--;
				bullets [fireNos].gameObject.SetActive (false);
				Debug.Log ("Bolt Speed" + bolt.speed);
			} else {
				Debug.Log("Debug_Fire");
			}
		}
		if(fireNos == 0)
		{
			canFire = false;
		}
	}

	/// <summary>
	/// Called on press of the race button. It disables the button to show the pressed sprite, and
	/// Update adds speed every frame until the release or a stop condition.
	/// </summary>
	public void CarSpeed()
	{
		raceButton.interactable = false;
		raceImagePressed.sprite = raceSpritePressed;
		isClickedForSpeed = true;
		Debug.Log ("OnPointerDown");
	}


	/// <summary>
	/// Called on release. It restores whichever button is disabled, checking race first, and levels
	/// the car. This resets the pitch that the −9° and 5° checks in Update measure.
	/// </summary>
	public void CarNormalPosition()
	{
		if (!raceButton.interactable)
		{
			raceButton.interactable = true;
			raceImagePressed.sprite = raceSprite;
		}
		else if (!brakeButton.interactable)
		{
			brakeButton.interactable = true;
			brakeImagePressed.sprite = brakeSprite;
		}
		isClickedForSpeed = false;
		rb.transform.Rotate (0, 0, 0);
		rb.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
		Debug.Log ("OnPointerUp");

	}
	/// <summary>
	/// Brake counterpart of CarSpeed; Update subtracts speed while isClickedForBrake is set.
	/// </summary>
	public void CarBreak()
	{
		brakeImagePressed.sprite = brakeSpritePressed;
		brakeButton.interactable = false;
		isClickedForBrake = true;
	}









	/// <summary>
	/// Deactivating rb.gameObject, which is this object, stops Update and any running coroutines.
	/// The HUD is hidden and the Score component is told of the death.
	/// </summary>
	private void Death()
	{
		isDead = true;
		cameraObject.GetComponent<MotionBlur> ().blurAmount = 0.8f;
		gameController.canPower = false;
		fireButton.gameObject.SetActive (false);
		rb.gameObject.SetActive (false);
		speedText.text = string.Empty;
		raceButton.gameObject.SetActive (false);
		brakeButton.gameObject.SetActive (false);
		brakeImagePressed.gameObject.SetActive (false);
		lifeImage.gameObject.SetActive (false);
		distanceText.text = string.Empty;
		lifeImageBackground.gameObject.SetActive (false);
		distanceObject.gameObject.SetActive (false);
		speedObject.gameObject.SetActive (false);
		GetComponent<Score> ().OnDeath ();

	}

	/// <summary>
	/// Sets the speed that SpeedKill returns to after a hit: 5 plus the modifier.
	/// </summary>
	public void SetSpeed(float modifier)
	{
		playerSpeed = 5f + modifier;
	}

	/// <summary>
	/// Hides the HUD and freezes the car like Death, shows the reward, and saves progress.
	/// </summary>
	public void LevelComplete()
	{

		cameraObject.GetComponent<MotionBlur> ().blurAmount = 0.8f;
		levelComplete.gameObject.SetActive (true);
		rewardText.text = string.Empty + rewardPref + " $";
		GetComponent<Score> ().scoreText.text = string.Empty;

		fireButton.gameObject.SetActive (false);
		rb.gameObject.SetActive (false);
		speedText.text = string.Empty;
		raceButton.gameObject.SetActive (false);
		brakeButton.gameObject.SetActive (false);
		brakeImagePressed.gameObject.SetActive (false);
		lifeImage.gameObject.SetActive (false);
		distanceText.text = string.Empty;
		lifeImageBackground.gameObject.SetActive (false);
		distanceObject.gameObject.SetActive (false);
		speedObject.gameObject.SetActive (false);
		gameController.canPower = false;

		// At level 10 the level number is not advanced, and the reward added is the stored
		// "Reward" value read again; GetInt returns 0 if that key was never saved.
		if (levelNoPref == 10) {
			levelNoPref = 10;

			rewardCounter = rewardCounter + PlayerPrefs.GetInt("Reward");
			PlayerPrefs.SetInt ("RewardCounter", rewardCounter);
			Debug.Log("Reward Counter : "+rewardCounter);
			
			
		} 
		else {
			// The level number is incremented and saved in one step. For example, level 3 saves 4,
			// and with a reward of 100 a counter of 0 becomes 100.
			PlayerPrefs.SetInt ("LevelNo", levelNoPref += 1);
			Debug.Log("LevelNo::::"+ PlayerPrefs.GetInt("LevelNo"));
			
			
			rewardCounter = rewardCounter+rewardPref;
			Debug.Log("player pref reward"+rewardPref);
			Debug.Log("first Reward Counter : "+rewardCounter);
			PlayerPrefs.SetInt ("RewardCounter", rewardCounter);
			Debug.Log("second Reward Counter : "+PlayerPrefs.GetInt("RewardCounter"));

			
		}
	}
	/// <summary>
	/// Re-enables powers on the game controller, shows the ad interstitial if an Admob object
	/// exists, and reloads the current scene, which runs Start again with any newly saved
	/// preferences.
	/// </summary>
	public void Restart()
	{
		gameController.canPower = true;
		GameObject admob = GameObject.Find("Admob");
		if (admob !=null){
			admob.GetComponent<AdmobAds>().ShwInterstitial();
		}
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
	/// <summary>
	/// Same ad step as Restart, then leaves the race by loading the Menu scene.
	/// </summary>
	public void Menu()
	{
		GameObject admob = GameObject.Find("Admob");
		if (admob !=null){
			admob.GetComponent<AdmobAds>().ShwInterstitial();
		}
		SceneManager.UnloadScene("Main");
		SceneManager.LoadScene("Menu");
	}
}
