/*
 * Shared base class and main-menu tests. Play gives every test a captured log, puts back the
 * statics and saved values the scripts read, and offers helpers to start the game, load a scene,
 * run commands and look up objects by name. MenuTests checks the menu scene: its ad calls, links,
 * exit dialog, the Android back key and the unlocking and paging of the level-select screen.
 */
using UnityEngine;
using Xunit;

// The scripts share static fields, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through its own input, with a fresh log and a first run's saved values.</summary>
public abstract class Play
{
    /// <summary>
    /// Debug.Log writes to Console, which the constructor redirects here, so every engine line a
    /// test checks ends up in this writer.
    /// </summary>
    protected readonly StringWriter log = new();
    protected Player player;

    /// <summary>
    /// xUnit makes a new instance for each test, so this constructor is where statics left over
    /// from an earlier test, such as a timeScale of 0 after a finished level, are reset.
    /// </summary>
    protected Play()
    {
        Console.SetOut(log);
        Time.timeScale = 1;
        Screen.width = 800;
        Screen.height = 480;
        PlaneControl.taskcomplete = PlaneControl.taskfail = false;
        mainmenu.isBackToMainMenu = false;
        PlayerPrefs.SetInt("LevelOpen", 0);
        PlayerPrefs.SetInt("Plane", 0);
    }

    protected void Start(bool android = false) => player = new Player(android);

    /// <summary>
    /// LoadLevel only takes effect at the end of a frame, so the short wait lets the scene load
    /// before any assertion runs.
    /// </summary>
    protected void Level(int scene, bool android = false)
    {
        Start(android);
        Application.LoadLevel(scene);
        Run("wait 0.05");
    }

    protected void Run(params string[] commands) { foreach (var c in commands) player.Do(c); }
    /// <summary>
    /// Last picks the most recently added object with that name when several share it, and throws
    /// when there is none.
    /// </summary>
    protected static GameObject Obj(string name) => Engine.objects.Last(o => o.name == name);
    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();
    /// <summary>
    /// activeInHierarchy is false when the object or any of its parents is inactive.
    /// </summary>
    protected static bool Shown(string name) => Obj(name).activeInHierarchy;
    /// <summary>
    /// Whole lines are compared after TrimEnd, which drops a trailing carriage return, so only
    /// exact lines count.
    /// </summary>
    protected int Count(string line) => log.ToString().Split('\n').Count(l => l.TrimEnd() == line);
}

public class MenuTests : Play
{
    [Fact]
    public void MenuButtonsWork()
    {
        Start();
        // Start-up sets up and shows the banner once and loads three interstitials.
        Assert.Equal(1, Count("ads: set up banner banner-unit at TopLeft"));
        Assert.Equal(1, Count("ads: show banner"));
        Assert.Equal(3, log.ToString().Split('\n').Count(l => l.StartsWith("ads: load interstitial")));
        Run("click feedback", "click moreapps");
        Assert.Contains("browser: open mailto:?subject=Game%20Feedback", log.ToString());
        Assert.Contains("browser: open https://play.google.com/store/apps/developer", log.ToString());
        Run("click exit");
        Assert.True(Shown("exitdialog"));
        Assert.False(Shown("play") || Shown("moreapps") || Shown("feedback") || Shown("exit"));
        Assert.Equal(1, Count("ads: show interstitial interstitial-exit"));
        Run("click no");
        Assert.False(Shown("exitdialog"));
        Assert.True(Shown("play") && Shown("moreapps") && Shown("feedback") && Shown("exit"));
        Run("click play");
        Assert.Equal(1, Application.loadedLevel);
        // The five clicks are feedback, moreapps, exit, no and play, each of which plays the click
        // sound once.
        Assert.Equal(5, Count("speaker: Main Camera plays click once"));
        Assert.Equal(0, Count("ads: show interstitial interstitial-game-end"));
        Run("click back", "wait 0.05");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Count("ads: show interstitial interstitial-game-end"));
    }

    [Fact]
    public void AndroidBackKeyOpensExitDialogAndYesQuits()
    {
        Start(android: true);
        Run("back");
        Assert.True(Shown("exitdialog"));
        Assert.False(Shown("play"));
        Run("click yes");
        Assert.True(Engine.stopped);
        Assert.Contains("OS: quit", log.ToString());
        // Engine.stopped is static, so it is set back here.
        Engine.stopped = false;
    }

    [Fact]
    public void FirstRunUnlocksLevelOneAndPagesStopAtTheEnds()
    {
        Start();
        Run("click play", "wait 0.05");
        // With LevelOpen at 0, level 1 is still playable: its collider is on and its sprite
        // renderer off, the reverse of every other level.
        Assert.True(Get<BoxCollider>("level1").enabled);
        Assert.False(Get<SpriteRenderer>("level1").enabled);
        Assert.All(Scenes.levels.Skip(1), name => Assert.False(Get<BoxCollider>(name).enabled));
        Assert.All(Scenes.levels.Skip(1), name => Assert.True(Get<SpriteRenderer>(name).enabled));
        Assert.Equal(1, Count("ads: show interstitial interstitial-selection"));
        // Clicking left on the first page keeps level 1 in view, and extra right clicks stop on
        // level 5 while every click is still logged.
        Run("click left");
        Assert.True(Shown("level1"));
        Run("click right", "click right", "click right", "click right", "click right");
        Assert.True(Shown("level5"));
        Assert.False(Shown("level4"));
        Assert.Equal(5, Count("right"));
        Run("click level5", "wait 0.05");
        // Level 5 is locked, so clicking it keeps scene 1 loaded.
        Assert.Equal(1, Application.loadedLevel);
        Run("click left");
        Assert.True(Shown("level4"));
    }

    [Fact]
    public void SavedProgressUnlocksLevelsAndAnUnlockedLevelLoads()
    {
        PlayerPrefs.SetInt("LevelOpen", 3);
        Start();
        Run("click play", "wait 0.05");
        // A LevelOpen of 3 unlocks exactly the first three levels.
        Assert.Equal(new[] { true, true, true, false, false }, Scenes.levels.Select(name => Get<BoxCollider>(name).enabled));
        // Pressing a level shows the loading screen, and releasing it loads the scene by name.
        Run("press level1");
        Assert.True(Shown("loading"));
        Run("release");
        Assert.Equal("level1", Application.loadedLevelName);

        PlayerPrefs.SetInt("LevelOpen", 6);
        Level(1, android: true);
        // A saved value of 6 is brought down to 5, the number of levels, and all of them unlock.
        Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
        Assert.All(Scenes.levels, name => Assert.True(Get<BoxCollider>(name).enabled));
        Run("back", "wait 0.05");
        Assert.Equal(0, Application.loadedLevel);
    }
}
