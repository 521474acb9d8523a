/*
 * Pausing sets the shared pause flag and stops scaled time; resuming clears the flag and restores
 * normal speed.
 */
using UnityEngine;

/// <summary>
/// The race's on-screen controls.
/// </summary>
public class GuiController : MonoBehaviour
{
    public static bool pause;

    public void Pause()
    {
        pause = true;
        Time.timeScale = 0;
    }

    public void Resume()
    {
        pause = false;
        Time.timeScale = 1;
    }
}
