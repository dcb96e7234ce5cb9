// The two scenes that the scripts load by name, laid out in code as their scene files would lay
// them out: every object a script looks up and every field it reads. Art is a blank placeholder.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes {

	/// <summary>
	/// Only stores the two layout methods by name. Nothing is built until a load runs one, and each
	/// load runs it again, so every load makes fresh objects. Registering a name again replaces its
	/// layout.
	/// </summary>
	public static void Register () {
		Engine.AddScene ("Menu", MenuScene);
		Engine.AddScene ("Main", MainScene);
	}

	/// <summary>
	/// The GameObject constructor already puts the object into Engine.scene. So every object made
	/// here belongs to the loaded scene until Engine.Prefab takes it out, and Engine.scene keeps
	/// the order in which this layout makes them.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		GameObject g = new GameObject (name);
		g.tag = tag;
		// An inactive object hides itself and, through activeInHierarchy, every child later made
		// under it from GameObject.Find and from frame messages. Program.Find still reaches them,
		// because it scans Engine.scene without that check.
		g.SetActive (active);
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	static T Make<T> (string name, GameObject parent = null, bool active = true, string tag = "Untagged") where T : Component {
		return Make (name, parent, active, tag).AddComponent<T> ();
	}

	static Text Label (string name, GameObject parent, string text = "") {
		Text label = Make<Text> (name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// The size is the full extent, centred on the object's position. Overlap compares twice the
	/// centre distance with the summed sizes, so two 6×4×10 boxes touch when their centres are
	/// under 6 apart in x, 4 in y and 10 in z.
	/// </summary>
	static GameObject Box (GameObject g, float x, float y, float z) {
		g.AddComponent<BoxCollider> ().size = new Vector3 (x, y, z);
		return g;
	}

	static void MenuScene () {
		GameObject canvas = Make ("Canvas");
		// MainMenu sits on its own root object, outside the canvas. Only MainPage starts active
		// among the pages; the others stay hidden with their children until something activates
		// them.
		MainMenu menu = Make<MainMenu> ("MainMenu");
		menu.gameObject.AddComponent<AudioSource> ();

		menu.mainPage = Make ("MainPage", canvas);
		menu.startRewardText = Label ("RewardText", menu.mainPage);
		menu.playPage = Make ("PlayPage", canvas, false);
		menu.scenePage = Make ("ScenePage", canvas, false);

		menu.settingsPage = Make ("SettingsPage", canvas, false);
		menu.tiltImage = Make<Image> ("Tilt", menu.settingsPage);
		menu.swipeImage = Make<Image> ("Swipe", menu.settingsPage);
		menu.autoImage = Make<Image> ("Auto", menu.settingsPage);
		menu.manualImage = Make<Image> ("Manual", menu.settingsPage);
		menu.onImage = Make<Image> ("SoundOn", menu.settingsPage);
		menu.offImage = Make<Image> ("SoundOff", menu.settingsPage);

		menu.levelPage = Make ("LevelPage", canvas, false);
		// There are ten buttons, named Level1 to Level10 but stored at indices 0 to 9. Each
		// Unlocked image is a child of its button, so it is inactive in the hierarchy whenever
		// LevelPage is.
		menu.levelButton = new Button[10];
		menu.unlockedImage = new Image[10];
		for (int i = 0; i < 10; i++) {
			menu.levelButton [i] = Make<Button> ("Level" + (i + 1), menu.levelPage);
			menu.unlockedImage [i] = Make<Image> ("Unlocked" + (i + 1), menu.levelButton [i].gameObject);
		}
		menu.levelPageBlurred = Make ("LevelPageBlurred", canvas, false);
		menu.levelInfoPage = Make ("LevelInfoPage", canvas, false);
		menu.levelInfoText = Label ("LevelInfo", menu.levelInfoPage);
		menu.distanceInfoText = Label ("DistanceInfo", menu.levelInfoPage);
		menu.rewardInfoText = Label ("RewardInfo", menu.levelInfoPage);

		// The chained assignment makes upgrade and carUpgradationPage the same object.
		GameObject upgrade = menu.carUpgradationPage = Make ("CarUpgradationPage", canvas, false);
		menu.redCAr = Make<Image> ("RedCar", upgrade);
		menu.blueCAr = Make<Image> ("BlueCar", upgrade);
		menu.purpleCAr = Make<Image> ("PurpleCar", upgrade);
		menu.yellowCAr = Make<Image> ("YellowCar", upgrade);
		HandligChangeSlider slider = Make<HandligChangeSlider> ("HandlingBar", upgrade);
		// The slider's image is an Image on the slider's own object, not a separate child.
		slider.handlingImage = slider.gameObject.AddComponent<Image> ();
		menu.handlingLoading = new Image[4];
		menu.speedLoading = new Image[4];
		// The bars are made in pairs, so Engine.scene lists them as Handling1, Speed1, Handling2,
		// Speed2 and so on.
		for (int i = 0; i < 4; i++) {
			menu.handlingLoading [i] = Make<Image> ("Handling" + (i + 1), upgrade);
			menu.speedLoading [i] = Make<Image> ("Speed" + (i + 1), upgrade);
		}
		menu.upgradeButton = Make<Button> ("UpgradeButton", upgrade, false);
		// Price lives under the inactive UpgradeButton, so Program.Show leaves out both of them
		// until the button is activated.
		Label ("Price", menu.upgradeButton.gameObject);
		menu.cantBuy = Label ("CantBuy", upgrade);
		// Label has no active parameter, so CantBuy is made active and then switched off here.
		menu.cantBuy.gameObject.SetActive (false);
	}

	static void MainScene () {
		GameObject hud = Make ("HUD");
		GameObject player = Box (Make ("Player", null, true, "Player"), 6, 4, 10);
		player.AddComponent<Rigidbody> ();
		PlayerMotor motor = player.AddComponent<PlayerMotor> ();
		motor.speed = 8;
		motor.tilt = 4;
		motor.fireRate = 0.25f;
		// Writing these fields straight away needs boundary to exist. AddComponent fills a null
		// public field whose type is a [Serializable] class with a parameterless constructor. The
		// two edges are 47 apart, centred on x = 0.
		motor.boundary.xMin = -23.5f;
		motor.boundary.xMax = 23.5f;
		// Each Renderer's field initializer gives it a Material of its own, so the three parts
		// never share one.
		motor.carBody = Make<Renderer> ("CarBody", player).gameObject;
		motor.carSideMirrorLeft = Make<Renderer> ("SideMirrorLeft", player).gameObject;
		motor.carSideMirrorRight = Make<Renderer> ("SideMirrorRight", player).gameObject;
		Make ("CarWheel", player, true, "CarWheel");
		motor.shotSpawn = Make ("ShotSpawn", player).transform;
		// This is set after parenting, so it is a world position. With the player at the origin it
		// is also the local offset: 7 ahead, which is 2 beyond the front of the player's 10-deep
		// box.
		motor.shotSpawn.position = new Vector3 (0, 0, 7);
		motor.carTextureRed = new Texture { name = "Red" };
		motor.carTextureRedSideMirror = new Texture { name = "RedSideMirror" };
		motor.carTextureBlue = new Texture { name = "Blue" };
		motor.carTextureBlueSideMirror = new Texture { name = "BlueSideMirror" };
		motor.carTexturePurple = new Texture { name = "Purple" };
		motor.carTexturePurpleSideMirror = new Texture { name = "PurpleSideMirror" };
		motor.carTextureYellow = new Texture { name = "Yellow" };
		motor.carTextureYellowSideMirror = new Texture { name = "YellowSideMirror" };

		GameObject explosion = Make ("Explosion", null, false);
		motor.explosionParticle = explosion;
		// Explosion is an inactive scene object, not a prefab. Instantiate copies component fields
		// memberwise, so every Bolt clone's DestroyByContact refers to that same object. The
		// prefab itself is out of the scene, so it gets no Start, Update or triggers.
		GameObject shot = Engine.Prefab (Box (Make ("Bolt"), 1, 1, 2));
		shot.AddComponent<Rigidbody> ();
		shot.AddComponent<Mover> ();
		shot.AddComponent<DestroyByContact> ().explosionParticle = explosion;
		motor.shot = shot;
		GameObject progress = Engine.Prefab (Make ("ProgressBar"));
		progress.AddComponent<Renderer> ();
		// The progress bar is also kept out of the scene; only clones made by Instantiate take
		// part in frames.
		progress.AddComponent<CiclularProgress> ().timeToComplete = 3;
		motor.progressBar = progress;
		motor.finishLine = Make ("FinishLine");

		GameController controller = Make<GameController> ("GameController", null, true, "GameController");
		controller.backgroundAudio = controller.gameObject.AddComponent<AudioSource> ();
		controller.powers = new GameObject[] { Power ("FirePower"), Power ("JumpPower") };
		// EnemyCar has the same 6×4×10 box as the player and is the only entry in cars.
		controller.cars = new GameObject[] { Engine.Prefab (Box (Make ("EnemyCar", null, true, "Enemy"), 6, 4, 10)) };
		controller.powerValues = new Vector3 (20, 0, 0);
		controller.powerCount = 2;
		controller.carCount = 2;
		controller.startWait = 1;
		controller.powerWait = 2;
		controller.carWait = 2;
		controller.nextTime = 2;

		GameObject camera = Make ("Main Camera", null, true, "MainCamera");
		// The camera stands 5 above and 12 behind the player's starting place.
		camera.transform.position = new Vector3 (0, 5, -12);
		camera.AddComponent<CameraMotor> ();
		camera.AddComponent<MotionBlur> ();

		// The box ahead reaches from 50 behind the player to 60 ahead, so what spawns 50 ahead is in it.
		GameObject ahead = Box (Make ("Boundary", null, true, "Boundary"), 60, 20, 110);
		// The box is 60 wide, so it spans x from -30 to 30. That holds the ±23.5 of motor.boundary
		// plus the 3 of a car's half width.
		ahead.transform.position = new Vector3 (0, 0, 5);
		ahead.AddComponent<DestroyByBoundary> ();
		ahead.AddComponent<BoundaryTransformer> ();
		GameObject behind = Box (Make ("BehindBoundary"), 60, 20, 2);
		// This box spans z from -8 to -6. The player's centre is 7 away against a reach of 6, so
		// the two don't touch at the start. The ahead box is 12 away against a reach of 56, so on
		// the first frame both boundaries get OnTriggerEnter from each other.
		behind.transform.position = new Vector3 (0, 0, -7);
		behind.AddComponent<BehindBoundary> ();
		behind.AddComponent<BehindBoundaryTransformer> ();
		BGScrolller road = Make<BGScrolller> ("Road");
		road.scrollSpeed = 4;
		road.tileSizeZ = 10;

		motor.speedObject = Make ("Speed", hud);
		motor.speedText = Label ("SpeedText", motor.speedObject);
		motor.distanceObject = Make ("Distance", hud);
		motor.distanceText = Label ("DistanceText", motor.distanceObject);
		motor.lifeImageBackground = Make ("LifeBackground", hud);
		motor.lifeImage = Make<Image> ("Life", motor.lifeImageBackground);
		motor.bullets = new RawImage[5];
		for (int i = 0; i < 5; i++)
			motor.bullets [i] = Make<RawImage> ("Bullet" + (i + 1), hud, false);
		motor.raceButton = Make<Button> ("RaceButton", hud, true, "RaceButton");
		motor.raceButton.gameObject.AddComponent<Image> ();
		// The Race and Brake objects each carry both a Button and an Image, and the sprites for
		// them are kept on the motor.
		motor.brakeButton = Make<Button> ("BrakeButton", hud, true, "BrakeButton");
		motor.brakeButton.gameObject.AddComponent<Image> ();
		motor.raceSprite = new Sprite { name = "Race" };
		motor.raceSpritePressed = new Sprite { name = "RacePressed" };
		motor.brakeSprite = new Sprite { name = "Brake" };
		motor.brakeSpritePressed = new Sprite { name = "BrakePressed" };
		motor.fireButton = Make<Button> ("FireButton", hud);
		motor.destroyCarMsg = Make<Image> ("UnbreakableMessage", hud, false).gameObject;
		// Score sits on the player object itself, so OnDeath's GetComponent<PlayerMotor> finds the
		// motor there.
		Score score = player.AddComponent<Score> ();
		score.scoreText = Label ("ScoreText", hud);

		motor.levelComplete = Make ("LevelComplete", hud, false);
		// RewardText is also a name in the Menu scene. The two never exist together, because each
		// load destroys the objects of the one before.
		motor.rewardText = Label ("RewardText", motor.levelComplete);
		DeathMenu death = score.deathMenu = Make<DeathMenu> ("DeathMenu", hud);
		death.scoreText = Label ("DeathScore", death.gameObject);
		death.distanceText = Label ("DeathDistance", death.gameObject);
		death.background = Make<Image> ("DeathBackground", death.gameObject);
		// No field refers to the Admob object; it only has to exist in the scene.
		Make<AdmobAds> ("Admob");
	}

	static GameObject Power (string tag) {
		// Each power's name and tag are the same string. GameObjectRotate is added before Prefab,
		// so every clone carries it, while the prefab never runs it.
		GameObject power = Box (Make (tag, null, true, tag), 3, 3, 3);
		power.AddComponent<GameObjectRotate> ();
		return Engine.Prefab (power);
	}
}
