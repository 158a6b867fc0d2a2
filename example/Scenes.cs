// Unity's part: builds the three scenes in code, filling each script's public fields as the scene
// files would, and registers them with the player loop by build index.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // The loaded scene's script object: loading, Mainmainu or GameManager.
    public static GameObject Script;
    /// <summary>
    /// Collider on the Player object that Gameplay builds; tests send it to the zone as the
    /// entering collider.
    /// </summary>
    public static Collider Player;
    /// <summary>
    /// Set by Gameplay to the water renderer's only material, which ScrollingUVs moves and tests
    /// read back.
    /// </summary>
    public static Material Water;

    // The slow-motion zone of the level being played.
    public static GameObject Zone => Script.GetComponent<GameManager>().levels.transform.GetChild(Mainmainu.currentLevel - 1).FindChild("Zone").gameObject;

    /// <summary>
    /// Array position is the build index that SceneManager.LoadScene takes: 0 is the loading
    /// screen, 1 the menu, 2 gameplay.
    /// </summary>
    public static void Register() => PlayerLoop.scenes = new System.Action[] { Loading, Menu, Gameplay };

    /// <summary>
    /// The GameObject constructor registers the object with the player loop. An inactive parent
    /// also hides its children, because activeInHierarchy checks every ancestor.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
            made.transform.parent = parent.transform;
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// Gives each component its own child object, named name; callers reach that object through
    /// .gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

    static GameObject Canvas()
    {
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<CanvasScaler>();
        return canvas;
    }

    static void Loading()
    {
        // Here the canvas is itself the script object, so its CanvasScaler is found on Script.
        Script = Canvas();
        loading screen = Script.AddComponent<loading>();
        screen.LoadingBar = Add<Slider>("LoadingBar", Script);
        screen.load = Add<Text>("load", Script);
    }

    static void Menu()
    {
        GameObject canvas = Canvas();
        // Only this main panel starts active; the other panels start hidden, for Mainmainu to
        // switch on.
        GameObject main = Make("MainManu", canvas);
        Make("PrivacyPolicy", main);
        Script = Make("Mainmainu");
        Script.AddComponent<AudioSource>();
        Mainmainu menu = Script.AddComponent<Mainmainu>();
        menu.mainPanel = main;
        menu.Modespanal = Make("Modes", canvas, false);
        menu.LevelSelectionPanel = Make("LevelSelection", canvas, false);
        menu.SettingsPanel = Make("Settings", canvas, false);
        menu.QuitPanal = Make("Quit", canvas, false);
        menu.loadingPanel = Make("Loading", canvas, false);
        menu.LevelsButton = new Button[10];
        for (int i = 0; i < 10; i++)
            menu.LevelsButton[i] = Add<Button>("Level" + i, menu.LevelSelectionPanel);
        menu.SoundBtn = Add<Image>("SoundBtn", canvas).gameObject;
        menu.musicbtn = Add<Image>("MusicBtn", canvas).gameObject;
        // Sprites carry only a name, which MenuTests compare to see which sprite a button shows.
        menu.SoundOn = new Sprite { name = "SoundOn" };
        menu.SoundOff = new Sprite { name = "SoundOff" };
        menu.musicOn = new Sprite { name = "musicOn" };
        menu.musicOff = new Sprite { name = "musicOff" };
        menu.GunPrice = Add<Text>("GunPrice", canvas);
        menu.TotalCoins = Add<Text>("TotalCoins", canvas);
    }

    static void Gameplay()
    {
        GameObject canvas = Canvas();
        Script = Make("GameManager");
        Script.AddComponent<AudioSource>();
        GameManager game = Script.AddComponent<GameManager>();
        // These three panels are built active; GameplayTests expect them hidden once a level has
        // run.
        game.completePanel = Make("Complete", canvas);
        game.FailPanel = Make("Fail", canvas);
        game.Pusepanal = Make("Pause", canvas);
        game.DinoContPanal = Make("DinoCount", canvas);
        game.DinoCount = Add<Text>("DinoCount", game.DinoContPanal);
        game.Coins = Add<Text>("Coins", game.DinoContPanal);
        game.instractionpanal = Make("Guide0", canvas, false);
        game.instractionpanal1 = Make("Guide1", canvas, false);
        game.instractionpanal2 = Make("Guide2", canvas, false);
        game.instractionpanal3 = Make("Guide3", canvas, false);
        game.instractionpanal4 = Make("Guide4", canvas, false);
        game.level = Make("Level");
        // Level n is child n - 1 of levels and starts hidden, and Zone picks child currentLevel -
        // 1. So level 6 is Level6, with its Start at x 500 and its spawn at (500, 1, 10).
        game.levels = Make("Levels");
        game.doors = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            Make("Area" + (i + 1), game.level);
            GameObject level = Make("Level" + (i + 1), game.levels, false);
            Make("Start", level).transform.position = new Vector3(i * 100, 0, 0);
            // Child order inside a level is Start, Wall, Spawn, Zone, so GetChild(1) is the Wall.
            Add<BoxCollider>("Wall", level);
            GameObject spawn = Make("Spawn", level);
            // FindGameObjectWithTag matches active objects only, so with one level switched on
            // only that level's spawn answers to this tag.
            spawn.tag = "PlayerPos";
            spawn.transform.position = new Vector3(i * 100, 1, 10);
            GameObject zone = Make("Zone", level);
            zone.AddComponent<BoxCollider>().isTrigger = true;
            zone.AddComponent<MapMarker>();
            zone.AddComponent<trigerpartical>();
            // Doors are root objects, not under a level, so they stay active whichever level is
            // shown. Door i is built at (i × 100, 0, 50) with its marker off.
            game.doors[i] = Make("Door" + (i + 1));
            game.doors[i].transform.position = new Vector3(i * 100, 0, 50);
            game.doors[i].AddComponent<MapMarker>().enabled = false;
        }
        GameObject player = Make("Player");
        player.tag = "Player";
        Player = player.AddComponent<BoxCollider>();
        game.PlayerPos = Make("PlayerPos", player).transform;
        GameObject water = Make("Water");
        // Assigning Water inside the array keeps one material shared by the renderer and
        // Scenes.Water.
        water.AddComponent<Renderer>().materials = new[] { Water = new Material() };
        water.AddComponent<ScrollingUVs>();
    }
}
