// Runs the game as Unity would: builds the scenes, starts their objects, delivers clicks and events.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Commands = System.Collections.Generic.Dictionary<string, System.Action>;

public static class Host
{
    /// <summary>
    /// The current scene's command table, replaced by each Open; it is null until the first Open,
    /// so Command can only be called after a scene has been opened.
    /// </summary>
    static Commands commands;

    public static void Main()
    {
        Open("MainMenu");
        // Reads one command per line until Application.Quit sets the quit flag or the input ends.
        for (string line; !Application.quit && (line = Console.ReadLine()) != null; )
        {
            Command(line);
        }
    }

    // A click or event, then a frame of one second; a scene loaded in it is built at its end.
    public static void Command(string line)
    {
        // An unknown command prints a note and returns before Time.Step, so no time passes and no
        // Invoke can fall due.
        if (!commands.TryGetValue(line, out Action action))
        {
            Console.WriteLine("no command \"" + line + "\" here");
            return;
        }
        action();
        // The second is scaled by Time.timeScale, so while the scale is 0 the clock stands still
        // and no Invoke runs.
        Time.Step(1);
        // LoadScene only records the name, so the rest of the click and any due Invokes still run
        // in the old scene; Open then builds the new one and calls Show, which is why Show is
        // skipped here.
        if (SceneManager.loading != null)
        {
            Open(SceneManager.loading);
            return;
        }
        Show();
    }

    public static void Open(string scene)
    {
        // The old scene and its Invokes are gone.
        SceneManager.active = scene;
        // Cleared so the next Command does not reopen the same scene.
        SceneManager.loading = null;
        // Every GameObject adds itself to this static list, so the old scene's objects must go
        // before the builders add the new ones.
        GameObject.scene.Clear();
        Time.invokes.Clear();
        // Any other name, such as "LevelSelection", gets one "level" command that loads GamePlay.
        commands = scene == "MainMenu" ? MainMenu() : scene == "GamePlay" ? GamePlay()
            : new Commands { { "level", () => SceneManager.LoadScene("GamePlay") } };
        // ToList takes a snapshot because Start may create objects and so add to the list being
        // read; hidden dialogs are skipped here and get Start later from SetActive(true).
        GameObject.scene.Where(g => g.activeSelf).ToList().ForEach(g => g.SendMessage("Start"));
        Show();
    }

    // What the screen shows.
    static void Show()
    {
        // && binds tighter than ||, so NextButton is listed only while GameCompleteDialog is
        // active; output looks like "[GamePlay] music on, level 1(Clone), GameCompleteDialog,
        // NextButton".
        var up = GameObject.scene.Where(g => g.activeSelf && (g.name.StartsWith("level ") || g.name.Contains("Dialog")
            || g.name == "NextButton" && GameObject.Find("GameCompleteDialog") != null));
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "] music "
            + (GameObject.Find("BgMusic")?.GetComponent<AudioSource>().isPlaying == true ? "on" : "off") + string.Concat(up.Select(g => ", " + g.name)));
    }

    /// <summary>
    /// The new GameObject joins the scene list, and AddComponent runs the component's Awake before
    /// it returns.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static Commands MainMenu()
    {
        Add<AudioSource>("BgMusic");
        Add<GoogleMobileAdsDemoScript>("Ads");
        BsicFlowScriptHandler menu = Add<BsicFlowScriptHandler>("Menu");
        // The field is set after AddComponent ran Awake, so it is first seen by the Start that
        // Open sends.
        menu.RateusDialogue = new GameObject("RateusDialogue") { activeSelf = false };
        return new Commands
        {
            { "play", menu.playButtonClicked },
            { "more apps", menu.MoreAppsClicked },
            { "rate us", menu.RateUsButtonClicked },
            { "not now", menu.notNowButtonClicked },
            { "yes", menu.YesButtonClicked }
        };
    }

    static Commands GamePlay()
    {
        Add<AudioSource>("BgMusic");
        Add<GoogleMobileAdsDemoScript>("Ads");
        Add<Rigidbody>("Sphere");
        Add<Rigidbody>("Sphere (19)");
        MakeJoint player = Add<HingeJoint>("Player").gameObject.AddComponent<MakeJoint>();
        Add<HingeJoint>("Car").gameObject.AddComponent<MakeJoint>();
        GameplayScript level = Add<GameplayScript>("Level");
        level.GamefailDialog = new GameObject("GamefailDialog") { activeSelf = false };
        level.GameCompleteDialog = new GameObject("GameCompleteDialog") { activeSelf = false };
        // The handler sits on a hidden dialog, so Open's Start passes it by and it starts when the
        // dialog is shown.
        GameCompletehanlder complete = level.GameCompleteDialog.AddComponent<GameCompletehanlder>();
        complete.NextButton = new GameObject("NextButton");
        // "break" sends OnJointBreak with a force of 1000 to every script on Player, as Unity does
        // when a joint snaps.
        return new Commands
        {
            { "music", level.MusicHandler },
            { "win", level.ShowGameComplete },
            { "break", () => player.gameObject.SendMessage("OnJointBreak", 1000f) },
            { "home", complete.Home },
            { "next", complete.Next },
            { "restart", complete.restart },
            { "exit", complete.ExitCall }
        };
    }
}
