/*
 * Runs a five-second race start. Start freezes the player and a set of AI cycles, found by name
 * and chosen by mode and tournament round. FixedUpdate counts timeRemaining down, and OnGUI draws
 * the countdown scaled from a 1024×768 layout. Once one second or less remains, OnGUI shows " !!",
 * re-enables the same cycles, activates Cam and schedules the timer to hide. The static start, off
 * and padle_anim fields expose the start state to other scripts.
 */
using UnityEngine;

public class Start_timer : MonoBehaviour
{
	public static bool start;
	public Vector3 scale;
	public float originalWidth = 1024f;
	public  float originalHeight = 768f;
	/// <summary>
	/// OnGUI branches on this float; timeint is only the truncated number it displays.
	/// </summary>
	private  float timeRemaining = 5;
	private  int timeint;
	public GUIStyle font;
	public static bool off;
	public bool hidetimer;
	public GameObject Cam;
    public GameObject PlayerCycle;
    public static bool padle_anim;
	void Start ()
	{
		padle_anim=false;
		hidetimer = false;
		timeint = 0;
        off = false;
        PlayerCycle = GameObject.FindGameObjectWithTag("Player");
        // QuickRace and tournament round 1 freeze Cycle 2-6, round 2 freezes 3-6, round 3 freezes
        // 3, 5 and 6, round 4 freezes 5 and 6, and round 5 freezes only 6; the player is frozen in
        // every case. Other round values freeze nothing. A cycle that is inactive or missing makes
        // GameObject.Find return null, so the call throws.
        if (LevelSelection_Script.modeSelection == "QuickRace"){

            GameObject.Find("Cycle 2").GetComponent<AIAnimator>().enabled =false;
            GameObject.Find("Cycle 4").GetComponent<AIAnimator>().enabled = false;

            GameObject.Find("Cycle 3").GetComponent<AIAnimator>().enabled = false;
            GameObject.Find("Cycle 5").GetComponent<AIAnimator>().enabled = false;
            GameObject.Find("Cycle 6").GetComponent<AIAnimator>().enabled = false;
            PlayerCycle.GetComponent<PlayerAnimator>().enabled =false;

        }
        if (LevelSelection_Script.modeSelection == "Tournament")
        {
            // These sets must match the ones OnGUI re-enables, or a frozen cycle never starts.
            if (PlayerPrefs.GetInt("round") == 1)
            {

                GameObject.Find("Cycle 2").GetComponent<AIAnimator>().enabled = false;
                GameObject.Find("Cycle 4").GetComponent<AIAnimator>().enabled = false;

                GameObject.Find("Cycle 3").GetComponent<AIAnimator>().enabled = false;
                GameObject.Find("Cycle 5").GetComponent<AIAnimator>().enabled = false;
                GameObject.Find("Cycle 6").GetComponent<AIAnimator>().enabled = false;
                PlayerCycle.GetComponent<PlayerAnimator>().enabled = false;

            }
            if (PlayerPrefs.GetInt("round") == 2)
            {
              
                GameObject.Find("Cycle 4").GetComponent<AIAnimator>().enabled = false;

                GameObject.Find("Cycle 3").GetComponent<AIAnimator>().enabled = false;
                GameObject.Find("Cycle 5").GetComponent<AIAnimator>().enabled = false;
                GameObject.Find("Cycle 6").GetComponent<AIAnimator>().enabled = false;
                PlayerCycle.GetComponent<PlayerAnimator>().enabled = false;

            }
            if (PlayerPrefs.GetInt("round") == 3)
            {

                GameObject.Find("Cycle 3").GetComponent<AIAnimator>().enabled = false;
                GameObject.Find("Cycle 5").GetComponent<AIAnimator>().enabled = false;
                GameObject.Find("Cycle 6").GetComponent<AIAnimator>().enabled = false;
                PlayerCycle.GetComponent<PlayerAnimator>().enabled = false;

            }
            if (PlayerPrefs.GetInt("round") == 4)
            {
                GameObject.Find("Cycle 5").GetComponent<AIAnimator>().enabled = false;
                GameObject.Find("Cycle 6").GetComponent<AIAnimator>().enabled = false;
                PlayerCycle.GetComponent<PlayerAnimator>().enabled = false;

            }
            if (PlayerPrefs.GetInt("round") == 5)
            {
                GameObject.Find("Cycle 6").GetComponent<AIAnimator>().enabled = false;
                PlayerCycle.GetComponent<PlayerAnimator>().enabled = false;

            }
        }


    }
	void FixedUpdate ()
	{
		
		// Inside FixedUpdate, Time.deltaTime returns the fixed timestep. The cast truncates, so
		// 3.6 s remaining displays as "3".
		timeRemaining -= Time.deltaTime;
		timeint = (int)timeRemaining;
	}		
	void off_time(){
		hidetimer = true;
	}
	void OnGUI ()
	{		
		// On a 2048×1536 screen both scales are 2, so every design coordinate doubles.
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // calculate vert scale
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		// Once off_time has run, this block draws nothing and re-enables nothing.
		if(hidetimer!=true){
			if (timeRemaining > 1) {

				start = false;
				// The number shows only while 1 < timeRemaining ≤ 4, e.g. 2.5 shows "2", so the
				// count seen is 3, 2, 1. It is hidden while GuiController.pause is true.
				if (timeRemaining <= 4) {
					padle_anim=false;
					if (!GuiController.pause) {
						// Centred rectangle at (462, 334) in 1024×768 design units.
						GUI.Label (new Rect (originalWidth / 2 - 50, originalHeight/2-50, 50, 50),  (System.Convert.ToString (timeint)), font);

					}
				}

			} else {

				// This branch repeats on every OnGUI call until off_time sets hidetimer 0.5 s
				// later. Each pass sets the same enabled states again and queues another Invoke.
				padle_anim = true;
				GUI.Label (new Rect (originalWidth / 2 - 50, originalHeight / 2 - 50, 50, 50), " !!", font);
				Invoke ("off_time", 0.5f);

                // The same mode and round sets that Start froze.
                if (LevelSelection_Script.modeSelection == "QuickRace")
                {
                    GameObject.Find("Cycle 2").GetComponent<AIAnimator>().enabled = true;
                    GameObject.Find("Cycle 4").GetComponent<AIAnimator>().enabled = true;

                    GameObject.Find("Cycle 3").GetComponent<AIAnimator>().enabled = true;
                    GameObject.Find("Cycle 5").GetComponent<AIAnimator>().enabled = true;
                    GameObject.Find("Cycle 6").GetComponent<AIAnimator>().enabled = true;
                    PlayerCycle.GetComponent<PlayerAnimator>().enabled = true;

                }
                if (LevelSelection_Script.modeSelection == "Tournament")
                {

                    if (PlayerPrefs.GetInt("round") == 1)
                    {

                        GameObject.Find("Cycle 2").GetComponent<AIAnimator>().enabled = true;
                        GameObject.Find("Cycle 4").GetComponent<AIAnimator>().enabled = true;

                        GameObject.Find("Cycle 3").GetComponent<AIAnimator>().enabled = true;
                        GameObject.Find("Cycle 5").GetComponent<AIAnimator>().enabled = true;
                        GameObject.Find("Cycle 6").GetComponent<AIAnimator>().enabled = true;
                        PlayerCycle.GetComponent<PlayerAnimator>().enabled = true;

                    }
                    if (PlayerPrefs.GetInt("round") == 2)
                    {

                        GameObject.Find("Cycle 4").GetComponent<AIAnimator>().enabled = true;

                        GameObject.Find("Cycle 3").GetComponent<AIAnimator>().enabled = true;
                        GameObject.Find("Cycle 5").GetComponent<AIAnimator>().enabled = true;
                        GameObject.Find("Cycle 6").GetComponent<AIAnimator>().enabled = true;
                        PlayerCycle.GetComponent<PlayerAnimator>().enabled = true;

                    }
                    if (PlayerPrefs.GetInt("round") == 3)
                    {

                        GameObject.Find("Cycle 3").GetComponent<AIAnimator>().enabled = true;
                        GameObject.Find("Cycle 5").GetComponent<AIAnimator>().enabled = true;
                        GameObject.Find("Cycle 6").GetComponent<AIAnimator>().enabled = true;
                        PlayerCycle.GetComponent<PlayerAnimator>().enabled = true;

                    }
                    if (PlayerPrefs.GetInt("round") == 4)
                    {
                        GameObject.Find("Cycle 5").GetComponent<AIAnimator>().enabled = true;
                        GameObject.Find("Cycle 6").GetComponent<AIAnimator>().enabled = true;
                        PlayerCycle.GetComponent<PlayerAnimator>().enabled = true;

                    }
                    if (PlayerPrefs.GetInt("round") == 5)
                    {
                        GameObject.Find("Cycle 6").GetComponent<AIAnimator>().enabled = true;
                        PlayerCycle.GetComponent<PlayerAnimator>().enabled = true;

                    }
                }

				if (timeRemaining <= 5) {
					Cam.SetActive (true);

				}
			}
		}
		
		// restore matrix before returning
		GUI.matrix = svMat; 
	}
}
