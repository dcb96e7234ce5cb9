/*
 * Drives the menu scene through MainMenu's button handlers and checks the pages it shows and the
 * PlayerPrefs it writes. Each test starts from the prefs cleared by Game's constructor and sets
 * any it needs. It then calls Open, which loads the scene and runs one frame so MainMenu reads
 * those prefs. Calling Open again within a test reloads the scene but keeps the prefs, which is
 * how the tests check what a later session sees.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game {

	/// <summary>
	/// Set by Open, and every other member reads it, so Open must run first.
	/// </summary>
	MainMenu menu;

	void Open () {
		// One 0.02 s frame after the load lets the scene's components start and read the prefs
		// before the test looks at them.
		Load ("Menu");
		menu = Get<MainMenu> ();
	}

	/// <summary>
	/// The settings page's choice of each pair, when just one image of the pair shows.
	/// </summary>
	string Shown () {
		string shown = "";
		// Each pair gives "?" when both or neither image is active, and otherwise the active
		// image's name. With Swipe, Auto and Off chosen, this gives "Swipe Auto SoundOff".
		foreach ((Image a, Image b) in new[] { (menu.tiltImage, menu.swipeImage), (menu.autoImage, menu.manualImage), (menu.onImage, menu.offImage) })
			shown += (a.gameObject.activeSelf == b.gameObject.activeSelf ? "?" : a.gameObject.activeSelf ? a.name : b.name) + " ";
		// Trim drops the trailing space left after the last pair.
		return shown.Trim ();
	}

	[Fact]
	public void MenuOpensWithTheSavedBalanceAndLocksLevelsFromTheSavedLevelNo () {
		PlayerPrefs.SetInt ("RewardCounter", 1200);
		// LevelNo 3 opens three levels, so buttons and unlocked images 0 to 2 are enabled and 3 to
		// 9 are not.
		PlayerPrefs.SetInt ("LevelNo", 3);
		Open ();
		Assert.Equal ("1200", menu.startRewardText.text);
		for (int i = 0; i < 10; i++) {
			Assert.Equal (i < 3, menu.levelButton [i].enabled);
			Assert.Equal (i < 3, menu.unlockedImage [i].enabled);
		}
		// With LevelNo 0 the first level still opens, so a save with no progress has one playable
		// level.
		PlayerPrefs.SetInt ("LevelNo", 0);
		Open ();
		Assert.True (menu.levelButton [0].enabled);
		Assert.False (menu.levelButton [1].enabled);
	}

	[Fact]
	public void PlaySettingsAndBackSwitchPages () {
		PlayerPrefs.SetString ("Controls", "Swipe");
		PlayerPrefs.SetString ("Engine", "Auto");
		PlayerPrefs.SetString ("Sound", "Off");
		Open ();
		menu.Play ();
		Assert.False (menu.mainPage.activeSelf);
		Assert.True (menu.playPage.activeSelf && menu.scenePage.activeSelf);
		Assert.True (menu.GetComponent<AudioSource> ().isPlaying);
		menu.Back ();
		Assert.True (menu.mainPage.activeSelf);
		Assert.False (menu.playPage.activeSelf || menu.scenePage.activeSelf);
		// Settings shows the saved choices before any of its buttons is pressed.
		menu.Settings ();
		Assert.True (menu.settingsPage.activeSelf);
		Assert.Equal ("Swipe Auto SoundOff", Shown ());
		menu.Back ();
		Assert.False (menu.settingsPage.activeSelf);
	}

	[Fact]
	public void SettingsShowTheChoiceAndSaveIt () {
		Open ();
		menu.Settings ();
		// The two rounds use opposite choices, so each pair's images are checked switching both
		// ways.
		foreach (string[] choice in new[] { new[] { "Swipe", "Auto", "Off" }, new[] { "Tilt", "Manual", "On" } }) {
			menu.Controls (choice [0]);
			menu.Engine (choice [1]);
			menu.Sound (choice [2]);
			Assert.Equal (choice [0] + " " + choice [1] + " Sound" + choice [2], Shown ());
			// Each handler saves its argument unchanged under its own key.
			Assert.Equal (choice, new[] { PlayerPrefs.GetString ("Controls"), PlayerPrefs.GetString ("Engine"), PlayerPrefs.GetString ("Sound") });
		}
	}

	[Fact]
	public void MapSavesTheMapAndMovesToTheLevelPage () {
		Open ();
		menu.Play ();
		menu.Map ("Desert");
		Assert.Equal ("Desert", PlayerPrefs.GetString ("Map"));
		Assert.False (menu.scenePage.activeSelf);
		Assert.True (menu.levelPage.activeSelf);
	}

	[Fact]
	public void LevelShowsAndSavesItsDistanceAndReward () {
		Open ();
		menu.Map ("Green");
		// Level 4 gives 25 Km and a 400 $ reward. These are shown on the info page and saved as
		// LevelNo, Distance and Reward.
		menu.Level (4);
		Assert.True (menu.levelInfoPage.activeSelf && menu.levelPageBlurred.activeSelf);
		Assert.False (menu.levelPage.activeSelf);
		Assert.Equal ("4 25 Km 400 $", menu.levelInfoText.text + " " + menu.distanceInfoText.text + " " + menu.rewardInfoText.text);
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal (25, PlayerPrefs.GetFloat ("Distance"));
		Assert.Equal (400, PlayerPrefs.GetInt ("Reward"));
		// BackForLevelPage hides both the info page and the blurred level page.
		menu.BackForLevelPage ();
		Assert.True (menu.levelPage.activeSelf);
		Assert.False (menu.levelInfoPage.activeSelf || menu.levelPageBlurred.activeSelf);
	}

	[Fact]
	public void ColourIsSavedAndTheUpgradePageShowsItWithTheStatBars () {
		Open ();
		menu.Colour ("Purple");
		// Colour only saves the choice, and BlueCar shows the blue car without changing the saved
		// colour. So the upgrade page later shows purple, read from the prefs.
		menu.BlueCar ();
		Assert.True (menu.blueCAr.gameObject.activeSelf);
		Assert.False (menu.redCAr.gameObject.activeSelf || menu.purpleCAr.gameObject.activeSelf || menu.yellowCAr.gameObject.activeSelf);
		Assert.Equal ("Purple", PlayerPrefs.GetString ("Colour"));
		menu.CarUpgradation ();
		// One frame lets the upgrade page's components start. With nothing bought, the handling
		// slider then reads 0.25.
		Program.Run (0.02f);
		Assert.True (menu.carUpgradationPage.activeSelf);
		Assert.True (menu.purpleCAr.gameObject.activeSelf);
		Assert.False (menu.blueCAr.gameObject.activeSelf);
		// On entering the page, only the first of the four stat bars shows.
		for (int i = 0; i < 4; i++)
			Assert.Equal (i == 0, menu.handlingLoading [i].gameObject.activeSelf && menu.speedLoading [i].gameObject.activeSelf);
		Assert.Equal (0.25f, Get<HandligChangeSlider> ().handlingImage.fillAmount);
	}

	[Fact]
	public void ArrowsStepTheTiersWithTheirPrices () {
		Open ();
		menu.CarUpgradation ();
		Text price = menu.upgradeButton.GetComponentInChildren<Text> ();
		// Tiers 1 to 3 cost 300, 1500 and 4500. A fourth press stays on tier 3 and keeps its
		// price.
		foreach (string expected in new[] { "300 $", "1500 $", "4500 $", "4500 $" }) {
			menu.RightButton ();
			Assert.Equal (expected, price.text);
		}
		Assert.True (menu.handlingLoading [3].gameObject.activeSelf && menu.speedLoading [3].gameObject.activeSelf);
		Assert.False (menu.handlingLoading [2].gameObject.activeSelf || menu.speedLoading [2].gameObject.activeSelf);
		// Left from tier 3 goes to tier 2 at 1500 $. Two more presses reach tier 0, the base bars,
		// which have no upgrade button.
		menu.LeftButton ();
		Assert.Equal ("1500 $", price.text);
		Assert.True (menu.handlingLoading [2].gameObject.activeSelf && menu.speedLoading [2].gameObject.activeSelf);
		menu.LeftButton ();
		menu.LeftButton ();
		Assert.False (menu.upgradeButton.gameObject.activeSelf);
		// Left at tier 0 stays at tier 0.
		menu.LeftButton ();
		Assert.True (menu.handlingLoading [0].gameObject.activeSelf);
		Assert.False (menu.upgradeButton.gameObject.activeSelf);
		// With every tier bought, their buttons stay hidden and the bars still step back to the first.
		PlayerPrefs.SetString ("UpgradeTime", "Third");
		// Open keeps the prefs, so the page starts with UpgradeTime at Third.
		Open ();
		menu.CarUpgradation ();
		for (int i = 0; i < 3; i++) {
			menu.RightButton ();
			Assert.False (menu.upgradeButton.gameObject.activeSelf);
		}
		for (int i = 0; i < 3; i++)
			menu.LeftButton ();
		Assert.True (menu.handlingLoading [0].gameObject.activeSelf && menu.speedLoading [0].gameObject.activeSelf);
	}

	[Fact]
	public void BuyingUpgradesWithEnoughCoinsAndRefusesWithTooFew () {
		// 1600 coins cover tier 1 (300) or tier 2 (1500) alone, but not both.
		PlayerPrefs.SetInt ("RewardCounter", 1600);
		Open ();
		menu.CarUpgradation ();
		menu.RightButton ();
		// Two presses select tier 2.
		menu.RightButton ();
		// A tier further on waits for the ones before it.
		menu.UpgradeFeatures ();
		Assert.Equal ("Please Upgrade Previous Features", menu.cantBuy.text);
		Assert.Equal (1600, PlayerPrefs.GetInt ("RewardCounter"));
		// 1.1 s lets the refusal message hide, since it stays up for more than 0.9 s and less than
		// 1.1 s, as checked further down.
		Program.Run (1.1f);
		menu.LeftButton ();
		// Tier 1 sets handling to 0.75 and speed to 80. It takes 300 coins, 1600 to 1300, and
		// updates the balance text and UpgradeTime.
		menu.UpgradeFeatures ();
		Assert.Equal (0.75f, PlayerPrefs.GetFloat ("Handling"));
		Assert.Equal (80, PlayerPrefs.GetFloat ("Speed"));
		Assert.Equal (1300, PlayerPrefs.GetInt ("RewardCounter"));
		Assert.Equal ("1300", menu.startRewardText.text);
		Assert.Equal ("First", PlayerPrefs.GetString ("UpgradeTime"));
		Assert.False (menu.upgradeButton.gameObject.activeSelf);
		menu.RightButton ();
		// Tier 2 costs 1500 against the 1300 left, so it is refused and nothing is taken.
		menu.UpgradeFeatures ();
		Assert.True (menu.cantBuy.gameObject.activeSelf);
		Assert.Equal ("You Don't Have Enough Money To Buy", menu.cantBuy.text);
		Assert.Equal (1300, PlayerPrefs.GetInt ("RewardCounter"));
		Program.Run (0.9f);
		Assert.True (menu.cantBuy.gameObject.activeSelf);
		Program.Run (0.2f);
		Assert.False (menu.cantBuy.gameObject.activeSelf);
		// The tier just bought keeps its button hidden.
		menu.LeftButton ();
		Assert.False (menu.upgradeButton.gameObject.activeSelf);
		// The next session goes on from the saved purchase, one tier at a time.
		PlayerPrefs.SetInt ("RewardCounter", 10000);
		// The first purchase is still saved, so tier 2 can be bought now. It takes 10000 to 8500,
		// then tier 3 takes 8500 to 4000. Handling steps 0.75, 0.5, 0.25 and speed steps 80, 90,
		// 100.
		Open ();
		menu.CarUpgradation ();
		menu.RightButton ();
		menu.RightButton ();
		menu.UpgradeFeatures ();
		Assert.Equal (new[] { 0.5f, 90, 8500 }, new[] { PlayerPrefs.GetFloat ("Handling"), PlayerPrefs.GetFloat ("Speed"), PlayerPrefs.GetInt ("RewardCounter") });
		menu.RightButton ();
		menu.UpgradeFeatures ();
		// With enough coins and the previous tier owned, no message appears.
		Assert.False (menu.cantBuy.gameObject.activeSelf);
		Assert.Equal (new[] { 0.25f, 100, 4000 }, new[] { PlayerPrefs.GetFloat ("Handling"), PlayerPrefs.GetFloat ("Speed"), PlayerPrefs.GetInt ("RewardCounter") });
		menu.LeftButton ();
		menu.LeftButton ();
		Assert.False (menu.upgradeButton.gameObject.activeSelf);
	}

	[Fact]
	public void PlayGameLoadsTheRaceAndExitQuits () {
		Open ();
		// PlayGame switches scene at once, and 0.1 s of frames lets the race bring in the player.
		menu.PlayGame ();
		Assert.Equal ("Main", SceneManager.GetActiveScene ().name);
		Program.Run (0.1f);
		Assert.True (GameObject.FindWithTag ("Player"));
		Load ("Menu");
		// Exit sets the engine's quit flag, which is what this checks.
		Get<MainMenu> ().Exit ();
		Assert.True (Engine.quit);
	}
}
