// The host's part of the game: what the Unity editor's scenes and prefabs hold. Each builder makes
// one scene's objects with their fields set and their buttons wired as the scene's OnClick lists
// would be; the prefabs are made once and kept by the engine stand-in. Sprites and sounds are
// blank placeholders.
using System.Collections.Generic;
using BrireLio.EasyMonetizer;
using BrireLio.GameDevKit;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Static builders that share the prefabs and level data made by Register. BuildPlayerSelection and
/// BuildGamePlay read those fields, so Register has to run before any scene is built.
/// </summary>
public static class GameScenes
{
    /// <summary>
    /// These stay null until Register runs and are only read afterwards, by the scene builders.
    /// </summary>
    static GameObject GridCellPrefab, HealthWheelPrefab, UICellPrefab, CharacterButtonPrefab;
    /// <summary>
    /// Characters also marks whether Register has run.
    /// </summary>
    static List<Character> Characters;
    static Level[] Levels;

    /// <summary>
    /// Makes the prefabs and registers the five scenes' builders, once.
    /// </summary>
    public static void Register()
    {
        // Characters is set below, so a second call returns before any prefab is made or any scene
        // is registered again.
        if (Characters != null)
        {
            return;
        }
        // The arguments are HP, damage, move speed, attack distance and attack clip length in
        // seconds. The Giant, for example, has 220 HP, 35 damage, speed 3, reach 2.5 and a 1.5
        // second clip.
        GameObject knight = Fighter("Knight", 100, 20, 4, 2, 1);
        GameObject spearman = Fighter("Spearman", 80, 25, 5, 3, 0.8f);
        GameObject giant = Fighter("Giant", 220, 35, 3, 2.5f, 1.5f);
        // The ids 0 to 2 match each entry's index in the list. Each entry wraps the same prefab
        // object that the level armies below spawn, so shop units and enemy units come from one
        // prefab per fighter.
        Characters = new List<Character>
        {
            new Character(0, "Knight", new Sprite { name = "Knight" }, 10, 1, knight),
            new Character(1, "Spearman", new Sprite { name = "Spearman" }, 15, 1, spearman),
            new Character(2, "Giant", new Sprite { name = "Giant" }, 40, 2, giant)
        };
        // Entry 0 is level 1, because PlayerSelection.PlayBtn reads Levels[level - 1]. Three
        // armies match PlayableLevels = 3 in BuildLevelSelection. Unit(giant, 1, 0) puts the giant
        // at row 1, column 0 of Team B's 3x3 grid.
        Levels = new[]
        {
            Army(Unit(knight, 0, 0), Unit(knight, 2, 0)),
            Army(Unit(knight, 0, 0), Unit(spearman, 1, 0), Unit(knight, 2, 0)),
            Army(Unit(giant, 1, 0), Unit(spearman, 0, 1), Unit(spearman, 2, 1))
        };
        // The battle grid's cell is a bare object that carries only GridCell.
        GridCellPrefab = Host.Prefab(() =>
        {
            var cell = new GameObject("Cell");
            cell.AddComponent<GridCell>();
            return cell;
        });
        // The Health-Fill image is a child of the wheel root rather than the root itself.
        HealthWheelPrefab = Host.Prefab(() =>
        {
            GameObject wheel = Ui("HealthWheel", null);
            Graphic<Image>("Health-Fill", wheel.transform);
            return wheel;
        });
        // The EventTrigger is what the console's hover command looks for. The Icon starts
        // disabled.
        UICellPrefab = Host.Prefab(() =>
        {
            GameObject cell = Ui("UICell", null);
            cell.AddComponent<Image>();
            cell.AddComponent<EventTrigger>();
            UICell uiCell = cell.AddComponent<UICell>();
            uiCell.Icon = Graphic<Image>("Icon", cell.transform);
            uiCell.Icon.enabled = false;
            return cell;
        });
        // Name, Price and LockedText start empty, and the Locked overlay starts inactive.
        // PlayerSelection.BuildShop gives each copy its CharacterProperties, calls SetButton and
        // wires SelectItem to the button.
        CharacterButtonPrefab = Host.Prefab(() =>
        {
            Button button = MakeButton("CharacterButton", null);
            CharacterButton item = button.gameObject.AddComponent<CharacterButton>();
            item.Name = Label("Name", button.transform, "");
            item.Icon = Graphic<Image>("Icon", button.transform);
            item.Price = Label("Price", button.transform, "");
            item.Locked = Ui("Locked", button.transform);
            item.LockedText = Label("LockedText", item.Locked.transform, "");
            item.Locked.SetActive(false);
            return button.gameObject;
        });
        // Scenes are registered under their enum names, the same strings that Host.LoadScene and
        // Fader.LoadLevel receive through Scenes.ToString().
        Host.RegisterScene(Scenes.SplashScreen.ToString(), BuildSplashScreen);
        Host.RegisterScene(Scenes.MainMenu.ToString(), BuildMainMenu);
        Host.RegisterScene(Scenes.LevelSelection.ToString(), BuildLevelSelection);
        Host.RegisterScene(Scenes.PlayerSelection.ToString(), BuildPlayerSelection);
        Host.RegisterScene(Scenes.GamePlay.ToString(), BuildGamePlay);
    }

    /// <summary>
    /// The splash screen, and the objects that live through the whole game.
    /// </summary>
    public static void BuildSplashScreen()
    {
        SplashScreen splash = new GameObject("SplashScreen").AddComponent<SplashScreen>();
        splash.NextScene = Scenes.MainMenu;
        splash.WaitTime = 2;
        Label("Logo", Ui("Canvas", null).transform, "BATTLE");

        // GameManager, EasyMonetizer, SFXController and InAppController are built only here. The
        // shown singletons call DontDestroyOnLoad in Awake, so they outlive the splash scene.
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.LevelEndPanel = Ui("LevelEndPanel", manager.transform);
        manager.LevelEndText = Label("LevelEndText", manager.LevelEndPanel.transform, "");
        // Entry 0 is the text that GameLoose(0) shows.
        manager.FailureMessages.Add("YOUR ARMY WAS BEATEN");
        new GameObject("EasyMonetizer").AddComponent<EasyMonetizer>();
        GameObject sound = new GameObject("SFXController");
        SFXController sfx = sound.AddComponent<SFXController>();
        // There are two sources so that one-shot effects play on EffectsSource while MusicSource
        // keeps its looping clip.
        sfx.MusicSource = sound.AddComponent<AudioSource>();
        sfx.EffectsSource = sound.AddComponent<AudioSource>();
        sfx.MusicLoop = new AudioClip { name = "MusicLoop" };
        sfx.LevelSelectedClip = new AudioClip { name = "LevelSelected" };
        sfx.ButtonPressedClip = new AudioClip { name = "ButtonPressed" };
        // Entry 0 must be the ad-removal product, because InAppController.Unlock compares against
        // ProductIDs[0].
        new GameObject("InAppController").AddComponent<InAppController>().ProductIDs = new[] { "remove_ads" };
    }

    public static void BuildMainMenu()
    {
        // Each menu button gets its action first and menu.ButtonPressedFX second; MakeButton adds
        // listeners in the order given.
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.NextScene = Scenes.LevelSelection;
        menu.EnableAd = true;
        menu.SequenceID = 0;
        menu.MoreFunSequenceID = 2;
        Transform canvas = Ui("Canvas", null).transform;
        Label("Title", canvas, "MAIN MENU");
        MakeButton("Play", canvas, menu.PlayBtn, menu.ButtonPressedFX);
        MakeButton("Sandbox", canvas, menu.SandboxBtn, menu.ButtonPressedFX);
        MakeButton("RemoveAds", canvas, menu.RemoveAds, menu.ButtonPressedFX);
        MakeButton("RestorePurchases", canvas, menu.RestorePurchases, menu.ButtonPressedFX);
        MakeButton("RateUs", canvas, menu.ShowRateUs, menu.ButtonPressedFX);
        MakeButton("MoreFun", canvas, menu.MoreFunBtn, menu.ButtonPressedFX);
        MakeButton("ResetSaveData", canvas, menu.ResetSaveData, menu.ButtonPressedFX);
        // The Help and CloseHelp buttons toggle this screen through lambdas. CloseHelp is a child
        // of the screen, so Host.Click reaches it only while the screen is active.
        menu.HelpScreen = Ui("HelpScreen", canvas);
        Label("HelpText", menu.HelpScreen.transform, "Buy fighters, place them on your half of the grid and press Play.");
        MakeButton("Help", canvas, () => menu.HelpScreen.SetActive(true));
        MakeButton("CloseHelp", menu.HelpScreen.transform, () => menu.HelpScreen.SetActive(false));
        // Exit only opens this dialogue. The ExitYes button inside the dialogue is the one that
        // calls menu.Exit.
        menu.ExitDialogue = Ui("ExitDialogue", canvas);
        Label("ExitText", menu.ExitDialogue.transform, "Leave the game?");
        MakeButton("Exit", canvas, () => menu.ExitDialogue.SetActive(true));
        MakeButton("ExitYes", menu.ExitDialogue.transform, menu.Exit);
        MakeButton("ExitNo", menu.ExitDialogue.transform, () => menu.ExitDialogue.SetActive(false));
    }

    /// <summary>
    /// Level buttons "1" to "4", of which three are playable and open as the saved level allows.
    /// </summary>
    public static void BuildLevelSelection()
    {
        LevelSelection selection = new GameObject("LevelSelection").AddComponent<LevelSelection>();
        selection.PreviousScene = Scenes.MainMenu;
        selection.NextScene = Scenes.PlayerSelection;
        selection.PlayableLevels = 3;
        selection.Locked = true;
        selection.UseLevelInfo = true;
        selection.EnableAd = true;
        selection.SequenceID = 1;
        Transform canvas = Ui("Canvas", null).transform;
        selection.LevelsPanel = Ui("LevelsPanel", canvas).transform;
        // Buttons are named by their number, so the console can press one with "click 2". There
        // are four buttons but only three levels in Levels.
        for (int level = 1; level <= 4; level++)
        {
            Button button = MakeButton(level.ToString(), selection.LevelsPanel);
            Label("Level", button.transform, "LEVEL " + level);
        }
        // This cast holds because Ui always builds its object with a RectTransform.
        selection.HighlightObject = (RectTransform)Ui("Highlight", canvas).transform;
        selection.LevelInfoPanel = Ui("LevelInfoPanel", canvas);
        selection.LevelInfoText = Label("LevelInfoText", selection.LevelInfoPanel.transform, "");
        // There are three entries, in the same order as the three armies in Levels.
        selection.LevelInfo = new[]
        {
            new LevelDetails { Info = "Two knights hold the field." },
            new LevelDetails { Info = "A spearman leads two knights." },
            new LevelDetails { Info = "A giant marches with two spearmen." }
        };
        // The loading screen and its FillBar start inactive.
        selection.LoadingScreen = Ui("LoadingScreen", canvas);
        Label("LoadingText", selection.LoadingScreen.transform, "LOADING...");
        selection.FillBar = Graphic<Slider>("FillBar", selection.LoadingScreen.transform);
        selection.LoadingScreen.SetActive(false);
        MakeButton("Play", canvas, selection.PlayLevel, selection.ButtonPressedFX);
        MakeButton("Back", canvas, selection.BackBtn, selection.ButtonPressedFX);
    }

    public static void BuildPlayerSelection()
    {
        PlayerSelection selection = new GameObject("PlayerSelection").AddComponent<PlayerSelection>();
        selection.Characters = Characters;
        selection.CharacterButtonPrefab = CharacterButtonPrefab;
        selection.UICellPrefab = UICellPrefab;
        // A 3x3 grid matches GridManager's Rows and Columns in BuildGamePlay, so a UICell named
        // "row,column" maps to the battle cell with the same indices.
        selection.Rows = 3;
        selection.Columns = 3;
        selection.Coins = 100;
        // GameLevel lives only in this scene and carries the level armies that PlayBtn picks with
        // CurrentLevel - 1.
        selection.GameLevel = new GameObject("GameLevel").AddComponent<GameLevel>();
        selection.GameLevel.Levels = Levels;
        Transform canvas = Ui("Canvas", null).transform;
        selection.ShopPanel = Ui("ShopPanel", canvas).transform;
        selection.GridPanel = Ui("GridPanel", canvas).transform;
        selection.OutlineImage = Graphic<Image>("Outline", canvas).gameObject;
        selection.OutlineImage.SetActive(false);
        selection.CoinsText = Label("Coins", canvas, "");
        selection.LevelInfoText = Label("LevelInfo", canvas, "");
        GDK_Demo demo = new GameObject("GDK_Demo").AddComponent<GDK_Demo>();
        // Choosing Team B lets the player place units only in sandbox mode, because CheckGridValue
        // refuses Team B otherwise. Inside a level, the enemy army comes from Levels.
        MakeButton("TeamA", canvas, () => demo.SwitchPlayer(1));
        MakeButton("TeamB", canvas, () => demo.SwitchPlayer(2));
        // These three buttons, unlike the menus', play no button sound.
        MakeButton("Clear", canvas, selection.ClearBtn);
        MakeButton("Play", canvas, selection.PlayBtn);
        MakeButton("Back", canvas, selection.BackBtn);
    }

    /// <summary>
    /// Two 3x3 grids facing each other 50 units apart, the battle's managers and the camera.
    /// </summary>
    public static void BuildGamePlay()
    {
        GameObject view = new GameObject("Main Camera");
        // The start position (30, 30, -30) lies inside each limit pair set below: x in -20..80, y
        // in 10..50 and z in -60..40.
        view.transform.position = new Vector3(30, 30, -30);
        CameraMovement camera = view.AddComponent<CameraMovement>();
        camera.MoveSpeed = 10;
        camera.RotateSpeed = 30;
        camera.xMinLimit = -20;
        camera.xMaxLimit = 80;
        camera.yMinLimit = 10;
        camera.yMaxLimit = 50;
        camera.zMinLimit = -60;
        camera.zMaxLimit = 40;

        // BattleManager, HealthManager and GridManager share this one object.
        GameObject battle = new GameObject("Battle");
        battle.AddComponent<BattleManager>().UpdateInterval = 0.5f;
        HealthManager health = battle.AddComponent<HealthManager>();
        GridManager grid = battle.AddComponent<GridManager>();
        Transform canvas = Ui("Canvas", null).transform;
        health.HealthWheel = HealthWheelPrefab;
        health.HealthCanvas = Ui("HealthCanvas", canvas).transform;
        // Team A's wheels are tinted mostly blue and Team B's mostly red.
        health.TeamAColor = new Color(0.2f, 0.4f, 1);
        health.TeamBColor = new Color(1, 0.2f, 0.2f);
        grid.Rows = 3;
        grid.Columns = 3;
        grid.Cell = GridCellPrefab;
        grid.TeamA_T = new GameObject("Team:A - Grid").transform;
        grid.TeamB_T = new GameObject("Team:B - Grid").transform;
        // Team A's grid stays at the origin.
        grid.TeamB_T.position = new Vector3(50, 0, 0);
        grid.TeamA_Parent = new GameObject("Team:A - Objects").transform;
        // A yaw of 90 degrees turns forward from +Z to +X, toward Team B at x = 50. The -90
        // degrees below turns Team B toward -X, so the two sides face each other.
        grid.TeamA_Parent.rotation = Quaternion.Euler(0, 90, 0);
        grid.TeamB_Parent = new GameObject("Team:B - Objects").transform;
        grid.TeamB_Parent.rotation = Quaternion.Euler(0, -90, 0);
        grid.TeamAProgress = Graphic<Image>("TeamAProgress", canvas);
        grid.TeamBProgress = Graphic<Image>("TeamBProgress", canvas);
        grid.SandboxFinal = Ui("SandboxFinal", canvas);
        grid.SandboxText = Label("SandboxText", grid.SandboxFinal.transform, "");
        // The sandbox result panel starts hidden.
        grid.SandboxFinal.SetActive(false);
        GDK_Demo demo = new GameObject("GDK_Demo").AddComponent<GDK_Demo>();
        MakeButton("Pause", canvas, demo.PauseTimer);
        MakeButton("Resume", canvas, demo.ResumeTimer);
    }

    /// <summary>
    /// A melee fighter: the AI, its agent and animator (with a clip of clipLength seconds), and a
    /// weapon child.
    /// </summary>
    static GameObject Fighter(string name, float hp, float damage, float speed, float reach, float clipLength)
    {
        return Host.Prefab(() =>
        {
            var fighter = new GameObject(name);
            HumanoidAI ai = fighter.AddComponent<HumanoidAI>();
            // The same damage value goes both to the AI and to the weapon below.
            ai.HP = hp;
            ai.Damage = damage;
            ai.MoveSpeed = speed;
            ai.MaxDelay = 1;
            ai.AttackDistance = reach;
            fighter.AddComponent<NavMeshAgent>();
            // BattleManager turns the animator on as it activates the fighter.
            Animator animator = fighter.AddComponent<Animator>();
            animator.enabled = false;
            // The clip carries the attack length, for example 1.5 seconds for the Giant.
            animator.clip = new AnimationClip { name = name + "Attack", length = clipLength };
            // The weapon is a child object with its own Collider, and its MeleeWeapon carries the
            // damage.
            var weapon = new GameObject("Weapon");
            weapon.transform.SetParent(fighter.transform);
            weapon.AddComponent<Collider>();
            weapon.AddComponent<MeleeWeapon>().Damage = damage;
            return fighter;
        });
    }

    /// <summary>
    /// Row and column are the same indices that BuildGrid encodes in UICell names ("row,column").
    /// </summary>
    static BaseProperties Unit(GameObject fighter, int row, int column)
    {
        return new BaseProperties { ObjToSpawn = fighter, RowIndex = row, ColumnIndex = column };
    }

    /// <summary>
    /// Only Team B is filled here; Team A comes from the player's placements in PlayerSelection.
    /// The params array is copied into a fresh list.
    /// </summary>
    static Level Army(params BaseProperties[] units)
    {
        return new Level { TeamB = new List<BaseProperties>(units) };
    }

    static GameObject Ui(string name, Transform parent)
    {
        // Passing RectTransform to the constructor makes the object's transform a RectTransform,
        // which the Highlight cast in BuildLevelSelection relies on.
        var go = new GameObject(name, typeof(RectTransform));
        // A null parent leaves the object at the root, as canvases and prefab roots are made.
        if (parent != null)
        {
            go.transform.SetParent(parent);
        }
        return go;
    }

    /// <summary>
    /// Any Component works here, not only graphics; it is also used for Slider and Text.
    /// </summary>
    static T Graphic<T>(string name, Transform parent) where T : Component
    {
        return Ui(name, parent).AddComponent<T>();
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Graphic<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// With no actions, the button has no listeners. The level buttons and the CharacterButton
    /// prefab are made this way, and PlayerSelection adds SelectItem later.
    /// </summary>
    static Button MakeButton(string name, Transform parent, params UnityAction[] onClick)
    {
        GameObject go = Ui(name, parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        foreach (UnityAction call in onClick)
        {
            button.onClick.AddListener(call);
        }
        return button;
    }
}
