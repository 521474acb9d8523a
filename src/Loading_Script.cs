using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loading screen. Turning it on loads the scene named by LevelSelection_Script.loadedLevelName.
/// </summary>
public class Loading_Script : MonoBehaviour {
    void OnEnable() {
        SceneManager.LoadScene(LevelSelection_Script.loadedLevelName);
    }
}
