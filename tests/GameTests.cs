using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps static state, so every test starts from a reset one; the tests of one class run
// one at a time.
public class GameTests
{
    /// <summary>
    /// Set by the scene builders in Scenes, so after each load they point at the newest scene's
    /// objects; tests that check for a rebuild keep the old value first.
    /// </summary>
    GUIController gui;
    CemraPosition camera;
    MainMenu menu;

    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every test; it clears the
    /// game's own statics, which Engine.Reset does not touch.
    /// </summary>
    public GameTests()
    {
        Engine.Reset();
        MainMenu.levelNo = 0;
        BulletsCountForLevelFail.bulletCount = BulletsCountForLevelFail.BottleCount = 0;
        AdsManager.Instance.adsShown = 0;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    /// <summary>
    /// Hidden before any component is added, so a behaviour added later gets its OnEnable only when
    /// the test calls SetActive(true).
    /// </summary>
    static GameObject Hidden()
    {
        var panel = new GameObject();
        panel.SetActive(false);
        return panel;
    }

    static GameObject WithChildren(int count)
    {
        var parent = new GameObject();
        // Children are attached in creation order, so GetChild(i) is the i-th one made.
        for (int i = 0; i < count; i++) new GameObject().transform.parent = parent.transform;
        return parent;
    }

    /// <summary>
    /// The complete panel starts hidden and carries LevelCompleteAds, so showing it counts exactly
    /// one ad.
    /// </summary>
    static BottleCountForLevelComplete Counter()
    {
        var counter = new GameObject().AddComponent<BottleCountForLevelComplete>();
        counter.Bottles = new[] { new GameObject(), new GameObject(), new GameObject(), new GameObject() };
        counter.LevelCompletePanel = Hidden();
        counter.LevelCompletePanel.AddComponent<LevelCompleteAds>();
        return counter;
    }

    // The menu scene, then the gameplay scene with its camera and level UI.
    void Scenes()
    {
        Engine.AddScene("MainMenu", () => menu = new GameObject().AddComponent<MainMenu>());
        Engine.AddScene("GamePlay", () =>
        {
            camera = new GameObject().AddComponent<CemraPosition>();
            var ui = new GameObject();
            ui.AddComponent<AudioSource>();
            gui = ui.AddComponent<GUIController>();
            gui.pausePane = Hidden();
            gui.Tasks = WithChildren(20);
        });
    }

    [Fact]
    public void BarrelGoesDownPausesASecondAndComesBack()
    {
        var barrel = new GameObject().AddComponent<BarrelUpDown>().transform;
        // 27 frames is 0.45 s, enough to reach -1.2. After 55 more frames (1.37 s in all) it is
        // still there, and after 40 more (2.03 s) it is back at 0.
        Frames(27);
        Assert.Equal(-1.2, barrel.position.y, 0.05);
        Frames(55);
        Assert.Equal(-1.2, barrel.position.y, 0.05);
        Frames(40);
        Assert.Equal(0, barrel.position.y, 0.05);
    }

    [Fact]
    public void FanSwingsBetweenMinusAndPlus36Degrees()
    {
        var fan = new GameObject().AddComponent<Fan>().transform;
        // 600 frames is 10 game seconds; the 1.3 degree tolerance allows for the step one frame
        // adds.
        var angles = Enumerable.Range(0, 600).Select(_ => { Engine.Frame(); return fan.eulerAngles.z; }).ToList();
        Assert.Equal(36, angles.Max(), 1.3);
        Assert.Equal(-36, angles.Min(), 1.3);
    }

    [Fact]
    public void BoxSlidesLeftThenBackToHalfAUnitShort()
    {
        var box = new GameObject().AddComponent<MoveBox>().transform;
        var xs = Enumerable.Range(0, 300).Select(_ => { Engine.Frame(); return box.position.x; }).ToList();
        // The turning point is the first frame at the minimum x; only frames after it are searched
        // for the return, so the start at 0 does not count.
        int turn = xs.IndexOf(xs.Min());
        Assert.Equal(-6.5, xs[turn], 0.06);
        Assert.Equal(-0.5, xs.Skip(turn).Max(), 0.06);
    }

    [Fact]
    public void DoorSwapsItsChildrenEverySecond()
    {
        var door = WithChildren(5);
        door.transform.GetChild(3).gameObject.SetActive(false);
        door.transform.GetChild(4).gameObject.SetActive(false);
        door.AddComponent<OpenDoor>();
        bool[] Shown() => Enumerable.Range(1, 4).Select(i => door.transform.GetChild(i).gameObject.activeSelf).ToArray();
        // 55 frames (0.92 s) is before the first swap, 65 (1.08 s) after it, and 125 (2.08 s)
        // after the second. Only children 1 to 4 are compared.
        Frames(55);
        Assert.Equal(new[] { true, true, false, false }, Shown());
        Frames(10);
        Assert.Equal(new[] { false, false, true, true }, Shown());
        Frames(60);
        Assert.Equal(new[] { true, true, false, false }, Shown());
    }

    [Fact]
    public void PausedGameMovesNothing()
    {
        // Set before the objects exist, so Time.time stays 0 and no WaitForSeconds ever ends. The
        // door is checked on every frame, not only at the end.
        Time.timeScale = 0;
        var barrel = new GameObject().AddComponent<BarrelUpDown>().transform;
        var fan = new GameObject().AddComponent<Fan>().transform;
        var box = new GameObject().AddComponent<MoveBox>().transform;
        var door = WithChildren(5);
        door.AddComponent<OpenDoor>();
        for (int i = 0; i < 200; i++)
        {
            Engine.Frame();
            Assert.True(door.transform.GetChild(1).gameObject.activeSelf);
        }
        Assert.Equal(0, barrel.position.y);
        Assert.Equal(0, fan.eulerAngles.z);
        Assert.Equal(0, box.position.x);
    }

    [Fact]
    public void CameraGoesToItsLevelsSpot()
    {
        MainMenu.levelNo = 7;
        var camera = new GameObject().AddComponent<CemraPosition>().transform;
        // One frame runs CemraPosition's Start, which moves the camera to level 7's spot.
        Engine.Frame();
        Assert.Equal(new Vector3(1070.30f, 200.95f, 31.84f), camera.position);
    }

    [Theory]
    [InlineData(1, 0)]
    [InlineData(5, 1)]
    [InlineData(9, 1)]
    [InlineData(18, 2)]
    public void LevelCompletesWithItsBottlesLeft(int level, int left)
    {
        // Leftover bottles per level, as the data shows: 0 for level 1, 1 for levels 5 and 9, 2
        // for level 18. One bottle above the leftover keeps the panel hidden and time running;
        // reaching it shows the panel, stops time and counts one ad.
        MainMenu.levelNo = level;
        var counter = Counter();
        Engine.Frame();
        counter.bottleCounter = left + 1;
        Frames(2);
        Assert.False(counter.LevelCompletePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        counter.bottleCounter = left;
        Frames(3);
        Assert.True(counter.LevelCompletePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, AdsManager.Instance.adsShown);
    }

    [Theory]
    [InlineData(1, "03")]
    [InlineData(5, "02")]
    [InlineData(9, "02")]
    [InlineData(18, "01")]
    public void HudShowsBottlesLessTheLevelsLeftoverAndBullets(int level, string bottles)
    {
        MainMenu.levelNo = level;
        var hud = new GameObject().AddComponent<BulletsCountForLevelFail>();
        hud.Bottles = new GameObject().AddComponent<Text>();
        hud.Bullets = new GameObject().AddComponent<Text>();
        // The bottle text is BottleCount less the level's leftover, in two digits: 3 - 0 gives
        // "03" for level 1, and 3 - 2 gives "01" for level 18.
        BulletsCountForLevelFail.BottleCount = 3;
        BulletsCountForLevelFail.bulletCount = 7;
        Engine.Frame();
        Assert.Equal(bottles, hud.Bottles.text);
        Assert.Equal("07", hud.Bullets.text);
    }

    [Fact]
    public void PauseStopsTimeAndResumeStartsIt()
    {
        Scenes();
        // LoadLevel builds the scene at once with no frame, so the GUI calls act on the new
        // objects straight away.
        Application.LoadLevel("GamePlay");
        gui.Pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(gui.pausePane.activeSelf);
        Assert.Equal(1, AdsManager.Instance.adsShown);
        gui.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.False(gui.pausePane.activeSelf);
    }

    [Fact]
    public void RestartBuildsTheSceneAgainWithTimeRunning()
    {
        Scenes();
        Application.LoadLevel("GamePlay");
        var before = gui;
        gui.Pause();
        // Restart is called while paused, so the timeScale assertion shows that it sets time
        // running again.
        gui.Restart();
        Assert.NotSame(before, gui);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void NextPlaysTheNextLevel()
    {
        Scenes();
        MainMenu.levelNo = 3;
        Application.LoadLevel("GamePlay");
        var before = gui;
        // Next only sets the level and loads the scene; the following frame runs the new camera's
        // Start, which puts it at level 4's spot.
        gui.Next();
        Engine.Frame();
        Assert.Equal(4, MainMenu.levelNo);
        Assert.NotSame(before, gui);
        Assert.Equal(new Vector3(532.650f, 200.956f, 32.211f), camera.transform.position);
    }

    [Fact]
    public void MenuLoadsTheMenuScene()
    {
        Scenes();
        Application.LoadLevel("GamePlay");
        gui.Menu();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ContinueHidesTheTasksWithTimeRunning()
    {
        Scenes();
        Application.LoadLevel("GamePlay");
        Time.timeScale = 0;
        gui.Countinue_Tasks();
        Assert.Equal(1, Time.timeScale);
        Assert.False(gui.Tasks.activeSelf);
        Assert.All(Enumerable.Range(0, 20), i => Assert.False(gui.Tasks.transform.GetChild(i).gameObject.activeSelf));
    }

    [Fact]
    public void PanelsShowAnAdWhenShown()
    {
        var gamePlay = Hidden();
        gamePlay.AddComponent<GamePlayAds>();
        var complete = Hidden();
        complete.AddComponent<LevelCompleteAds>();
        var fail = Hidden();
        fail.AddComponent<LevelFailAds>();
        gamePlay.SetActive(true);
        complete.SetActive(true);
        fail.SetActive(true);
        Assert.Equal(3, AdsManager.Instance.adsShown);
    }

    [Fact]
    public void MenuHidesTheLocksOfTheUnlockedLevels()
    {
        // A stored 4 hides the locks of levels 2 to 4, children 20 to 22. All 20 buttons and the
        // locks of levels 5 to 20 (children 23 to 38) stay shown.
        PlayerPrefs.SetInt("levels", 4);
        var levels = WithChildren(39);
        new GameObject().AddComponent<LevelImages>().Levels = levels;
        Engine.Frame();
        var shown = Enumerable.Range(0, 39).Where(i => levels.transform.GetChild(i).gameObject.activeSelf);
        Assert.Equal(Enumerable.Range(0, 20).Concat(Enumerable.Range(23, 16)), shown);
    }

    [Fact]
    public void LevelButtonPlaysThatLevel()
    {
        Scenes();
        Application.LoadLevel("MainMenu");
        // The scene loads inside PlayLevel, but the camera moves only on the frame that runs its
        // Start.
        menu.PlayLevel(6);
        Engine.Frame();
        Assert.Equal(6, MainMenu.levelNo);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(new Vector3(864.81f, 200.95f, 31.84f), camera.transform.position);
    }

    [Fact]
    public void CompletedLevelUnlocksTheNextOne()
    {
        MainMenu.levelNo = 3;
        var counter = Counter();
        Engine.Frame();
        // Completing level 3 stores 4. The same counter then runs for level 2 and for level 20,
        // and the stored value neither drops nor rises above 20.
        counter.bottleCounter = 0;
        Engine.Frame();
        Assert.Equal(4, PlayerPrefs.GetInt("levels"));
        MainMenu.levelNo = 2;
        Engine.Frame();
        Assert.Equal(4, PlayerPrefs.GetInt("levels"));
        PlayerPrefs.SetInt("levels", 20);
        MainMenu.levelNo = 20;
        Engine.Frame();
        Assert.Equal(20, PlayerPrefs.GetInt("levels"));
    }
}
