using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    PlayerSelection_Script screen;
    GameObject success, failed;

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        PlayerSelection_Script.BIKEIndex = 0;
        Engine.RegisterScene("Buy", () => {
            var o = new GameObject("PlayerSelection");
            screen = o.AddComponent<PlayerSelection_Script>();
            success = new GameObject("Buy Success");
            failed = new GameObject("Buy Failed");
            success.SetActive(false);
            failed.SetActive(false);
            screen.buyButton = new GameObject("Buy");
            screen.playButton = new GameObject("Play");
            screen.buyPopUpSuccess = success;
            screen.buyPopUpFailed = failed;
            screen.selectionbikes = new GameObject("Selection Bikes");
            screen.BIKEMeshObjs = new[] { new GameObject("Rider 1"), new GameObject("Rider 2"), new GameObject("Rider 3"), new GameObject("Rider 4") };
            screen.BIKEPriceDisplayText = new GameObject("Price").AddComponent<Text>();
            screen.headingText = new GameObject("Heading").AddComponent<Text>();
            screen.infoText = new GameObject("Info").AddComponent<Text>();
            screen.totalScore = new GameObject("Total Coins").AddComponent<Text>();
            var popUp = success.AddComponent<buyPopUP>();
            popUp.dogSelection = o;
            popUp.selectionbikes = screen.selectionbikes;
        });
        SceneManager.LoadScene("Buy");
        Engine.RunFrames(1);
    }

    [Fact]
    public void BuyTakesThePriceAndUnlocksTheRiderOnlyWhenTheCoinsCoverIt()
    {
        PlayerPrefs.SetInt("TotalCoins", 1000);
        screen.BtnController("Next");
        screen.BtnController("Buy");
        Assert.True(success.activeSelf);
        Assert.False(screen.gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        success.GetComponent<buyPopUP>().Back();
        Assert.True(screen.playButton.activeSelf);
        Assert.False(screen.buyButton.activeSelf);

        screen.BtnController("Next");
        screen.BtnController("Buy");
        Assert.True(failed.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("isBIKE2Purchased"));
    }
}
