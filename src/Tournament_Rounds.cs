/*
 * Shows the tournament ladder. Awake finds the five round buttons by scene name, disables their
 * Button and Animator, and defaults the saved "round" key to 1. Start then unlocks and animates
 * only the button for the saved round. Each handler stores its round number, sets
 * LevelSelection_Script.loadedLevelName to "GamePlay" and activates loading. Start_timer reads the
 * same key to choose which AI cycles are frozen and released.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tournament_Rounds : MonoBehaviour {

    GameObject round1, round2, quarterfinal, semi, finale;
    public GameObject loading;

    void Awake(){

        // GameObject.Find matches active objects by exact name; if one is missing, the calls below
        // throw.
        round1 = GameObject.Find("Round1");
        round2 = GameObject.Find("Round2");
        quarterfinal = GameObject.Find("Quater Final");
        semi = GameObject.Find("Semi Final");
        finale = GameObject.Find("Final");

        round1.GetComponent<Button>().interactable = false;
        round2.GetComponent<Button>().interactable = false;
        quarterfinal.GetComponent<Button>().interactable = false;
        semi.GetComponent<Button>().interactable = false;
        finale.GetComponent<Button>().interactable = false;

        round1.GetComponent<Animator>().enabled = false;
        round2.GetComponent<Animator>().enabled = false;
        quarterfinal.GetComponent<Animator>().enabled = false;
        semi.GetComponent<Animator>().enabled = false;
        finale.GetComponent<Animator>().enabled = false;


        // A missing key reads 0, so the first visit starts at round 1. Setting it in Awake ensures
        // Start, which runs later, sees it.
        if (PlayerPrefs.GetInt("round")==0){
            PlayerPrefs.SetInt("round", 1);

        }

    }
	void Start () {

        // A value outside 1-5 leaves every button locked.
        if (PlayerPrefs.GetInt("round") == 1)
        {
            round1.GetComponent<Button>().interactable = true;
            round1.GetComponent<Animator>().enabled = true;

        }
        if (PlayerPrefs.GetInt("round") == 2)
        {
            round2.GetComponent<Button>().interactable = true;
            round2.GetComponent<Animator>().enabled = true;

        }
        if (PlayerPrefs.GetInt("round") == 3)
        {

            quarterfinal.GetComponent<Button>().interactable = true;
            quarterfinal.GetComponent<Animator>().enabled = true;
        }
        if (PlayerPrefs.GetInt("round") == 4)
        {

            semi.GetComponent<Button>().interactable = true;
            semi.GetComponent<Animator>().enabled = true;

        }
        if (PlayerPrefs.GetInt("round") == 5)
        {

            finale.GetComponent<Button>().interactable = true;
            finale.GetComponent<Animator>().enabled = true;

        }

    }

    /// <summary>
    /// Rounds 1-5 map to Round1, Round2, QuarerFinal, SemiFinal and Final. The level name is set
    /// before loading is activated.
    /// </summary>
    public void Round1()
    {
        PlayerPrefs.SetInt("round", 1);
       
        LevelSelection_Script.loadedLevelName = "GamePlay";
        loading.SetActive(true);
    }
    public void Round2()
    {
        PlayerPrefs.SetInt("round", 2);
        LevelSelection_Script.loadedLevelName = "GamePlay";
        loading.SetActive(true);

    }
    public void QuarerFinal()
    {
        PlayerPrefs.SetInt("round", 3);
        LevelSelection_Script.loadedLevelName = "GamePlay";
        loading.SetActive(true);

    }
    public void SemiFinal()
    {
        PlayerPrefs.SetInt("round", 4);
        LevelSelection_Script.loadedLevelName = "GamePlay";
        loading.SetActive(true);

    }
    public void Final()
    {
        PlayerPrefs.SetInt("round", 5);
        LevelSelection_Script.loadedLevelName = "GamePlay";
        loading.SetActive(true);

    }
}
