/*
 * Plays the race scene through PlayerMotor's and GameController's public handlers, simulated input
 * and frames. The tests then check the car, the spawned waves and pickups, crashes, the death menu
 * and the level reward. Race writes the prefs the menu would save, loads Main, and looks up motor
 * and controller after that first frame, so each reload replaces them. Put places prefabs relative
 * to the car's current z, and Crash drops an enemy car into its lane. The static
 * PlayerMotor.rewardCounter survives scene loads and the prefs clearing, so tests that read
 * rewards set it first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class RaceTests : Game {

	PlayerMotor motor;
	GameController controller;

	/// <summary>
	/// Starts "Main" with PlayerPrefs as the menu saves them, for level 1 unless given.
	/// </summary>
	void Race (string controls = "Tilt", string engine = "Manual", string sound = "On", string colour = "Red", int level = 1, float distance = 10) {
		PlayerPrefs.SetString ("Colour", colour);
		PlayerPrefs.SetString ("Controls", controls);
		PlayerPrefs.SetString ("Engine", engine);
		PlayerPrefs.SetString ("Sound", sound);
		PlayerPrefs.SetInt ("LevelNo", level);
		PlayerPrefs.SetFloat ("Distance", distance);
		// The reward is 100 per level, so level 10 saves 1000.
		PlayerPrefs.SetInt ("Reward", 100 * level);
		Load ("Main");
		motor = Get<PlayerMotor> ();
		controller = Get<GameController> ();
	}

	GameObject Put (GameObject prefab, float x, float ahead) {
		// Spawns the prefab at the given x, level with the road, the given distance ahead of the
		// car.
		return UnityEngine.Object.Instantiate (prefab, new Vector3 (x, 0, motor.transform.position.z + ahead), Quaternion.identity);
	}

	GameObject Crash () {
		// An enemy 12 ahead in the car's lane, and 0.3 s brings the two together.
		GameObject enemy = Put (controller.cars [0], motor.transform.position.x, 12);
		Program.Run (0.3f);
		return enemy;
	}

	[Fact]
	public void RaceStartAppliesTheSavedChoices () {
		Race (colour: "Blue", distance: 15);
		Assert.Same (motor.carTextureBlue, motor.carBody.GetComponent<Renderer> ().material.mainTexture);
		Assert.Same (motor.carTextureBlueSideMirror, motor.carSideMirrorLeft.GetComponent<Renderer> ().material.mainTexture);
		Assert.Same (motor.carTextureBlueSideMirror, motor.carSideMirrorRight.GetComponent<Renderer> ().material.mainTexture);
		Assert.True (motor.raceButton.gameObject.activeSelf && motor.brakeButton.gameObject.activeSelf);
		// Distance 15 places the finish line at z 1500.
		Assert.Equal (1500, motor.finishLine.transform.position.z);
		Assert.True (controller.backgroundAudio.isPlaying);
		// Race reloads the scene: Auto hides both pedals, and Sound Off keeps the background music
		// silent.
		Race (engine: "Auto", sound: "Off");
		Assert.False (motor.raceButton.gameObject.activeSelf || motor.brakeButton.gameObject.activeSelf);
		Assert.False (controller.backgroundAudio.isPlaying);
	}

	[Fact]
	public void TheCarDrivesAndTheTextsCameraBoundariesAndRoadFollow () {
		Race ();
		Transform camera = GameObject.FindWithTag ("MainCamera").transform;
		Transform road = Get<BGScrolller> ().transform;
		float cameraOffset = camera.position.z - motor.transform.position.z;
		Quaternion wheel = GameObject.FindWithTag ("CarWheel").transform.rotation;
		Program.Run (1);
		float z = motor.transform.position.z;
		// One second after the start the car is at z 8.16, shown as 0.1 Km, with 8 Km/h on the
		// speed text.
		Assert.Equal (8.16f, z, 2);
		Assert.Equal ("0.1 Km", motor.distanceText.text);
		Assert.Equal ("8 Km/h", motor.speedText.text);
		Assert.True (GameObject.FindWithTag ("CarWheel").transform.rotation != wheel);
		Assert.Equal (cameraOffset, camera.position.z - z, 1);
		// The boundaries follow the car, 5 ahead and 7 behind, to the nearest unit.
		Assert.Equal (z + 5, Get<BoundaryTransformer> ().transform.position.z, 0);
		Assert.Equal (z - 7, Get<BehindBoundaryTransformer> ().transform.position.z, 0);
		Assert.NotEqual (0, road.position.z);
	}

	[Fact]
	public void PedalsSpeedUpAndSlowDownFourAFrameWithinTheirLimits () {
		Race ();
		// No waves, so that nothing crashes into the car.
		controller.canPower = false;
		// Each frame with the race pedal down adds 4, so speed goes from 8 to 12 after one frame.
		motor.CarSpeed ();
		Assert.False (motor.raceButton.interactable);
		Assert.Same (motor.raceSpritePressed, motor.raceButton.GetComponent<Image> ().sprite);
		Program.Run (0.02f);
		Assert.Equal (12, motor.speed);
		// Four presses of 20 frames each would pass 70, which is the top speed.
		for (int i = 0; i < 4; i++) {
			motor.CarNormalPosition ();
			motor.CarSpeed ();
			Program.Run (0.4f);
		}
		Assert.Equal (70, motor.speed);
		// Releasing the pedal restores its button and sprite and levels the car.
		motor.CarNormalPosition ();
		Assert.True (motor.raceButton.interactable);
		Assert.Same (motor.raceSprite, motor.raceButton.GetComponent<Image> ().sprite);
		Assert.True (motor.transform.rotation == Quaternion.identity);
		// Braking takes 4 a frame, 70 to 66, and five more presses stop at the floor of 5.
		motor.CarBreak ();
		Assert.Same (motor.brakeSpritePressed, motor.brakeButton.GetComponent<Image> ().sprite);
		Program.Run (0.02f);
		Assert.Equal (66, motor.speed);
		for (int i = 0; i < 5; i++) {
			motor.CarNormalPosition ();
			motor.CarBreak ();
			Program.Run (0.4f);
		}
		Assert.Equal (5, motor.speed);
		motor.CarNormalPosition ();
		Assert.True (motor.brakeButton.interactable);
	}

	[Fact]
	public void TiltAndSwipeSteerWithinTheBoundary () {
		PlayerPrefs.SetFloat ("Handling", 0.5f);
		Race ();
		// With handling 0.5, a tilt of 2 moves the car 10 sideways in 0.2 s. Another second holds
		// it at the boundary near 23.5.
		Input.acceleration = new Vector3 (2, 0, 0);
		Program.Run (0.2f);
		Assert.Equal (10, motor.transform.position.x, 3);
		Program.Run (1);
		Assert.InRange (motor.transform.position.x, 23.5f, 24.5f);
		Race (controls: "Swipe");
		// A swipe of 100 is too short to change lane.
		Program.Swipe (100, 0);
		Assert.Equal (0, motor.transform.position.x);
		// Each swipe of 200 moves one lane among -23.5, 0 and 23.5, in the swipe's direction.
		foreach ((float dx, float x) in new[] { (200f, 23.5f), (-200f, 0f), (200f, 23.5f), (-200f, 0f), (-200f, -23.5f), (200f, 0f), (-200f, -23.5f) }) {
			Program.Swipe (dx, 10);
			Assert.Equal (x, motor.transform.position.x);
		}
	}

	[Fact]
	public void WavesSpawnAheadUntilCanPowerIsCleared () {
		Race ();
		// These rotations check that spawning leaves the prefabs unchanged while the copies spin.
		foreach (GameObject prefab in controller.powers)
			prefab.transform.rotation = Quaternion.Euler (30, 45, 0);
		// By 1.04 s a wave is out, with the enemy and the power each 49 to 50 ahead of the car.
		Program.Run (1.04f);
		Assert.All (controller.powers, prefab => Assert.True (prefab.transform.rotation == Quaternion.Euler (30, 45, 0)));
		GameObject enemy = GameObject.FindWithTag ("Enemy");
		GameObject power = Engine.scene.First (g => g.GetComponent<GameObjectRotate> () != null);
		Assert.InRange (enemy.transform.position.z - motor.transform.position.z, 49, 50);
		Assert.InRange (power.transform.position.z - motor.transform.position.z, 49, 50);
		Quaternion spin = power.transform.rotation;
		Program.Run (0.1f);
		Assert.True (power.transform.rotation != spin);
		// Clearing canPower stops the music within a frame. No clones are added after that, so the
		// count can only stay or fall.
		controller.canPower = false;
		Program.Run (0.02f);
		Assert.False (controller.backgroundAudio.isPlaying);
		int spawned = Engine.scene.Count (g => g.name.EndsWith ("(Clone)"));
		Program.Run (6);
		Assert.True (Engine.scene.Count (g => g.name.EndsWith ("(Clone)")) <= spawned);
	}

	[Fact]
	public void AFirePowerPickupGivesFiveShotsAndABoltDestroysAnEnemy () {
		Race ();
		// powers[0], placed 3 ahead, is collected within 0.1 s and destroyed, and all five bullet
		// icons fill.
		GameObject pickup = Put (controller.powers [0], 0, 3);
		Program.Run (0.1f);
		Assert.False (pickup);
		Assert.All (motor.bullets, b => Assert.True (b.gameObject.activeSelf));
		GameObject enemy = Put (controller.cars [0], 0, 40);
		Program.Run (0.3f);
		// A shot hides the last icon, index 4, first.
		motor.Fire ();
		Assert.False (motor.bullets [4].gameObject.activeSelf);
		Assert.True (motor.bullets [3].gameObject.activeSelf);
		GameObject bolt = Named ("Bolt(Clone)");
		// The bolt moves 40 faster than the car.
		Assert.Equal (motor.speed + 40, bolt.GetComponent<Mover> ().speed);
		Program.Run (1);
		Assert.False (enemy);
		Assert.False (bolt);
		Assert.NotNull (Named ("Explosion(Clone)"));
		Assert.Equal (1, motor.lifeImage.fillAmount);
	}

	[Fact]
	public void AJumpPowerPickupMakesTheCarUnbreakableForThreeSeconds () {
		Race ();
		// powers[1] starts a CiclularProgress bar, shows the unbreakable message and sets speed 50
		// and motion blur 0.54.
		Put (controller.powers [1], 0, 3);
		Program.Run (0.2f);
		GameObject progress = Named ("ProgressBar(Clone)");
		Assert.NotNull (progress.GetComponent<CiclularProgress> ());
		Assert.True (motor.destroyCarMsg.activeSelf);
		Assert.Equal (50, motor.speed);
		Assert.Equal (0.54f, GameObject.FindWithTag ("MainCamera").GetComponent<MotionBlur> ().blurAmount);
		// While the car is unbreakable, an enemy in its way is destroyed and no life is lost.
		GameObject enemy = Put (controller.cars [0], 0, 20);
		Program.Run (1);
		Assert.False (enemy);
		Assert.Equal (1, motor.lifeImage.fillAmount);
		// About 3 s after the pickup, the bar and message are gone, and a crash costs life again.
		Program.Run (2);
		Assert.False (progress);
		Assert.False (motor.destroyCarMsg.activeSelf);
		Crash ();
		Assert.Equal (0.6f, motor.lifeImage.fillAmount);
	}

	[Fact]
	public void ThreeCrashesShrinkTheLifeBarThenEndTheRaceInTheDeathMenu () {
		Race (engine: "Auto");
		// From 15, a crash drops speed below 8, and in Auto it is back to 20 a second later.
		motor.SetSpeed (15);
		Crash ();
		Assert.Equal (0.6f, motor.lifeImage.fillAmount);
		Assert.True (motor.speed < 8);
		Program.Run (1);
		Assert.Equal (20, motor.speed);
		Crash ();
		// Life goes from 1 to 0.6 to 0.3, and at 0.3 the bar takes the colour checked below.
		Assert.Equal (0.3f, motor.lifeImage.fillAmount);
		Assert.Equal ((Color)new Color32 (255, 45, 2, 255), motor.lifeImage.color);
		Program.Run (1);
		// The third crash disables the car, stops the waves and opens the death menu, with the
		// distance to one decimal.
		Crash ();
		DeathMenu death = Get<DeathMenu> ();
		Assert.True (death.gameObject.activeSelf);
		Assert.False (motor.gameObject.activeSelf);
		Assert.False (controller.canPower);
		Assert.NotNull (Named ("Explosion(Clone)"));
		Assert.Equal ("2", death.scoreText.text);
		Assert.Equal (motor.distance.ToString ("F1") + " Km", death.distanceText.text);
	}

	[Fact]
	public void TheDeathMenuRestartsTheRaceOrGoesBackToTheMenu () {
		Race ();
		for (int i = 0; i < 3; i++)
			Crash ();
		// Restart reloads Main, and one frame later a new car starts with full life.
		Get<DeathMenu> ().Restart ();
		Assert.Equal ("Main", SceneManager.GetActiveScene ().name);
		Program.Run (0.02f);
		Assert.True (GameObject.FindWithTag ("Player"));
		Assert.Equal (1, Get<PlayerMotor> ().lifeImage.fillAmount);
		Get<DeathMenu> ().Menu ();
		Assert.Equal ("Menu", SceneManager.GetActiveScene ().name);
		Assert.Null (GameObject.FindWithTag ("Player"));
	}

	[Fact]
	public void ReachingTheLevelsDistanceRewardsAndUnlocksTheNextLevel () {
		// The counter is static, so it is set here, and the level's 100 $ reward takes it from 250
		// to 350.
		PlayerMotor.rewardCounter = 250;
		Race (controls: "Swipe", engine: "Auto");
		Program.Swipe (200, 0);
		// 130 s covers distance 10 with Auto driving.
		Program.Run (130);
		Assert.True (motor.levelComplete.activeSelf);
		Assert.Equal ("100 $", motor.rewardText.text);
		Assert.Equal (350, PlayerPrefs.GetInt ("RewardCounter"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelNo"));
		StringWriter log = new StringWriter ();
		TextWriter console = Console.Out;
		// Console output is captured: Restart and Menu each write "interstitial" once, counted as
		// the split's pieces minus one.
		Console.SetOut (log);
		motor.Restart ();
		Get<PlayerMotor> ().Menu ();
		Console.SetOut (console);
		Assert.Equal (2, log.ToString ().Split ("interstitial").Length - 1);
		Assert.Equal ("Menu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void TheLastLevelAddsTheSavedRewardAndStaysAtTen () {
		PlayerMotor.rewardCounter = 0;
		// Level 10 keeps LevelNo at 10. With the counter at 0, the saved balance becomes that
		// level's Reward of 1000.
		Race (controls: "Swipe", engine: "Auto", level: 10, distance: 1);
		Program.Swipe (-200, 0);
		Program.Run (15);
		Assert.True (motor.levelComplete.activeSelf);
		Assert.Equal (10, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("RewardCounter"));
	}

	[Fact]
	public void WhatLeavesTheBoxAheadOrEntersTheBoxBehindIsDestroyed () {
		Race ();
		// Tilting right for 0.5 s moves the car off x -23.5, so the far-left power is passed
		// rather than collected.
		Input.acceleration = new Vector3 (1, 0, 0);
		Program.Run (0.5f);
		GameObject passed = Put (controller.powers [0], -23.5f, 20);
		// This power is collected so that the car can fire.
		Put (controller.powers [0], motor.transform.position.x, 3);
		Program.Run (0.1f);
		motor.Fire ();
		GameObject bolt = Named ("Bolt(Clone)");
		// The bolt is still there after 1 s and gone within 2, once it leaves the box ahead.
		Program.Run (1);
		Assert.True (bolt);
		Program.Run (1);
		Assert.False (bolt);
		// After the car passes it, the power enters the box behind and is destroyed, while the car
		// and the boundary remain.
		Program.Run (2);
		Assert.False (passed);
		Assert.True (motor.gameObject.activeInHierarchy);
		Assert.True (GameObject.FindWithTag ("Boundary"));
	}
}
