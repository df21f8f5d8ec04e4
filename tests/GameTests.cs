/*
 * Tests that drive Host as a player would, through Open and Command or by calling handlers
 * directly, and then check the captured console text, the active objects, PlayerPrefs and the
 * static game flags. Each test gets a fresh instance whose constructor resets the state that would
 * otherwise leak between tests or runs. Output checks rely on order, because Saw searches all the
 * text written since the test began.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    System.IO.StringWriter console = new();

    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test.
    /// </summary>
    public GameTests()
    {
        // This also deletes the JSON file, so saved counts and levels from earlier runs are gone.
        PlayerPrefs.DeleteAll();
        Advertisement.isInitialized = false;
        LevelHandlerScript.isRewardedVideoClicked = false;
        Time.timeScale = 1;
        System.Console.SetOut(console);
    }

    /// <summary>
    /// Find skips inactive objects, so a hidden dialog counts as not up.
    /// </summary>
    static bool Up(string name) => GameObject.Find(name) != null;

    static bool Over() => GameplayScript.isGameComplete && !GameplayScript.isGameStarted;

    /// <summary>
    /// Follows the joint's connectedBody back to the name of its object.
    /// </summary>
    static string Hinge(string car) => GameObject.Find(car).GetComponent<HingeJoint>().connectedBody.gameObject.name;

    /// <summary>
    /// This matches against everything printed so far, and a "\n" inside the text pins two lines as
    /// adjacent.
    /// </summary>
    bool Saw(string text) => console.ToString().Contains(text);

    [Fact]
    public void RatePromptOnEveryOtherLaunchUntilRated()
    {
        // Across four launches the prompt is expected on launch 2 only.
        for (int launch = 1; launch <= 4; launch++)
        {
            Host.Open("MainMenu");
            Assert.Equal(launch == 2, Up("RateusDialogue"));
        }
    }

    [Fact]
    public void MenuMusicFollowsTheSetting()
    {
        Host.Open("MainMenu");
        // The first launch printed "music on"; with Music set to 1, the next launch prints "music
        // off".
        PlayerPrefs.SetInt("Music", 1);
        Host.Open("MainMenu");
        Assert.True(Saw("[MainMenu] music on\n") && Saw("[MainMenu] music off"));
    }

    [Fact]
    public void MenuInterstitialATenthOfASecondLater()
    {
        Host.Open("MainMenu");
        Assert.True(Advertisement.IsReady("video") && Saw("cached at MainMenu"));
        // At timeScale 1 the clock reads 0.09, short of the 0.1 due time; the next step brings it
        // to 0.11, which is past due.
        Time.Step(0.09f);
        Assert.False(Saw("shown"));
        Time.Step(0.02f);
        Assert.True(Saw("shown at MainMenu\nad loaded"));
    }

    [Fact]
    public void MenuButtons()
    {
        Host.Open("MainMenu");
        Host.Command("more apps");
        Host.Command("yes");
        // "play" loads LevelSelection, which Host builds at the end of that frame.
        Host.Command("play");
        Assert.True(Saw("apps/developer?id=") && Saw("quits") && Saw("[LevelSelection]"));
    }

    [Fact]
    public void RateDialogButtonsHideIt()
    {
        Host.Open("MainMenu");
        foreach (string button in new[] { "not now", "rate us" })
        {
            // Shown directly, since the dialog appears on its own only on some launches.
            Object.FindObjectOfType<BsicFlowScriptHandler>().rateDialogueShow();
            Host.Command(button);
            Assert.False(Up("RateusDialogue"));
        }
        Assert.True(Saw("apps/details?id="));
    }

    [Fact]
    public void LevelStartsAtTheSavedLevel()
    {
        Host.Open("GamePlay");
        Host.Command("win");
        Host.Open("GamePlay");
        // The first open shows level 1; after the win, the next open shows level 2.
        Assert.True(Saw("level 1(Clone)\n") && Saw("level 2(Clone)\n") && Up("envirnment(Clone)"));
        Assert.True(Time.timeScale == 1 && GameplayScript.isGameStarted && !GameplayScript.isGameComplete);
    }

    [Fact]
    public void WinAdvancesTheLevelAfterAnAd()
    {
        Host.Open("GamePlay");
        Host.Command("win");
        // The first win runs without initialized ads; the second runs with them.
        Advertisement.isInitialized = true;
        Host.Command("win");
        Assert.True(Saw("AdMob: interstitial shown\n2\n[GamePlay] music on, level 1(Clone), GameCompleteDialog, NextButton\nUnity Ads"));
        Assert.True(PlayerPrefs.GetInt("total3Levels") == 1 && Over());
    }

    [Fact]
    public void ChainHoldsTheCarsUntilItBreaks()
    {
        Host.Open("GamePlay");
        Assert.True(Hinge("Player") == "Sphere" && Hinge("Car") == "Sphere (19)");
        Host.Command("break");
        Assert.True(Saw("AdMob: interstitial shown\nA joint") && Saw("GamefailDialog") && Over());
        // After the break, the MakeJoint script on Player is disabled.
        Assert.False(GameObject.Find("Player").GetComponent<MakeJoint>().enabled);
    }

    [Fact]
    public void MusicToggleIsSavedForTheMenu()
    {
        // The first pass toggles the music off and the second back on; each time the menu that
        // follows must show the same state.
        foreach (string music in new[] { "off", "on" })
        {
            Host.Open("GamePlay");
            Host.Command("music");
            Host.Open("MainMenu");
            Assert.True(Saw("[GamePlay] music " + music + ", level 1(Clone)\nChartboost: cached at MainMenu\n[MainMenu] music " + music));
        }
    }

    [Fact]
    public void WinDialogButtons()
    {
        // Set before Open so the scene's scripts see both flags from their Start.
        LevelHandlerScript.isRewardedVideoClicked = true;
        Advertisement.isInitialized = true;
        Host.Open("GamePlay");
        Host.Command("win");
        Assert.True(Time.timeScale == 0 && Saw("1\n[GamePlay] music on, level 1(Clone), GameCompleteDialog\n"));
        GameCompletehanlder dialog = Object.FindObjectOfType<GameCompletehanlder>();
        foreach (var (button, scene) in new[] { ((System.Action)dialog.restart, "GamePlay"), (dialog.Home, "MainMenu"), (dialog.Next, "GamePlay") })
        {
            // Setting the scale to 0 first lets the assertion prove that the button restores it to
            // 1; a direct call, unlike Command, leaves SceneManager.loading unbuilt, so it can be
            // checked.
            Time.timeScale = 0;
            button();
            Assert.True(Time.timeScale == 1 && SceneManager.loading == scene);
        }
        dialog.ExitCall();
        Assert.True(Saw("AdMob: interstitial shown\nAdMob: interstitial shown\nUnity Ads: video shown\nthe game quits"));
    }
}
