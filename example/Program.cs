// Does the engine's part for the game: loads its scenes and turns typed lines into a player's taps.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
SceneManager.LoadScene("Menu");
Engine.RunFrames(1);
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    if (words.Length == 0) continue;
    if (words[0] == "wait") Engine.RunSeconds(float.Parse(words[1], CultureInfo.InvariantCulture));
    else if (words[0] == "key")
    {
        Engine.ReleaseKey(Enum.Parse<KeyCode>(words[1]));
        Engine.RunFrames(1);
    }
    else if (!Tap(words)) continue;
    Show();
}

// "Type.Method [argument]": calls that method on the scene's component of that type, as a button's
// click does, then runs one frame.
static bool Tap(string[] words)
{
    string[] name = words[0].Split('.');
    Type type = name.Length == 2 ? typeof(PlayerSelection_Script).Assembly.GetType(name[0]) : null;
    Component target = type == null ? null : Scenes.Find(type);
    var method = target?.GetType().GetMethod(name[1], words.Length > 1 ? new[] { typeof(string) } : Type.EmptyTypes);
    if (method == null)
    {
        Console.WriteLine("There is no " + words[0] + " to tap in this scene.");
        return false;
    }
    method.Invoke(target, words.Skip(1).ToArray());
    Engine.RunFrames(1);
    return true;
}

// What a player would see: the active objects, their texts and positions, and the GUI labels.
static void Show()
{
    foreach (var o in Engine.Objects.Where(o => o.activeSelf))
    {
        var text = o.GetComponent<Text>();
        var p = o.transform.position;
        Console.WriteLine(o.name + (text ? ": " + text.text : "") + (p.x != 0 || p.y != 0 || p.z != 0 ? " at " + p : ""));
    }
    if (GUI.Labels.Count > 0) Console.WriteLine("GUI: " + string.Join(" ", GUI.Labels));
    Console.WriteLine();
}
