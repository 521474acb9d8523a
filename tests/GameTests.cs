/*
 * Plays the game through its public methods and Engine's frame loop, checking what a player would
 * see after each step. Get reaches components whether they are shown or not. Shown, TextOf and At
 * go through GameObject.Find, so they see only active objects. Time moves only through RunFrames
 * and RunSeconds, in 0.02 s frames, so 0.9 s is 45 frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on the example's Menu scene with empty PlayerPrefs and taps through the game
/// as a player would.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        // Statics keep their values from the previous test, so each is reset here; the one frame
        // at the end lets the menu's Start methods run before any tap.
        PlayerPrefs.DeleteAll();
        PlayerSelection_Script.BIKEIndex = 0;
        GuiController.pause = false;
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        Engine.RunFrames(1);
    }

    static T Get<T>() where T : Component => (T)Scenes.Find(typeof(T));
    static bool Shown(string name) => GameObject.Find(name);
    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static Vector3 At(string name) => GameObject.Find(name).transform.position;
    static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

    static void Tap(string button)
    {
        Get<PlayerSelection_Script>().BtnController(button);
        Engine.RunFrames(1);
    }

    static void QuickRace()
    {
        Get<LevelSelection_Script>().BtnController("QuickRace");
        Engine.RunFrames(1);
    }

    [Fact]
    public void BrowsingWrapsRoundTheRidersAndShowsEachOnesTextsAndButtons()
    {
        // Previous from the first rider wraps round to index 3, the fourth rider.
        Tap("Previous");
        Assert.Equal(3, PlayerSelection_Script.BIKEIndex);
        Assert.Equal(new[] { "骑手 4", "更快", "价格:5000" }, new[] { TextOf("Heading"), TextOf("Info"), TextOf("Price") });
        Assert.True(Shown("Rider 4") && !Shown("Rider 1"));
        Assert.True(Shown("Buy") && !Shown("Play"));

        // A purchase flag set from outside the screen is picked up within one frame, swapping Buy
        // for Play.
        PlayerPrefs.SetInt("isBIKE3Purchased", 1);
        Engine.RunFrames(1);
        Assert.True(Shown("Play") && !Shown("Buy"));

        Tap("Next");
        Assert.Equal(0, PlayerSelection_Script.BIKEIndex);
        Assert.Equal("骑手 1", TextOf("Heading"));
        Assert.True(Shown("Rider 1") && !Shown("Rider 4"));
    }

    [Fact]
    public void BuyingTakesThePriceAndUnlocksTheRiderOnlyWhenTheCoinsCoverIt()
    {
        // With 1000 coins, buying the second rider leaves 0, so its price is 1000.
        PlayerPrefs.SetInt("TotalCoins", 1000);
        Tap("Next");
        Tap("Buy");
        Assert.True(Shown("Buy Success") && !Shown("PlayerSelection"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        Get<buyPopUP>().Back();
        Engine.RunFrames(1);
        Assert.True(Shown("Play") && !Shown("Buy") && Shown("Selection Bikes"));

        // The third rider costs more than 2999, so the failure pop-up opens and no coins are
        // taken; only buyPopUP's OnEnable charges.
        PlayerPrefs.SetInt("TotalCoins", 2999);
        Tap("Next");
        Tap("Buy");
        Assert.True(Shown("Buy Failed") && !Shown("Buy Success"));
        Assert.Equal(2999, PlayerPrefs.GetInt("TotalCoins"));
        Tap("buyBack");
        Assert.True(Shown("PlayerSelection") && Shown("Selection Bikes") && !Shown("Buy Failed"));
        Assert.True(Shown("Buy") && !Shown("Play"));
    }

    [Fact]
    public void BackAndEscapeCloseTheScreenAndShowTheMenu()
    {
        Tap("Back");
        Assert.True(Shown("Menu") && !Shown("PlayerSelection") && !Shown("Selection Bikes"));

        // Reloading restores the open rider screen; the Escape release counts for one frame only,
        // because Engine clears released keys at the end of each frame.
        SceneManager.LoadScene("Menu");
        Engine.ReleaseKey(KeyCode.Escape);
        Engine.RunFrames(1);
        Assert.True(Shown("Menu") && !Shown("PlayerSelection") && !Shown("Selection Bikes"));
    }

    [Fact]
    public void PlayOpensLevelSelectionAfterOneSecondWithTheRidersGoFlag()
    {
        Tap("Next");
        Tap("Play");
        // At 45 frames the one-second delay has not yet passed; at 55 frames it has.
        Engine.RunSeconds(0.9f);
        Assert.True(Shown("PlayerSelection") && !Shown("Level Selection"));
        Engine.RunSeconds(0.2f);
        Assert.True(Shown("Level Selection") && !Shown("PlayerSelection"));
        // The flag is named by the rider's index plus one, so index 1 gives GO2.
        Assert.Equal(1, PlayerPrefs.GetInt("GO2"));
    }

    [Fact]
    public void QuickRaceLoadsTheRaceUnderItsName()
    {
        Tap("Play");
        Engine.RunSeconds(1);
        QuickRace();
        // Loading's OnEnable runs outside a frame here, so the race loads at once, inside
        // BtnController.
        Assert.True(Shown("Track"));
        Assert.Equal("快速竞赛", TextOf("Level Name"));
    }

    static void AssertOnlyUnlocked(string round)
    {
        foreach (string name in new[] { "Round1", "Round2", "Quater Final", "Semi Final", "Final" })
        {
            var button = GameObject.Find(name);
            Assert.Equal(name == round, button.GetComponent<Button>().interactable);
            Assert.Equal(name == round, button.GetComponent<Animator>().enabled);
        }
    }

    static void OpenTournament(int storedRound)
    {
        SceneManager.LoadScene("Menu");
        PlayerPrefs.SetInt("round", storedRound);
        Get<LevelSelection_Script>().BtnController("Tournament");
        Engine.RunFrames(1);
    }

    [Fact]
    public void TournamentUnlocksOnlyTheSavedRoundAndPickingOneStartsItsRace()
    {
        OpenTournament(0);
        AssertOnlyUnlocked("Round1");
        OpenTournament(4);
        AssertOnlyUnlocked("Semi Final");
        OpenTournament(6);
        AssertOnlyUnlocked(null);

        Get<Tournament_Rounds>().Round2();
        Engine.RunFrames(1);
        Assert.Equal(2, PlayerPrefs.GetInt("round"));
        Assert.Equal("锦标赛", TextOf("Level Name"));
    }

    [Fact]
    public void TheCountdownHoldsTheRoundsRidersUntilItEndsAndStopsWhilePaused()
    {
        // QuarerFinal loads the race immediately, so the two positions read next are the ones the
        // scene set.
        OpenTournament(3);
        Get<Tournament_Rounds>().QuarerFinal();
        Vector3 held = At("Cycle 3"), free = At("Cycle 2");
        var counts = new List<string>();
        void Run(float seconds)
        {
            // Stepping one frame at a time keeps each frame's GUI labels before the next frame
            // clears them; 0.9 s gives 45 frames.
            for (int i = 0; i < seconds / 0.02f; i++)
            {
                Engine.RunFrames(1);
                counts.AddRange(GUI.Labels);
            }
        }
        Run(0.9f);
        Assert.Empty(counts);
        Run(0.6f);
        // From 1.5 s, one second passes paused: with timeScale 0 Engine's clock stands still, so
        // that second neither draws a label nor counts toward the countdown.
        Get<GuiController>().Pause();
        Run(1);
        Assert.Empty(GUI.Labels);
        Get<GuiController>().Resume();
        Run(2.4f);
        // After 3.9 s of running time, cycle 3 is still held and the player's animator is off
        // while cycle 2 has moved; by 4.1 s both are free.
        Assert.Equal(held, At("Cycle 3"));
        Assert.NotEqual(free, At("Cycle 2"));
        Assert.False(GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAnimator>().enabled);
        Run(0.2f);
        Assert.NotEqual(held, At("Cycle 3"));
        Assert.True(GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAnimator>().enabled);
        Assert.Equal(new[] { "3", "2", "1", " !!" }, counts.Distinct());
    }

    [Fact]
    public void TheIntroShowsItsThreeCamerasInTurnThenTheMainCamera()
    {
        QuickRace();
        string[] cameras = { "Intro Cam 1", "Intro Cam 2", "Intro Cam 3", "Main Camera" };
        // The cumulative times are 1, 2.5, 3.8 and 5.2 s, and at each one exactly the next camera
        // in the list is shown.
        foreach (float seconds in new[] { 1, 1.5f, 1.3f, 1.4f })
        {
            Engine.RunSeconds(seconds);
            Assert.Single(cameras, Shown);
            Assert.True(Shown(cameras[0]));
            cameras = cameras.Skip(1).ToArray();
        }
    }

    [Fact]
    public void HoldingTheSpeedButtonRidesThePlayerAlongTheTrack()
    {
        QuickRace();
        Engine.RunSeconds(4.2f);
        Vector3 start = At("Dog 1");
        Get<TouchButtonlogic>().SpeedButtonDown();
        Engine.RunSeconds(2);
        Assert.Equal(12, TouchButtonlogic.speed);
        // PlayerAnimator sets its speed to 12 × 0.003 = 0.036 from the button, and the track's
        // first side runs along +z.
        Assert.True(At("Dog 1").z > start.z + 5);
        Get<TouchButtonlogic>().SpeedButtonUp();
        Engine.RunSeconds(3);
        Assert.Equal(0, TouchButtonlogic.speed);
    }

    [Fact]
    public void TheChaseCameraFollowsTheChosenRiderFromBehindAndAbove()
    {
        Tap("Next");
        Tap("Next");
        Tap("Play");
        Engine.RunSeconds(1);
        QuickRace();
        var follow = Get<SmoothFollow>();
        // The camera still follows Dog 3 after target is set to Dog 1, since the asserts below
        // read Dog 3.
        follow.target = follow.Dogs[0];
        Engine.RunSeconds(4.2f);
        Get<TouchButtonlogic>().SpeedButtonDown();
        Engine.RunSeconds(2);
        Vector3 rider = At("Dog 3"), camera = At("Main Camera");
        Assert.True(rider.z > 5);
        // The camera must sit about 10 behind on z, level in x and more than 4 above. Its forward
        // vector, scaled to the distance, must end within 0.5 of a point 2.5 above the rider.
        Assert.InRange(rider.z - camera.z, 9.5f, 10.5f);
        Assert.Equal(rider.x, camera.x, 0.1f);
        Assert.True(camera.y > rider.y + 4);
        Vector3 look = GameObject.Find("Main Camera").transform.rotation * Vector3.forward;
        Vector3 toRider = rider + Vector3.up * 2.5f - camera;
        Assert.True(Distance(look * Distance(toRider, Vector3.zero), toRider) < 0.5f);
    }

    [Fact]
    public void TheMarkersFollowTheClosestTrackPointAndTheTracksCustomValue()
    {
        QuickRace();
        Engine.RunSeconds(4.2f);
        Get<TouchButtonlogic>().SpeedButtonDown();
        Engine.RunSeconds(3);
        Assert.True(At("Dog 1").z > 5);
        Assert.True(Distance(At("Dog 1"), At("Track Marker")) < 0.5f);

        Color colour = GameObject.Find("Colour Marker").GetComponent<Renderer>().material.color;
        // r + b = 1 means the colour mixes red and blue by a single weight; because the track's
        // custom value equals t, that weight doubles as the marker's t.
        Assert.Equal(1, colour.r + colour.b, 3);
        Assert.True(colour.b > 0.5f);
        Assert.True(Distance(At("Colour Marker"), Get<Spline>().GetPositionOnSpline(colour.b)) < 0.1f);
    }
}
