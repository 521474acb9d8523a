/*
 * Turns a held button into a static speed. While pressed, timeGame rises by twice smoothDeltaTime
 * each frame up to about 5; when released, it falls back toward 0. The value is bucketed into
 * speeds 0, 4, 6, 8 and 12 in the static speed field.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TouchButtonlogic : MonoBehaviour
{
    // Use this for initialization

	void Start () {
        // speed is static and would otherwise keep its last value from a previous instance.
        speed = 0f;
    }

    // Update is called once per frame
    public float timeGame;
    public static float speed = 0;
    public bool SpeedBool;
    void Update()
    {
        if (SpeedBool != true)
        {
            if (timeGame >= 0f)
            {
                timeGame -= Time.smoothDeltaTime * 2;

                // Buckets: ≤0.5→0, ≤0.7→4, ≤1→6, ≤2→8, ≤3→12; for example, 1.5 gives 8. Above 3
                // speed is left unchanged, so it stays 12.
                if (timeGame <= 0.5f)
                {
                    speed = 0;
                }
                else if (timeGame<= 0.7f) {
                    speed = 4f;
                } else if (timeGame <= 1f) {
                    speed = 6f;
                } else if (timeGame <= 2f) {
                    speed = 8f;
                } else if (timeGame <= 3f) {
                    speed = 12f;
                }
            }
        }
        else
        {
            // The bound is checked before adding, so timeGame can end slightly above 5; likewise
            // it can fall slightly below 0 when released.
            if (SpeedBool == true && timeGame <= 5f)
            {

                timeGame += Time.smoothDeltaTime * 2;
                if (timeGame <= 0.5f)
                {
                    speed = 0;
                }
                else if (timeGame <= 0.7f) {
                    speed = 4f;
                } else if (timeGame <= 1f) {
                    speed = 6f;
                } else if (timeGame <= 2f) {
                    speed = 8f;
                } else if (timeGame <= 3f) {
                    speed = 12f;
                }


            }
        }

    }

    /// <summary>
    /// These only set the hold state; Update does all the ramping.
    /// </summary>
    public void SpeedButtonUp() {
        SpeedBool = false;
    }
    public void SpeedButtonDown() {
        SpeedBool = true;
    }
    

}
