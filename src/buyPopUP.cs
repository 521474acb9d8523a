using UnityEngine;

/// <summary>
/// Purchase success pop-up. Opening it pays BIKECost, set by PlayerSelection_Script, and unlocks
/// the current rider.
/// </summary>
public class buyPopUP : MonoBehaviour {
    public static int BIKECost;
    public GameObject dogSelection, selectionbikes;

    void OnEnable() {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - BIKECost);
        PlayerPrefs.SetInt("isBIKE" + PlayerSelection_Script.BIKEIndex + "Purchased", 1);
    }

    public void Back() {
        gameObject.SetActive(false);
        dogSelection.SetActive(true);
        selectionbikes.SetActive(true);
    }
}
