/*
 * Builds the game's two scenes in code and registers their builders with Engine, which runs one on
 * each load. Engine keeps behaviours asleep while a builder runs, then wakes only the objects left
 * active, so an object made with Inactive gets Awake and OnEnable only when the game later turns
 * it on. Menu wires the rider screen to its pop-ups, level selection, tournament and loading
 * screen. GamePlay lays a closed track and puts the chosen rider, AI cycles, cameras and HUD on
 * it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built in code from the game's classes where Unity would load its scene
/// files. Objects that would only carry art are plain GameObjects.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These names must match the strings given to SceneManager.LoadScene, such as the
        // "GamePlay" that QuickRace stores as loadedLevelName; Engine throws for any other name.
        Engine.RegisterScene("Menu", Menu);
        Engine.RegisterScene("GamePlay", GamePlay);
    }

    /// <summary>The running scene's component of that type, active or not.</summary>
    public static Component Find(Type type) => Engine.Objects.Select(o => o.GetComponent(type)).FirstOrDefault(c => c);

    static GameObject Inactive(string name)
    {
        var o = new GameObject(name);
        o.SetActive(false);
        return o;
    }

    static Text Label(string name, string text)
    {
        var label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // The rider screen, open as after the main menu's Play, with rider 1 shown.
    static void Menu()
    {
        var selection = new GameObject("PlayerSelection");
        var screen = selection.AddComponent<PlayerSelection_Script>();
        screen.buyButton = Inactive("Buy");
        screen.playButton = new GameObject("Play");
        screen.buyPopUpSuccess = Inactive("Buy Success");
        screen.buyPopUpFailed = Inactive("Buy Failed");
        screen.levelSelection = Inactive("Level Selection");
        screen.selectionbikes = new GameObject("Selection Bikes");
        screen.BIKEMeshObjs = Enumerable.Range(1, 4).Select(i => new GameObject("Rider " + i)).ToArray();
        screen.Menu = Inactive("Menu");
        screen.headingText = Label("Heading", "骑手 1");
        screen.infoText = Label("Info", "缓慢");
        screen.BIKEPriceDisplayText = Label("Price", "价格:免费");
        screen.totalScore = Label("Total Coins", "0");
        // This pop-up charges in its OnEnable, so the charge runs only when a purchase turns Buy
        // Success on, not while the scene is built.
        var popUp = screen.buyPopUpSuccess.AddComponent<buyPopUP>();
        popUp.dogSelection = selection;
        popUp.selectionbikes = screen.selectionbikes;

        // Loading stays inactive because its OnEnable loads a scene: turning it on is what starts
        // the race.
        var tournament = Inactive("Tournament");
        var loading = Inactive("Loading");
        loading.AddComponent<Loading_Script>();
        tournament.AddComponent<Tournament_Rounds>().loading = loading;
        foreach (string round in new[] { "Round1", "Round2", "Quater Final", "Semi Final", "Final" })
        {
            var button = new GameObject(round);
            button.AddComponent<Button>();
            button.AddComponent<Animator>();
        }
        var levels = screen.levelSelection.AddComponent<LevelSelection_Script>();
        levels.loading = loading;
        levels.tournament = tournament;
    }

    // A closed track, the chosen rider as the player, five AI cycles, and the race's cameras and HUD.
    static void GamePlay()
    {
        var track = new GameObject("Track").AddComponent<Spline>();
        // The last corner repeats the first, so the five nodes make a closed 60 by 100 rectangle,
        // with t at 0.25, 0.5 and 0.75 on its three far corners.
        var corners = new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 100), new Vector3(60, 0, 100), new Vector3(60, 0, 0), new Vector3(0, 0, 0) };
        track.nodes = corners.Select((p, i) => new GameObject("Node " + (i + 1)).transform).ToArray();
        for (int i = 0; i < corners.Length; i++) track.nodes[i].position = corners[i];
        // There is one value per node, rising evenly with t, so on this track the custom value at
        // any point equals its t.
        track.customValues = new[] { 0f, 0.25f, 0.5f, 0.75f, 1f };

        var dogs = Enumerable.Range(1, 5).Select(i => new GameObject("Dog " + i).transform).ToArray();
        // BIKEIndex from the menu picks the player; an index of 5 or more would throw here.
        var player = dogs[PlayerSelection_Script.BIKEIndex].gameObject;
        foreach (var dog in dogs) dog.gameObject.SetActive(dog.gameObject == player);
        player.tag = "Player";
        player.AddComponent<PlayerAnimator>().spline = track;
        for (int i = 2; i <= 6; i++)
        {
            var cycle = new GameObject("Cycle " + i).AddComponent<AIAnimator>();
            cycle.spline = track;
            // For i = 3 this gives speed 0.026 and offSet 0.03, which places the cycle at (0, 0,
            // 12), 12 percent along the first side.
            cycle.speed = 0.02f + 0.002f * i;
            cycle.offSet = 0.01f * i;
            cycle.transform.position = track.GetPositionOnSpline(cycle.offSet);
        }

        var mainCamera = Inactive("Main Camera");
        var follow = mainCamera.AddComponent<SmoothFollow>();
        follow.target = player.transform;
        follow.Dogs = dogs;
        new GameObject("Timer").AddComponent<Start_timer>().Cam = mainCamera;
        var intro = new GameObject("Intro").AddComponent<Switch_Cam>();
        intro.Cams = new[] { Inactive("Intro Cam 1"), Inactive("Intro Cam 2"), Inactive("Intro Cam 3") };
        intro.cameraMain = mainCamera;
        new GameObject("Speed Button").AddComponent<TouchButtonlogic>();
        new GameObject("HUD").AddComponent<GuiController>();
        var levelName = new GameObject("Level Name");
        levelName.AddComponent<Text>();
        levelName.AddComponent<showLevelName>();

        var marker = new GameObject("Track Marker").AddComponent<SplineAnimatorClosestPoint>();
        marker.spline = track;
        marker.target = player.transform;
        var colour = new GameObject("Colour Marker");
        // The tests read the marker's colour from this renderer's material.
        colour.AddComponent<MeshRenderer>();
        var colourMarker = colour.AddComponent<SplineAnimatorCustomValue>();
        colourMarker.spline = track;
        colourMarker.speed = 0.1f;
    }
}
