using UnityEngine;

/// <summary>
/// Level selection screen that PlayerSelection_Script's Play opens. The static fields carry the
/// choice into the race scene.
/// </summary>
public class LevelSelection_Script : MonoBehaviour {
    public static string modeSelection;
    public static string loadedLevelName;
    public GameObject loading, tournament;

    public void BtnController(string btnName) {

        switch (btnName) {
            case "QuickRace":
                modeSelection = "QuickRace";
                loadedLevelName = "GamePlay";
                loading.SetActive(true);
                break;

            case "Tournament":
                modeSelection = "Tournament";
                tournament.SetActive(true);
                gameObject.SetActive(false);
                break;
        }
    }
}
