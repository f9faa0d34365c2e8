/*
 * Wraps one run of the scene for xUnit facts. The constructor points the static PlayerPrefs at a
 * prefs file, seeds saved values, builds the Scene and clears the played-sound record. Tests then
 * feed it text commands through Do, which returns the same Game so calls chain. Read-back helpers
 * find the front animal's kind, the houses in screen order and the arrow for a kind. PlayerPrefs
 * and the played-sound record are static and shared by every Game, so the assembly turns off
 * parallel test runs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scene that example/ builds, driven by the same typed commands, on PlayerPrefs of its own
public class Game
{
    public readonly Scene scene;
    public readonly GameManager gM;
    public readonly StringWriter output = new StringWriter();
    public readonly string prefs;

    public Game(string prefs = null, Dictionary<string, float> saved = null)
    {
        // A random temp name points at a file that does not exist yet, so the path setter starts
        // from an empty dictionary; passing an earlier Game's prefs instead reloads what that game
        // saved.
        this.prefs = prefs ?? Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        PlayerPrefs.path = this.prefs;
        // The path is set first because each SetFloat writes the file at once, and the Scene built
        // below can then read the seeded values.
        foreach (KeyValuePair<string, float> pair in saved ?? new Dictionary<string, float>())
        {
            PlayerPrefs.SetFloat(pair.Key, pair.Value);
        }
        scene = new Scene(output);
        gM = scene.gameManager;
        // Emptied after the scene is built, so sound asserts start from a blank record.
        AudioSource.played.Clear();
    }

    public Game Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            scene.Command(command);
        }
        return this;
    }

    public static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

    // from the opening to a running game of the stage, its animals queued
    public Game Start(int stage)
    {
        Do("click OpeningStartButton", "wait 0.1", "click Stage" + stage + "Button");
        // Polls in 0.1 s steps, giving stage start at most 100 steps (10 s of game time) to clear
        // startFlag.
        for (int i = 0; i < 100 && gM.startFlag; i++)
        {
            Do("wait 0.1");
        }
        Assert.False(gM.startFlag);
        return Do("wait 0.2");
    }

    /// <summary>
    /// Checks the condition before each 0.1 s wait and asserts it once more at the end; with 14
    /// seconds it waits at most about 140 times.
    /// </summary>
    public void WaitFor(System.Func<bool> condition, float seconds)
    {
        for (float waited = 0; waited < seconds && !condition(); waited += 0.1f)
        {
            Do("wait 0.1");
        }
        Assert.True(condition());
    }

    /// <summary>
    /// After 2 swipes, for example, the front animal is Animal3.
    /// </summary>
    public GameObject Front => GameObject.Find("Animal" + (gM.swipeAnimalCount + 1));

    // LORRETRO's and ALSARO's art keeps their older names KENTO and MAO
    public string FrontKind()
    {
        string body = Front.transform.Find("bodyObj").GetComponent<SpriteRenderer>().sprite.name.Replace("body", "");
        return body == "KENTO" ? "LORRETRO" : body == "MAO" ? "ALSARO" : body;
    }

    // the houses from left to right, as they stand on screen
    public List<string> Houses()
    {
        Transform list = gM.houseListGameObject.transform;
        // Orders by x position rather than child order, since houses move when they swap.
        return Enumerable.Range(0, list.childCount).Select(list.GetChild)
            .OrderBy(house => house.position.x).Select(house => house.name.Replace("House", "")).ToList();
    }

    public string Arrow(string kind)
    {
        List<string> houses = Houses();
        // The arrow set depends on the house count, and the kind's left-to-right index picks one:
        // with three houses, a kind in the middle gets CenterArrow. A kind not on screen gives
        // index -1, which throws.
        string[] arrows = houses.Count == 2 ? new[] { "LeftArrow", "RightArrow" }
            : houses.Count == 3 ? new[] { "LeftArrow", "CenterArrow", "RightArrow" }
            : new[] { "LeftArrow", "CenterLeftArrow", "CenterRightArrow", "RightArrow" };
        return arrows[houses.IndexOf(kind)];
    }

    public string WrongArrow() => Arrow(Houses().First(kind => kind != FrontKind()));

    /// <summary>
    /// The 0.45 s wait comes before any later call reads the front animal again.
    /// </summary>
    public Game TapRight() => Do("tap " + Arrow(FrontKind()), "wait 0.45");

    public Game FinishAndRestart()
    {
        // Up to 45 s of game time is allowed for the finish screen's restart button.
        WaitFor(() => gM.reStartButtonGameObject.activeInHierarchy, 45);
        return Do("click ReStartButton");
    }

    public static string Text(string name) => Get<Text>(name).text;
}
