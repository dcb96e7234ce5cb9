/*
 * Runs a menu built from pages that are GameObjects switched on and off, and stores the player's
 * choices in PlayerPrefs. Start reads the saved stats, coin balance and upgrade progress, and
 * disables level buttons past the saved level. Level picks a level's distance and reward, then
 * LevelMenuBlurred and LevelInfo show and save them. On the upgrade page RightButton and
 * LeftButton move a tier index between 1 and 4, updating the price and the lit stat images.
 * UpgradeFeatures buys tiers strictly in order, tracked by buyNo and the saved UpgradeTime marker.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Pages are shown and hidden with SetActive; Back and BackForLevelPage each hide only the
    /// pages they list.
    /// </summary>
    public GameObject mainPage, playPage, scenePage, settingsPage, levelPage, levelPageBlurred, levelInfoPage, carUpgradationPage;

    /// <summary>
    /// countForLimit is the upgrade tier on display, held between 1 and 4 by RightButton and
    /// LeftButton; tier 1 has no price, and tiers 2 to 4 cost 300, 1500 and 4500.
    /// </summary>
    int countForLimit = 1, rightButtonPressed, leftButtonPressed;
    /// <summary>
    /// One stat image per tier in this array and speedLoading; RightButton reaches index 3, so each
    /// array needs at least four entries.
    /// </summary>
    public Image[] handlingLoading;
    public Image[] speedLoading;
    /// <summary>
    /// Index of the lit handling and speed image; it moves with countForLimit, so it stays at
    /// countForLimit minus 1.
    /// </summary>
    int handlingLoadingcount, speedLoadingcount;
    public Image redCAr, blueCAr, purpleCAr, yellowCAr;
    public Image tiltImage, swipeImage,autoImage,manualImage,onImage,offImage;
    public Text levelInfoText, distanceInfoText, rewardInfoText;

    //Level
    int levelNo;
    /// <summary>
    /// Filled by Level, then shown and saved by LevelInfo; 0 until a level is picked.
    /// </summary>
    float finalDistance; int reward;

    //For Upgrade
    float handlingValue = 1f, speedValue = 70f;
    /// <summary>
    /// buyNo is the purchase count plus one, and the next purchase is allowed only on tier buyNo +
    /// 1: with UpgradeTime "Second", Start gives 2 + 1 = 3, so tier 4 is next. buyValue is the
    /// price of the tier shown.
    /// </summary>
    int buyNo = 1,buyValue;

    public Button[] levelButton;
    public Image[] unlockedImage;

    public Button upgradeButton;

    public Text startRewardText;
    public Text cantBuy;

    /// <summary>
    /// Taken from this GameObject in Start; Play needs an AudioSource there.
    /// </summary>
    AudioSource buttonAudio;

    //Loaded Values
    string colourPref;
    string mapPref;
    string controlsPref;
    string enginePref;
    string soundPref;
    /// <summary>
    /// Saved stats as loaded; carUpgradationsSaved picks which stat images to light by comparing
    /// against these.
    /// </summary>
    float speedPref;
    float handlingPref;

    void Start()
    {
        // Stops the device screen from sleeping; the setting is global, not tied to this menu.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        buttonAudio = GetComponent<AudioSource> ();
        colourPref = PlayerPrefs.GetString ("Colour");
        mapPref = PlayerPrefs.GetString ("Map");
        controlsPref = PlayerPrefs.GetString ("Controls");
        enginePref = PlayerPrefs.GetString ("Engine");
        soundPref = PlayerPrefs.GetString ("Sound");
        levelNo = PlayerPrefs.GetInt ("LevelNo");
        PlayerPrefs.GetFloat ("Distance");
        PlayerPrefs.GetInt ("Reward");
        // Defaults of 1 and 70 apply when no key is saved, matching the field defaults.
        handlingPref = PlayerPrefs.GetFloat ("Handling", 1f);
        speedPref = PlayerPrefs.GetFloat ("Speed", 70f);
        handlingValue = handlingPref;
        // Upgrades build on the saved stats, so a saved handling of 0.75 becomes 0.5 on the next
        // purchase.
        speedValue = speedPref;
        // UpgradeTime names the last purchase, so the next one follows it; 1 when nothing was bought.
        buyNo = 2 + System.Array.IndexOf (new string[] { "First", "Second", "Third" }, PlayerPrefs.GetString ("UpgradeTime"));

        // rewardCounter is static on PlayerMotor, so every reader of that field sees this one
        // balance; GetInt gives 0 when no balance is saved.
        PlayerMotor.rewardCounter = PlayerPrefs.GetInt ("RewardCounter");
        // Adding string.Empty turns the int into its text.
        startRewardText.text = PlayerMotor.rewardCounter + string.Empty;
        

        Debug.Log ("Main Menu;;; Reward Counter : " + PlayerMotor.rewardCounter);
        Debug.Log ("Level Num : " + PlayerPrefs.GetInt ("LevelNo"));

        // Starting at 1 keeps index 0 always enabled. Index i is disabled when i >= levelNo, so a
        // saved 3 leaves 0, 1 and 2 usable, and an unsaved 0 leaves only index 0. unlockedImage
        // needs as many entries as levelButton.
        for (int i = 1; i < levelButton.Length; i++) {
            if (levelNo <= i) {
                levelButton [i].enabled = false;
                unlockedImage [i].enabled = false;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Opens the play flow with both the play and scene pages active, and plays the click sound.
    /// </summary>
    public void Play()
    {
        Debug.Log (mainPage);
        mainPage.gameObject.SetActive (false);
        playPage.gameObject.SetActive (true);
        scenePage.gameObject.SetActive (true);
        buttonAudio.Play ();
    }
    public void Settings()
    {
        Debug.Log (mainPage);
        mainPage.gameObject.SetActive (false);
        settingsPage.gameObject.SetActive (true);
        // Syncs the toggle images with the saved strings each time the page opens.
        SettingsSaved ();
    }
    /// <summary>
    /// Only an exact "Swipe", "Auto" or "On" selects the first image of its pair; anything else,
    /// including an unset key, shows tilt, manual and off.
    /// </summary>
    void SettingsSaved()
    {
        if (PlayerPrefs.GetString ("Controls") == "Swipe") {
            swipeImage.gameObject.SetActive (true);
            tiltImage.gameObject.SetActive (false);
        }
        else {
            swipeImage.gameObject.SetActive (false);
            tiltImage.gameObject.SetActive (true);
        }

        if (PlayerPrefs.GetString ("Engine") == "Auto") {
            autoImage.gameObject.SetActive (true);
            manualImage.gameObject.SetActive (false);
        }
        else {
            autoImage.gameObject.SetActive (false);
            manualImage.gameObject.SetActive (true);
        }

        if (PlayerPrefs.GetString ("Sound") == "On") {
            onImage.gameObject.SetActive (true);
            offImage.gameObject.SetActive (false);
        }
        else {
            onImage.gameObject.SetActive (false);
            offImage.gameObject.SetActive (true);
        }
    }
    /// <summary>
    /// Returns to the main page by hiding the settings, scene, level and play pages; the level
    /// info, blurred and upgrade pages are left as they are.
    /// </summary>
    public void Back()
    {
        mainPage.gameObject.SetActive (true);
        settingsPage.gameObject.SetActive (false);

        scenePage.gameObject.SetActive (false);
        levelPage.gameObject.SetActive (false);

        playPage.gameObject.SetActive (false);
    }
  
    /// <summary>
    /// Buttons 1 to 10 map to a distance of 5 * buttonNo + 5 km and a reward of 100 * buttonNo, so
    /// button 4 gives 25 km and 400. Any other number is still saved as LevelNo but keeps the
    /// previous distance and reward.
    /// </summary>
    public void Level(int buttonNo)
    {
        PlayerPrefs.SetInt ("LevelNo", buttonNo);
        levelNo = PlayerPrefs.GetInt ("LevelNo");
        Debug.Log ("LevelNo: " + levelNo);
        switch (buttonNo) {
        case 1:
                levelNo = 1;
                finalDistance = 10f;
                reward = 100;
                break;
        case 2:
                levelNo = 2;
                finalDistance = 15f;
                reward = 200;
            break;
        case 3:
                levelNo= 3;
                finalDistance = 20f;
                reward = 300;
            break;
        case 4:                
                levelNo= 4;
                finalDistance = 25f;
                reward = 400;
            break;
        case 5:                
                levelNo= 5;
                finalDistance = 30f;
                reward = 500;
            break;
        case 6:                
                levelNo = 6;
                finalDistance = 35f;
                reward = 600;
            break;
        case 7:                
                levelNo = 7;
                finalDistance = 40f;
                reward =  700;
            break;
        case 8:                
                levelNo = 8;
                finalDistance = 45f;
                reward = 800;
            break;
        case 9:                
                levelNo = 9;
                finalDistance = 50f;
                reward = 900;
            break;
        case 10:
                levelNo = 10;
                finalDistance = 55f;
                reward = 1000;
            break;
        }
        LevelMenuBlurred ();
    }
    /// <summary>
    /// Swaps the level list for its blurred copy with the info overlay on top, then fills the
    /// overlay.
    /// </summary>
    public void LevelMenuBlurred()
    {
        levelPage.gameObject.SetActive (false);
        levelPageBlurred.gameObject.SetActive (true);
        levelInfoPage.gameObject.SetActive (true);

        LevelInfo ();
    }

    /// <summary>
    /// Writes level, distance and reward both to the overlay texts and to PlayerPrefs; Start reads
    /// LevelNo back from there.
    /// </summary>
    public void LevelInfo()
    {
        levelInfoText.text = string.Empty + levelNo;
        PlayerPrefs.SetInt ("LevelNo", levelNo);
        Debug.Log ("Level Number : " + PlayerPrefs.GetInt ("LevelNo"));
        distanceInfoText.text = string.Empty + finalDistance + " Km";
        PlayerPrefs.SetFloat ("Distance", finalDistance);
        Debug.Log ("Distance : " + PlayerPrefs.GetFloat ("Distance"));
        rewardInfoText.text = string.Empty + reward + " $";
        PlayerPrefs.SetInt ("Reward", reward);
        Debug.Log ("Reward : " + PlayerPrefs.GetInt ("Reward"));
    }

    /// <summary>
    /// Closes the info and upgrade overlays and the blurred copy, leaving the plain level list.
    /// </summary>
    public void BackForLevelPage()
    {
        levelPageBlurred.gameObject.SetActive (false);
        levelInfoPage.gameObject.SetActive (false);
        carUpgradationPage.gameObject.SetActive (false);
        levelPage.gameObject.SetActive (true);
    }
    
    public void CarUpgradation() 
    {
        levelPage.gameObject.SetActive (false);
        carUpgradationPage.gameObject.SetActive (true);
        // Restores the preview colour and the stat images from saved values each time the page
        // opens.
        carUpgradationsSaved ();
    }
    /// <summary>
    /// A saved colour other than the four names leaves the car images as they were.
    /// </summary>
    void carUpgradationsSaved()
    {
        if (PlayerPrefs.GetString ("Colour") == "Red") {
            redCAr.gameObject.SetActive (true);
            blueCAr.gameObject.SetActive (false);
            purpleCAr.gameObject.SetActive (false);
            yellowCAr.gameObject.SetActive (false);
        }
        else if (PlayerPrefs.GetString ("Colour") == "Blue") {
            redCAr.gameObject.SetActive (false);
            blueCAr.gameObject.SetActive (true);
            purpleCAr.gameObject.SetActive (false);
            yellowCAr.gameObject.SetActive (false);
        }
        else if (PlayerPrefs.GetString ("Colour") == "Purple") {
            redCAr.gameObject.SetActive (false);
            blueCAr.gameObject.SetActive (false);
            purpleCAr.gameObject.SetActive (true);
            yellowCAr.gameObject.SetActive (false);
        }
        else if (PlayerPrefs.GetString ("Colour") == "Yellow") {
            redCAr.gameObject.SetActive (false);
            blueCAr.gameObject.SetActive (false);
            purpleCAr.gameObject.SetActive (false);
            yellowCAr.gameObject.SetActive (true);
        }

        //Handling Values--Stats Loading
        float temphandling = handlingPref;
        // Image i is lit when handlingPref equals the start value minus i * 0.25. A saved 0 starts
        // the count at 1, giving 1, 0.75, 0.5, 0.25 and 0, so index 4 lights if present. Quarter
        // steps are exact in float, which keeps the == test reliable.
        if (handlingPref == 0)
            temphandling = 1f;
        for (int i = 0; i < handlingLoading.Length; i++) {
            if (handlingPref == temphandling) {
                handlingLoading [i].gameObject.SetActive (true);
            } else {
                handlingLoading [i].gameObject.SetActive (false);
            }
            Debug.Log ("First Handling Variable : " + temphandling);
            temphandling = temphandling - 0.25f;
            Debug.Log ("Handling Variable : " + temphandling);
            Debug.Log ("Handling Pref : " + handlingPref);
        }

        //Speed Values--Stats Loading
        float tempSpeed = speedPref;
        // Same scheme for speed in steps of 10, with 70 as the start when the saved value is 0;
        // whole numbers such as 70, 80 and 90 compare exactly as floats.
        if (speedPref == 0)
            tempSpeed = 70f;
        for (int i = 0; i < speedLoading.Length; i++) {
            if (tempSpeed == speedPref) {
                speedLoading [i].gameObject.SetActive (true);
            } else {
                speedLoading [i].gameObject.SetActive (false);
            }
            tempSpeed = tempSpeed + 10;
            Debug.Log ("Speed Variable : " + tempSpeed);
            Debug.Log ("SpeedS Pref : " + speedPref);
        }
    }
    /// <summary>
    /// Moves one tier right, refusing to go past tier 4, and updates the price, the button and the
    /// lit images.
    /// </summary>
    public void RightButton()
    {
        if (countForLimit == 4) {
            Debug.Log ("Right Button_CAnnot do");
            return;
        }

        countForLimit++;
        
        if (countForLimit == 2) {
            buyValue = 300;
        }
        if (countForLimit == 3) {
            buyValue = 1500;
        }
        if (countForLimit == 4) {
            buyValue = 4500;
        }

        // The button is shown by default and hidden only when buyNo shows this tier was already
        // bought.
        upgradeButton.gameObject.SetActive (true);
        // Example: buyNo 3 after two purchases hides the button on tiers 2 and 3 and shows it on
        // tier 4 at 4500.
        if (buyNo >= 2 && countForLimit == 2) {
            upgradeButton.gameObject.SetActive (false);
            Debug.Log ("First Time Buy");
        }

        if (buyNo >= 3 && countForLimit == 3) {
            upgradeButton.gameObject.SetActive (false);
            Debug.Log ("Second Time Buy");
        }

        if (buyNo >= 4 && countForLimit == 4) {
            upgradeButton.gameObject.SetActive (false);
            Debug.Log ("Third Time Buy");
        }

        // The price label is the first Text found on or under the button.
        upgradeButton.GetComponentInChildren<Text>().text = buyValue + " $";

        // The old image is hidden before the next one is lit, so exactly one stays lit; the counts
        // reach 3 at tier 4.
        handlingLoading [handlingLoadingcount].gameObject.SetActive (false); 
        ++handlingLoadingcount;
        handlingLoading [handlingLoadingcount].gameObject.SetActive (true);

        speedLoading [speedLoadingcount].gameObject.SetActive (false);                 
        ++speedLoadingcount;
        speedLoading [speedLoadingcount].gameObject.SetActive (true);

        Debug.Log ("Count for limit : " + countForLimit);
    }
    /// <summary>
    /// Moves one tier left; at tier 1 it hides the upgrade button, since tier 1 has no purchase,
    /// and stops.
    /// </summary>
    public void LeftButton()
    {
        if (countForLimit == 1) {
            Debug.Log ("Left Button_CAnnot do");
            upgradeButton.gameObject.SetActive (false);
            return;
        }
        countForLimit--;

        if (countForLimit == 2) {
            buyValue = 300;
        }
        if (countForLimit == 3) {
            buyValue = 1500;
        }
        if (countForLimit == 4) {
            buyValue = 4500;
        }

        upgradeButton.gameObject.SetActive (true);
        if (buyNo >= 2 && countForLimit == 2) {
            upgradeButton.gameObject.SetActive (false);
            Debug.Log ("First Time Buy");
        }
        
        if (buyNo >= 3 && countForLimit == 3) {
            upgradeButton.gameObject.SetActive (false);
            Debug.Log ("Second Time Buy");
        }
        
        if (buyNo >= 4 && countForLimit == 4) {
            upgradeButton.gameObject.SetActive (false);
            Debug.Log ("Third Time Buy");
            return;
        }

        Debug.Log ("Left button_CAN DO");
        
        upgradeButton.GetComponentInChildren<Text>().text = buyValue + " $";

        // The images move back in step with the tier, keeping the lit index at countForLimit minus
        // 1.
        handlingLoading [handlingLoadingcount].gameObject.SetActive (false);

        --handlingLoadingcount;
        handlingLoading [handlingLoadingcount].gameObject.SetActive (true);

        speedLoading [speedLoadingcount].gameObject.SetActive (false);                 
        --speedLoadingcount;
        speedLoading [speedLoadingcount].gameObject.SetActive (true);

        // Arriving on tier 1 hides the button that the tier checks above may have shown.
        if (countForLimit == 1) {
            Debug.Log ("Left Button_CAnnot do");
            upgradeButton.gameObject.SetActive (false);
            return;
        }        
    }
    /// <summary>
    /// Purchases advance strictly by buyNo, each on its own tier; a tier further on shows "Please
    /// Upgrade Previous Features". Each one lowers handling by 0.25, raises speed by 10,
    /// and saves the new values, the coin balance and UpgradeTime. Example: 1000 coins minus a 300
    /// tier leaves 700.
    /// </summary>
    public void UpgradeFeatures()
    {
        // Money is checked before the tier, so a short balance shows the money message even for a
        // tier out of order.
        if (PlayerMotor.rewardCounter >= buyValue) {
            // A purchase happens only on the tier right after the last one bought, tier buyNo + 1.
            if (buyNo == 1 && countForLimit == 2) {
                buyNo++;
                handlingValue = handlingValue - 0.25f;
                PlayerPrefs.SetFloat ("Handling", handlingValue);
                Debug.Log ("Right_Handling VAlue:" + PlayerPrefs.GetFloat ("Handling"));

                // Hiding the button stops a second purchase of the tier just bought.
                upgradeButton.gameObject.SetActive (false);

                speedValue = speedValue + 10;
                PlayerPrefs.SetFloat ("Speed", speedValue);
                Debug.Log ("Right_Speed VAlue:" + PlayerPrefs.GetFloat ("Speed"));

                // The balance check above keeps this from going negative; for example, 1600 coins
                // minus 1500 leaves 100.
                PlayerMotor.rewardCounter = PlayerMotor.rewardCounter - buyValue;
                PlayerPrefs.SetInt ("RewardCounter", PlayerMotor.rewardCounter);
                startRewardText.text = PlayerMotor.rewardCounter + string.Empty; 
                Debug.Log ("PlayerMotor. rewardCounter :" + PlayerMotor.rewardCounter);

                // Start reads this marker back into buyNo, which RightButton and LeftButton use to
                // hide the button on the tiers bought.
                PlayerPrefs.SetString ("UpgradeTime", "First");
                Debug.Log ("Upgrade Time" +  PlayerPrefs.GetString ("UpgradeTime"));
                return;

            } else if (buyNo == 2 && countForLimit == 3) {
                buyNo++;
                handlingValue = handlingValue - 0.25f;
                PlayerPrefs.SetFloat ("Handling", handlingValue);
                Debug.Log ("Right_Handling VAlue:" + PlayerPrefs.GetFloat ("Handling"));

                upgradeButton.gameObject.SetActive (false);

                speedValue = speedValue + 10;
                PlayerPrefs.SetFloat ("Speed", speedValue);
                Debug.Log ("Right_Speed VAlue:" + PlayerPrefs.GetFloat ("Speed"));

                PlayerMotor.rewardCounter = PlayerMotor.rewardCounter - buyValue;
                PlayerPrefs.SetInt ("RewardCounter", PlayerMotor.rewardCounter);
                startRewardText.text = PlayerMotor.rewardCounter + string.Empty; 
                Debug.Log ("PlayerMotor. rewardCounter :" + PlayerMotor.rewardCounter);

                PlayerPrefs.SetString ("UpgradeTime", "Second");
                Debug.Log ("Upgrade Time" + PlayerPrefs.GetString ("UpgradeTime"));
                return;
            } else if (buyNo == 3 && countForLimit == 4) {
                buyNo++;
                handlingValue = handlingValue - 0.25f;
                PlayerPrefs.SetFloat ("Handling", handlingValue);
                Debug.Log ("Right_Handling VAlue:" + PlayerPrefs.GetFloat ("Handling"));

                upgradeButton.gameObject.SetActive (false);

                speedValue = speedValue + 10;
                PlayerPrefs.SetFloat ("Speed", speedValue);
                Debug.Log ("Right_Speed VAlue:" + PlayerPrefs.GetFloat ("Speed"));

                PlayerMotor.rewardCounter = PlayerMotor.rewardCounter - buyValue;
                PlayerPrefs.SetInt ("RewardCounter", PlayerMotor.rewardCounter);
                startRewardText.text = PlayerMotor.rewardCounter + string.Empty; 
                PlayerPrefs.SetString ("UpgradeTime", "Third");
                Debug.Log ("Upgrade Time" + PlayerPrefs.GetString ("UpgradeTime"));
            } else {
                // Reached for any tier that is not next, including tier 1 or a tier already
                // bought.
                StartCoroutine (UpgradePrevious ());
            }
        } else {
            StartCoroutine (LessMoney ());
        }
    }         
    /// <summary>
    /// Shows the message for one second of scaled game time, then hides it.
    /// </summary>
    IEnumerator LessMoney()
    {
        cantBuy.gameObject.SetActive (true);
        cantBuy.text = "You Don't Have Enough Money To Buy";
        yield return new WaitForSeconds (1f);
        cantBuy.gameObject.SetActive (false);
    }    
    IEnumerator UpgradePrevious()
    {
        cantBuy.gameObject.SetActive (true);
        cantBuy.text = "Please Upgrade Previous Features";
        yield return new WaitForSeconds (1f);
        cantBuy.gameObject.SetActive (false);
    }    
    /// <summary>
    /// Loads the scene named Main, which must be in the build's scene list.
    /// </summary>
    public void PlayGame()
    {
        SceneManager.LoadScene ("Main");
    }

    /// <summary>
    /// Saves only; carUpgradationsSaved restores the preview on the next visit if the name is Red,
    /// Blue, Purple or Yellow.
    /// </summary>
    public void Colour(string colour)
    {
        PlayerPrefs.SetString ("Colour", colour);
        Debug.Log ("Colour: " + PlayerPrefs.GetString ("Colour"));
    }

    /// <summary>
    /// Saves the map, then moves from the scene page on to the level list.
    /// </summary>
    public void Map(string map)
    {
        PlayerPrefs.SetString ("Map", map);
        Debug.Log ("Map: " + PlayerPrefs.GetString ("Map"));
        scenePage.gameObject.SetActive (false);
        levelPage.gameObject.SetActive (true);
    }

    /// <summary>
    /// Applies the same image rule as SettingsSaved right away, then saves, so reopening settings
    /// shows the same state.
    /// </summary>
    public void Controls(string controls)
    {
        if (controls == "Swipe") {
            swipeImage.gameObject.SetActive (true);
            tiltImage.gameObject.SetActive (false);
        }
        else {
            swipeImage.gameObject.SetActive (false);
            tiltImage.gameObject.SetActive (true);
        }
        PlayerPrefs.SetString ("Controls", controls);
        Debug.Log ("Controls: " + PlayerPrefs.GetString ("Controls"));
    }

    /// <summary>
    /// Same pattern as Controls, with "Auto" choosing the first image.
    /// </summary>
    public void Engine(string engine)
    {
        if (engine == "Auto") {
            autoImage.gameObject.SetActive (true);
            manualImage.gameObject.SetActive (false);
        }
        else {
            autoImage.gameObject.SetActive (false);
            manualImage.gameObject.SetActive (true);
        }
        PlayerPrefs.SetString ("Engine", engine);
        Debug.Log ("Engine: " + PlayerPrefs.GetString ("Engine"));
    }

    public void Sound(string sound)
    {
        if (sound == "On") {
            onImage.gameObject.SetActive (true);
            offImage.gameObject.SetActive (false);
        }
        else {
            onImage.gameObject.SetActive (false);
            offImage.gameObject.SetActive (true);
        }
        PlayerPrefs.SetString ("Sound", sound);
        Debug.Log ("Sound: " + PlayerPrefs.GetString ("Sound"));
    }

    /// <summary>
    /// This and the three methods below switch preview images only; saving the choice is left to
    /// Colour.
    /// </summary>
    public void RedCar()
    {
        redCAr.gameObject.SetActive (true);
        blueCAr.gameObject.SetActive (false);
        purpleCAr.gameObject.SetActive (false);
        yellowCAr.gameObject.SetActive (false);
    }

    public void BlueCar()
    {
        redCAr.gameObject.SetActive (false);
        blueCAr.gameObject.SetActive (true);
        purpleCAr.gameObject.SetActive (false);
        yellowCAr.gameObject.SetActive (false);
    }

    public void PurpleCar()
    {
        redCAr.gameObject.SetActive (false);
        blueCAr.gameObject.SetActive (false);
        purpleCAr.gameObject.SetActive (true);
        yellowCAr.gameObject.SetActive (false);
    }

    public void YellowCar()
    {
        redCAr.gameObject.SetActive (false);
        blueCAr.gameObject.SetActive (false);
        purpleCAr.gameObject.SetActive (false);
        yellowCAr.gameObject.SetActive (true);
    }

    /// <summary>
    /// Application.Quit does nothing in the editor, so there only the log line shows.
    /// </summary>
    public void Exit()
    {
        Application.Quit ();
        Debug.Log ("Exit");
    }
}
