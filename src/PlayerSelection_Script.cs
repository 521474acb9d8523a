/*
 * Drives a vehicle selection screen. A static index picks one model from BIKEMeshObjs, and
 * PlayerPrefs holds the purchase flags and the coin total. UI buttons reach the screen through
 * BtnController. Update re-applies the visible model and the Buy/Play buttons every frame from
 * BIKEIndex, so the Next/Previous handlers only change the index and the labels. Play sets one
 * "GO1".."GO5" flag, which SmoothFollow reads to choose its camera target, and then opens level
 * selection. Buy checks the coin total against a fixed price and shows a success or a failure
 * popup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelection_Script : MonoBehaviour {
    public GameObject buyButton, playButton, dogSelection, buyPopUpSuccess, buyPopUpFailed, levelSelection;
    /// <summary>
    /// Static, so the chosen index survives disabling and re-enabling this screen and can be read
    /// by other scripts; it starts at 0.
    /// </summary>
    public static int BIKEIndex = 0;
    public GameObject MyCamera;
    public string animation_name;
    public GameObject[] BIKEMeshObjs;
    public GameObject selectionbikes;
    public GameObject Menu;

    public Text BIKEPriceDisplayText, headingText, totalScore, infoText;

    private void Awake() {
        // Resets timeScale so time-driven animation and the delayed Invoke in BtnController run
        // even if timeScale was left at 0.
        Time.timeScale = 1;
    }

    private void OnEnable() {
        // Clearing all five flags on each enable means at most one is set after PlayButton;
        // SmoothFollow tests them in order and the last set flag wins.
        PlayerPrefs.SetInt("GO1", 0);
        PlayerPrefs.SetInt("GO2", 0);
        PlayerPrefs.SetInt("GO3", 0);
        PlayerPrefs.SetInt("GO4", 0);
        PlayerPrefs.SetInt("GO5", 0);

        // Overwrites any inspector value, so the purchase popups hide this screen, and buyBack
        // re-shows this screen itself.
        dogSelection = gameObject;
        // Index 0 is free, so it skips the purchase check and leaves the buttons as they were;
        // Update also only touches the buttons for indices above 0.
        if (BIKEIndex == 0) {
            return;
        }
        if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1) {
            playButton.SetActive(true);
            buyButton.SetActive(false);
        } else {
            buyButton.SetActive(true);
            playButton.SetActive(false);
        }
    }

    void Update()
    {
        // Concatenating with "" turns the int into a string; a missing "TotalCoins" key shows 0.
        totalScore.text = PlayerPrefs.GetInt("TotalCoins") + "";

        // Escape does the same as the Back button but without the CallAndroid call.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            gameObject.SetActive(false);
            selectionbikes.SetActive(false);
            Menu.SetActive(true);
        }
        // Runs every frame because showNextBIKE and showPreviousBIKE only activate the new mesh
        // and never hide the old one. Only indices 0-3 are handled here; for any other value the
        // meshes stay as they are.
        if (BIKEIndex == 0) {
            BIKEMeshObjs[0].SetActive(true);
            BIKEMeshObjs[1].SetActive(false);
            BIKEMeshObjs[2].SetActive(false);
            BIKEMeshObjs[3].SetActive(false);

        } else if (BIKEIndex == 1) {
            BIKEMeshObjs[1].SetActive(true);

            BIKEMeshObjs[2].SetActive(false);
            BIKEMeshObjs[3].SetActive(false);
            BIKEMeshObjs[0].SetActive(false);


        } else if (BIKEIndex == 2) {
            BIKEMeshObjs[2].SetActive(true);

            BIKEMeshObjs[3].SetActive(false);
            BIKEMeshObjs[1].SetActive(false);
            BIKEMeshObjs[0].SetActive(false);


        } else if (BIKEIndex == 3) {
            BIKEMeshObjs[3].SetActive(true);
            BIKEMeshObjs[2].SetActive(false);
            BIKEMeshObjs[1].SetActive(false);
            BIKEMeshObjs[0].SetActive(false);

        }


        if (BIKEIndex > 0) {
            // The key is built from the index, e.g. 2 gives "isBIKE2Purchased"; a missing key
            // reads 0, meaning not bought.
            if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased") == 1)
            {
                playButton.SetActive(true);
                buyButton.SetActive(false);
            }
            else {
                buyButton.SetActive(true);
                playButton.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Receives the button name from the UI; names not listed here do nothing.
    /// </summary>
    public void BtnController(string btnName) {

        switch (btnName) {
            case "Next":
                showNextBIKE();
                break;

            case "Previous":
                showPreviousBIKE();
                break;

            case "Play":
                // Invoke calls PlayButton by name after 1 second of scaled time, letting the press
                // register before the screen switches.
                Invoke("PlayButton", 1.0f);
                break;

            case "Buy":
                // purchaseBIKEs hides this screen behind a popup; selectionbikes is hidden too, so
                // buyBack must re-show both.
                purchaseBIKEs();
                selectionbikes.SetActive(false);
                CallAndroidUtil.GetInstance.CallAndroid("chaping");

                break;
            case "buyBack":
                buyPopUpFailed.SetActive(false);
                dogSelection.SetActive(true);

                selectionbikes.SetActive(true);
                CallAndroidUtil.GetInstance.CallAndroid("chaping");

                break;
            case "Back":
                gameObject.SetActive(false);
                selectionbikes.SetActive(false);
                Menu.SetActive(true);
                CallAndroidUtil.GetInstance.CallAndroid("chaping");
                break;
        }
    }

    void PlayButton()
    {
        // The index is 0-based and the flags are 1-based: index 0 sets "GO1" and index 3 sets
        // "GO4".
        PlayerPrefs.SetInt("GO" + (BIKEIndex + 1), 1);
        levelSelection.SetActive(true);
        selectionbikes.SetActive(false);

        gameObject.SetActive(false);
    }

    void showNextBIKE()
    {
        Debug.Log("Lada"+BIKEMeshObjs[BIKEIndex]);
        BIKEIndex = BIKEIndex + 1;

        // Wraps forward: with four meshes, index 3 becomes 4 and then 0.
        if (BIKEIndex > BIKEMeshObjs.Length - 1)
            BIKEIndex = 0;

        BIKEMeshObjs[BIKEIndex].SetActive(true);

        showBIKEINFO();
    }

    void showPreviousBIKE()
    {
       

        BIKEIndex = BIKEIndex - 1;

        // Wraps backward: index 0 becomes -1 and then Length-1, which is 3 for four meshes.
        if (BIKEIndex < 0)
            BIKEIndex = BIKEMeshObjs.Length - 1;

        BIKEMeshObjs[BIKEIndex].SetActive(true);

        showBIKEINFO();
    }

    /// <summary>
    /// Sets animation_name, the labels and the button state for the current index. Index 0 always
    /// shows Play; the others consult their purchase flag. Indices outside 0-3 change nothing.
    /// </summary>
    void showBIKEINFO() {

        switch (BIKEIndex) {
            case 0:
                animation_name = "狗1";
                infoText.text = "缓慢";
                headingText.text = "骑手 1";
                BIKEPriceDisplayText.text = "价格:免费";
                playButton.SetActive(true);
                buyButton.SetActive(false);

                break;
            case 1:

                animation_name = "狗2";
                infoText.text = "稳健";

                headingText.text = "骑手 2";
                BIKEPriceDisplayText.text = "价格:1000";
                if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1) {
                    playButton.SetActive(true);
                    buyButton.SetActive(false);

                } else {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);

                }
                break;
            case 2:

                animation_name = "狗3";
                infoText.text = "快速";

                headingText.text = "骑手 3";
                BIKEPriceDisplayText.text = "价格:3000";
                if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
                {
                    playButton.SetActive(true);
                    buyButton.SetActive(false);

                }
                else {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);

                }
                break;
            case 3:
             
                animation_name = "狗4";
                infoText.text = "更快";

                headingText.text = "骑手 4";
                BIKEPriceDisplayText.text = "价格:5000";
                if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
                {
                    playButton.SetActive(true);
                    buyButton.SetActive(false);

                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);

                }
                break;
        }
    }

    /// <summary>
    /// Only checks whether the player can afford the model; it neither deducts coins nor writes the
    /// purchase flag. Prices are 1→1000, 2→3000, 3→5000 and 4→10000, and index 0 matches no case.
    /// For example, 2500 coins at index 2 is below 3000, so the failure popup opens. On success the
    /// price goes to the static buyPopUP.BIKECost before the success popup shows.
    /// </summary>
    void purchaseBIKEs()
    {
       
        Debug.Log("purchaseDog Index:"+BIKEIndex);
        switch (BIKEIndex) {
            case 1:

                if (PlayerPrefs.GetInt("TotalCoins") >= 1000) {
                    buyPopUP.BIKECost = 1000;
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.SetActive(false);

                } else {
                    buyPopUpFailed.SetActive(true);
                    dogSelection.SetActive(false);

                }
                break;
            case 2:

                if (PlayerPrefs.GetInt("TotalCoins") >= 3000) {
                    buyPopUP.BIKECost = 3000;
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.SetActive(false);

                } else {
                    buyPopUpFailed.SetActive(true);
                    dogSelection.SetActive(false);

                }
                break;
            case 3:

                if (PlayerPrefs.GetInt("TotalCoins") >= 5000) {
                    buyPopUP.BIKECost = 5000;
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.SetActive(false);

                } else {
                    buyPopUpFailed.SetActive(true);
                    dogSelection.SetActive(false);

                }
                break;
            case 4:

                if (PlayerPrefs.GetInt("TotalCoins") >= 10000) {
                    buyPopUP.BIKECost = 10000;
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.SetActive(false);

                } else {
                    buyPopUpFailed.SetActive(true);
                    dogSelection.SetActive(false);

                }
                break;
        }
    }
}

/// <summary>
/// Sets the attached Text once at Start from LevelSelection_Script.modeSelection; a mode other than
/// the two tested leaves the authored text unchanged.
/// </summary>
public class showLevelName : MonoBehaviour {
	void Start () {
        if (LevelSelection_Script.modeSelection == "QuickRace")
        {
            GetComponent<Text>().text = "快速竞赛";
        }
        if (LevelSelection_Script.modeSelection == "Tournament")
        {
            GetComponent<Text>().text = "锦标赛";
        }
    }
	
}
