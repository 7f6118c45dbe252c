// Does the Unity engine's part for the game's scripts: builds the two scenes in code, as their scene
// files would hold them, and turns typed commands into the clicks and frames the engine would deliver.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Fields shared by the scene builders, Run and State. Loading a scene rebuilds only its own
// fields, so the other scene's fields keep pointing at objects the engine has dropped.
MainMenu menu = null;
GameObject levels = null, failPanel = null, door = null;
Transform cameraSpot = null;
BottleCountForLevelComplete counter = null;
BulletsCountForLevelFail hud = null;
GUIController gui = null;
(string name, GameObject panel)[] panels = null;
MonoBehaviour[] movers = null;

// Children keep creation order, so GetChild(i) returns the i-th child made here.
GameObject Child(GameObject parent, string name, bool shown = true)
{
    var child = new GameObject(name);
    child.transform.parent = parent?.transform;
    child.SetActive(shown);
    return child;
}

Engine.AddScene("MainMenu", () =>
{
    menu = new GameObject("MainMenu").AddComponent<MainMenu>();
    levels = new GameObject("Levels");
    // Children 0 to 19 are the buttons of levels 1 to 20, and children 20 to 38 are the locks of
    // levels 2 to 20 (i = 20 gives "Lock 2"). So level n's lock is child n + 18, which Locked
    // reads; level 1 has no lock.
    for (int i = 0; i < 39; i++) Child(levels, i < 20 ? $"Level {i + 1}" : $"Lock {i - 18}");
    new GameObject("LevelImages").AddComponent<LevelImages>().Levels = levels;
});

Engine.AddScene("GamePlay", () =>
{
    var camera = new GameObject("Main Camera");
    camera.AddComponent<CemraPosition>().cam = camera.AddComponent<Camera>();
    cameraSpot = camera.transform;
    // The panel is hidden before LevelCompleteAds is added, so its OnEnable waits until the panel
    // is shown, and the ad counts only then.
    var complete = Child(null, "LevelCompletePanel", false);
    complete.AddComponent<LevelCompleteAds>();
    failPanel = Child(null, "LevelFailPanel", false);
    failPanel.AddComponent<LevelFailAds>();
    // This panel is active, so GamePlayAds is enabled as soon as it is added, on every build of
    // this scene.
    new GameObject("GamePlayPanel").AddComponent<GamePlayAds>();
    counter = new GameObject("BottleCount").AddComponent<BottleCountForLevelComplete>();
    counter.Bottles = Enumerable.Range(1, 6).Select(i => new GameObject($"Bottle {i}")).ToArray();
    counter.LevelCompletePanel = complete;
    hud = new GameObject("HUD").AddComponent<BulletsCountForLevelFail>();
    hud.Bottles = Child(hud.gameObject, "Bottles").AddComponent<Text>();
    hud.Bullets = Child(hud.gameObject, "Bullets").AddComponent<Text>();
    // The static count survives scene loads, so each build sets it again: a restart or next gives
    // 12 bullets back.
    BulletsCountForLevelFail.bulletCount = 12;
    var ui = new GameObject("UI");
    ui.AddComponent<AudioSource>();
    gui = ui.AddComponent<GUIController>();
    gui.pausePane = Child(ui, "PausePanel", false);
    gui.Tasks = Child(ui, "Tasks");
    for (int i = 0; i < 20; i++) Child(gui.Tasks, $"Task {i + 1}");
    panels = new[] { ("complete", complete), ("fail", failPanel), ("pause", gui.pausePane), ("tasks", gui.Tasks) };
    movers = new MonoBehaviour[]
    {
        new GameObject().AddComponent<BarrelUpDown>(), new GameObject().AddComponent<BarrelUpDown1>(),
        new GameObject().AddComponent<BottleUpDown>(), new GameObject().AddComponent<BoxDoor>(),
        new GameObject().AddComponent<Fan>(), new GameObject().AddComponent<MoveBox>(),
        new GameObject().AddComponent<MoveParaShoot>(),
    };
    door = new GameObject("Door");
    // Children 0 to 2 are shown and 3 and 4 hidden, the layout OpenDoor swaps between.
    for (int i = 0; i < 5; i++) Child(door, $"Door {i}", i < 3);
    door.AddComponent<OpenDoor>();
});

// The engine's physics and the game's gun break a bottle in the game; here a shot does it.
void Shoot()
{
    // Bottles are taken in order. With none left the shot does nothing and costs no bullet.
    var bottle = counter.Bottles.FirstOrDefault(b => b.activeSelf);
    if (bottle == null) return;
    bottle.SetActive(false);
    counter.bottleCounter--;
    BulletsCountForLevelFail.bulletCount--;
}

var clicks = new Dictionary<string, Action>
{
    ["shoot"] = Shoot,
    ["fail"] = () => failPanel.SetActive(true),
    ["pause"] = () => gui.Pause(),
    ["resume"] = () => gui.Resume(),
    ["restart"] = () => gui.Restart(),
    ["next"] = () => gui.Next(),
    ["menu"] = () => gui.Menu(),
    ["tasks"] = () => gui.Countinue_Tasks(),
};

// A shown lock image covers its level's button.
bool Locked(int level) => level > 1 && levels.transform.GetChild(level + 18).gameObject.activeSelf;

string Run(string command, string argument)
{
    // Read before any command loads a scene, so a click is judged by the scene it was typed in.
    bool inMenu = Application.loadedLevel == 0;
    if (command == "frames" || command == "level")
    {
        // A missing, non-numeric or zero argument is refused, so "frames 0" never runs the loop.
        if (!int.TryParse(argument, out int number) || number < 1) return $"{command} needs a number from 1";
        if (command == "frames")
        {
            // The frame loop returns here and does not run the extra frame after the switch.
            for (int i = 0; i < number; i++) Engine.Frame();
            return null;
        }
        if (!inMenu) return "the level buttons are in the menu";
        if (number > 20) return "there are 20 levels";
        if (Locked(number)) return $"level {number} is locked";
        // The gameplay scene is built inside this call; the frame below runs its Start methods,
        // which is when the camera moves to the level's spot.
        menu.PlayLevel(number);
    }
    else if (!clicks.ContainsKey(command)) return $"unknown command {command}";
    else if (inMenu) return $"{command} is played in a level, not in the menu";
    else clicks[command]();
    // Each click is followed by one frame, so its result shows in the State printed next, for
    // example the HUD text after a shot.
    Engine.Frame();
    return null;
}

void State()
{
    // levelNo is static, so back in the menu it still shows the last level played.
    Console.WriteLine($"scene {(Application.loadedLevel == 0 ? "MainMenu" : "GamePlay")}, level {MainMenu.levelNo}");
    if (Application.loadedLevel == 0)
    {
        // Levels 2 to 20, the only ones that have a lock.
        var locked = Enumerable.Range(2, 19).Where(Locked);
        Console.WriteLine("locked levels: " + string.Join(" ", locked));
    }
    else
    {
        Console.WriteLine($"time scale {Time.timeScale}, camera at {cameraSpot.position}");
        Console.WriteLine($"HUD: bottles {hud.Bottles.text}, bullets {hud.Bullets.text}");
        Console.WriteLine("panels shown: " + string.Join(" ", panels.Where(p => p.panel.activeSelf).Select(p => p.name)));
        // A Fan is shown by its angles because it swings; the others are shown by position.
        Console.WriteLine("movers: " + string.Join(", ", movers.Select(m => $"{m.GetType().Name} {(m is Fan ? m.transform.eulerAngles : m.transform.position)}")));
        Console.WriteLine("door children shown: " + string.Join(" ", Enumerable.Range(0, 5).Where(i => door.transform.GetChild(i).gameObject.activeSelf)));
    }
    Console.WriteLine($"ads shown: {AdsManager.Instance.adsShown}");
}

// Index 0 is the menu. The first frame runs Start, so LevelImages can set the locks before the
// first state is printed.
Application.LoadLevel("MainMenu");
Engine.Frame();
State();
string line;
while ((line = Console.ReadLine()) != null)
{
    // Only the first two words are used; any further words are ignored.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    string reply = Run(words[0], words.Length > 1 ? words[1] : null);
    if (reply != null) Console.WriteLine(reply);
    else State();
}
