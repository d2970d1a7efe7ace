/*
 * Builds each scene in code when Host.LoadScene passes its name. Build picks a builder from the
 * table, or Level for numbered names, and each builder makes GameObjects through helpers that
 * stack: Obj places an object, Shape adds a Renderer, Box adds a BoxCollider, and Button sizes and
 * places a box. Since the host runs Awake only after the builder returns, builders can wire lists,
 * clips and prefab arrays in any order. Prefabs are built as ordinary objects and then
 * deactivated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The scene table: each scene built in code with what its scripts look up. Names match without
/// regard to case; a name with no builder gives an empty scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The top of the track: PlayerController puts a standing player back at y 6.296869 after a
    /// slide, with its collider's bottom 0.26 below that.
    /// </summary>
    public const float TrackTop = 6.036869f;

    /// <summary>
    /// Keys ignore case, so "menupage" finds MenuPage just as "MenuPage" does.
    /// </summary>
    static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase)
    {
        { "Intro", Intro },
        { "SplashScreen", () => Obj("Splash", 0, 0).AddComponent<NextScreen>() },
        { "Menu", Menu },
        { "MenuPage", MenuPage },
        { "LevelSelection", LevelSelection },
        { "MainMenu", MainMenu },
        { "Settings", Settings },
    };

    public static void Build(string name)
    {
        Action build;
        // A table name wins first. Otherwise a name such as "level12" or "Level3" matches the
        // pattern, and every numbered level gets the same layout. Any other name builds nothing,
        // so only objects kept over loads remain.
        if (builders.TryGetValue(name, out build))
            build();
        else if (Regex.IsMatch(name, @"^Level\d+$", RegexOptions.IgnoreCase))
            Level();
    }

    static void Intro()
    {
        Obj("Intro", 0, 0).AddComponent<IntroToSplash>();
        BackgroundSound();
    }

    /// <summary>
    /// Intro and Menu share this. One object holds the music source and the two soundtracks given
    /// to SoundManager.
    /// </summary>
    static void BackgroundSound()
    {
        GameObject sound = Obj("BGSound", 0, 0);
        sound.AddComponent<BGSound>();
        sound.AddComponent<AudioSource>().clip = Clip("music");
        sound.AddComponent<SoundManager>().SoundTracks = new[] { Clip("soundtrack1"), Clip("soundtrack2") };
    }

    static void Menu()
    {
        Obj("Menu", 0, 0).AddComponent<SoundPlay>();
        BackgroundSound();
    }

    static void MenuPage()
    {
        MainCamera(0, 0, -10);
        Obj("MenuInterface", 0, 0).AddComponent<MenuInterface>();
        Button("Play", 0, 0, tag: "Play");
    }

    static void LevelSelection()
    {
        MainCamera(0, 0, -10).AddComponent<GameManager>();
        var ui = Obj("LevelSelectionUI", 0, 0).AddComponent<LevelSelectionUI>();
        ui.LevelCost = new List<int> { 0, 5000, 10000, 15000, 20000, 25000 };
        ui.CurrentLevel = new List<GameObject>();
        for (int i = 1; i <= 6; i++)
        {
            // Level cards sit 6 apart along x: LV1 at 0 and LV6 at 30. LevelCost[i - 1] is card
            // i's price, so LV2 shows "5000".
            GameObject level = Obj("LV" + i, 6 * (i - 1), 2);
            ui.CurrentLevel.Add(level);
            Obj("Selected", 0, 3, parent: level);
            Button("Level" + i, 0, 0, parent: level, width: 4, height: 4);
            // At z -1 the lock box is nearer the camera's z of -10 than the level box at the same
            // x and y.
            Button("Lock" + i, 0, 0, -1, level, width: 4, height: 4);
            // The first card gets no buy button, price, popup or unlock marker.
            if (i == 1)
                continue;
            Button("Buy" + i, 0, -3, parent: level);
            Text("totalCoin" + i, ui.LevelCost[i - 1].ToString(), 0, -4.5f, level);
            Obj("Lock" + i + "PopUp", 0, 7);
            Obj("UnLocked" + i, 0, 8);
        }
        Obj("NotSelected", 0, -7);
        Button("Prev", -13, -6, -2, tag: "Prev");
        Button("Next", 13, -6, -2, tag: "Next");
        Button("NextScene", 10, -9, -2, tag: "NextScene");
        Button("BackToMain", -10, -9, -2);
    }

    static void MainMenu()
    {
        MainCamera(0, 0, -10).AddComponent<GameManager>();
        var select = Obj("ExamplePrevNext", 0, 0).AddComponent<ExamplePrevNext>();
        select.PlayerCost = new List<int> { 0, 300, 600 };
        select.CurrentPlayer = new List<GameObject>();
        for (int i = 1; i <= 3; i++)
        {
            // Character cards at x -5, 0 and 5 are buttons themselves and also parents of their
            // lock, buy button and price text.
            GameObject character = Button("Ch" + i, 5 * (i - 2), 2, width: 4, height: 4);
            select.CurrentPlayer.Add(character);
            Obj("Lock" + i, 0, 2.5f, -1, character);
            if (i == 1)
                continue;
            Button("Buy" + i, 0, -3, parent: character, tag: "Buy" + i);
            Text("player" + i + "Price", select.PlayerCost[i - 1].ToString(), 0, -4.5f, character);
            Obj("Lock" + i + "PopUp", 0, 7);
            Obj("UnLocked" + i, 0, 8);
        }
        Obj("Loading", 0, 9, tag: "Loading");
        Obj("BuyButton", 0, -8);
        Obj("Selected", 0, 5);
        Text("totalCoin", "", 10, 8);
        Button("Prev", -13, -6, tag: "Prev");
        Button("Next", 13, -6, tag: "Next");
        Button("Play", 0, -6, tag: "Play");
        Button("Help", -9, -9);
        Button("Option", -3, -9);
        Button("Back", 3, -9);
        Button("BackToMain", 9, -9);
    }

    static void Settings()
    {
        MainCamera(0, 0, -10);
        Obj("Settings", 0, 0).AddComponent<soundSettings>();
        Button("musicOn", -4, 0);
        Button("musicOff", 4, 0);
        Button("soundOK", 0, -6);
    }

    /// <summary>
    /// The game: the player runs along +z on a track 30 wide; the on-screen buttons are children
    /// of the camera, which follows the player.
    /// </summary>
    static void Level()
    {
        // The camera starts 8 up and 6 behind the player's z of 0, the same numbers given to
        // follow.height and follow.distance.
        GameObject camera = MainCamera(0, 8, -6);
        var manager = camera.AddComponent<GameManager>();
        var follow = camera.AddComponent<cameraFollowSanta>();
        follow.distance = 6;
        follow.height = 8;

        // The controller's centre is 0.04 down and its half height is 0.22, so the collider's
        // bottom starts at 6.24, about 0.2 above TrackTop.
        GameObject player = Obj("Player", 0, 6.5f, tag: "Player");
        var controller = player.AddComponent<CharacterController>();
        controller.height = 0.44f;
        controller.radius = 0.3f;
        controller.center = new Vector3(0, -0.04f, 0);
        var run = player.AddComponent<PlayerController>();
        run.idleAnimation = Pose("idle");
        run.walkAnimation = Pose("walk");
        run.runAnimation = Pose("run");
        run.jumpPoseAnimation = Pose("jump");
        run.slidePoseAnimation = Pose("slide");
        run.runSpeed = 2;
        run.m_jumpAudio = Clip("jump");
        run.m_slideAudio = Clip("slide");
        run.PLayerOnCollision = Prefab(Shape("PlayerCrash"));
        run.SkateOnCollision = Prefab(Shape("SkateCrash"));
        player.AddComponent<SwipeController>();
        player.AddComponent<TiltCSharp>().iPhoneTiltSmoothing = 5;
        player.AddComponent<Animation>();
        // Each model is a Renderer child at the player's origin, listed in the order of the names.
        manager.CurrentPlayer = new[] { "ELF_Female", "ELF_Male", "Santa" }.Select(name => Shape(name, player)).ToList();

        var path = Obj("PathWay", 0, 0, tag: "PathWay").AddComponent<ObjectPathCS>();
        path.prefabwidth = 60;
        // The box centre is at TrackTop - 0.5 with height 1, so the top face is exactly TrackTop.
        // Its z span of 0 to 60 matches prefabwidth.
        path.prefabPlatform = Prefabs(8, i => Box("Platform", new Vector3(0, TrackTop - 0.5f, 30), new Vector3(30, 1, 60)));
        path.prefabPlatformLeftPath = Prefabs(8, i => Shape("SidePath"));
        path.easyObject = Prefabs(3, i =>
        {
            GameObject easy = Obj("EasyObstacle" + i, 0, 0, tag: "EasyObstacle");
            // The block spans TrackTop to TrackTop + 0.2. It is tagged Obstacle, while its parent
            // keeps the EasyObstacle tag.
            Box("Block", new Vector3(0, TrackTop + 0.1f, 0), new Vector3(10, 0.2f, 1), easy).tag = "Obstacle";
            return easy;
        });
        path.obstaclesObject = Prefabs(2, i =>
        {
            // A centre of TrackTop + 1.3 and a height of 2 put this block from TrackTop + 0.3 to
            // TrackTop + 2.3.
            GameObject hard = Box("HardObstacle" + i, new Vector3(0, TrackTop + 1.3f, 0), new Vector3(10, 2, 1));
            hard.tag = "Obstacle";
            return hard;
        });
        // All six coin prefabs share this one inactive effect object through CoinCollect.Coin.
        GameObject effect = Prefab(Shape("CoinEffect"));
        effect.AddComponent<CoinMove>();
        path.collectObject = Prefabs(6, i =>
        {
            GameObject coin = Shape("Coin" + i);
            coin.tag = "Coin";
            var collect = coin.AddComponent<CoinCollect>();
            collect.Coin = effect;
            collect.m_coinAudio = Clip("coin");
            coin.AddComponent<coinRotate>();
            return coin;
        });

        // Text takes z after parent, so the 1 here is z.
        Text("DistanceText", "0", -10, 9, camera, 1).AddComponent<Distance>();
        Text("Score", "0", 10, 9, camera, 1).AddComponent<ALevelScore>().counter = 5;
        // Sits at the same local point (10, 9, 1) as the Score text.
        Obj("ScoreTarget", 10, 9, 1, camera, "LevelScore");
        Text("Countdown", "", 0, 3, camera, 1).AddComponent<OneTwoThree>();
        GameObject gameOver = Shape("GameOver", camera);
        gameOver.tag = "GameOver";
        Shape("AdMob", camera);

        Obj("RayCastButton", 0, 0).AddComponent<RayCastButton>().btnTapSound = Clip("tap");
        Obj("IntroSound", 0, 0).AddComponent<AudioSource>();
        Button("PauseButton", 13, 8.5f, 1, camera);
        GameObject pause = Obj("PauseScreen", 6.4f, 0, 1, camera);
        Button("Continue", 0, 6, parent: pause);
        Button("Sound_On", -4, 6, parent: pause);
        Button("Sound_Off", 4, 6, parent: pause);
        // Shape takes no position, so the tick is moved after it is made.
        Shape("tick", pause).transform.localPosition = new Vector3(-6, 6, 0);
        Button("BackToMainMenu", 0, 3, parent: pause, tag: "BackToMainMenu");
        string[] crashButtons = { "Reset", "MainMenu", "Settings", "Credits", "Store", "PlayGame", "facebook", "twitter" };
        // The eight buttons form a 4 by 2 grid under GameOver. x = 4 * (i % 4) - 12 gives -12, -8,
        // -4 and 0, and y is -3 for i 0 to 3 and -6 for i 4 to 7. Each button is tagged with its
        // own name.
        for (int i = 0; i < crashButtons.Length; i++)
            Button(crashButtons[i], 4 * (i % 4) - 12, -3 - 3 * (i / 4), 1, gameOver, crashButtons[i]);
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are relative to the parent. A null tag
    /// leaves the default.
    /// </summary>
    static GameObject Obj(string name, float x, float y, float z = 0, GameObject parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (tag != null)
            go.tag = tag;
        if (parent != null)
            go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Something seen: a blank placeholder for its art.
    /// </summary>
    static GameObject Shape(string name, GameObject parent = null)
    {
        GameObject go = Obj(name, 0, 0, parent: parent);
        go.AddComponent<Renderer>();
        return go;
    }

    static GameObject Box(string name, Vector3 center, Vector3 size, GameObject parent = null)
    {
        GameObject go = Shape(name, parent);
        var box = go.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        return go;
    }

    /// <summary>
    /// A tappable button facing the camera.
    /// </summary>
    static GameObject Button(string name, float x, float y, float z = 0, GameObject parent = null, string tag = null, float width = 3, float height = 1.5f)
    {
        // The collider stays centred on the object. Box leaves the position at zero, so it is set
        // here, and the tag too, because Box takes none.
        GameObject go = Box(name, Vector3.zero, new Vector3(width, height, 0.2f), parent);
        go.transform.localPosition = new Vector3(x, y, z);
        if (tag != null)
            go.tag = tag;
        return go;
    }

    /// <summary>
    /// Unlike Obj, z comes after parent here.
    /// </summary>
    static GameObject Text(string name, string text, float x, float y, GameObject parent = null, float z = 0)
    {
        GameObject go = Obj(name, x, y, z, parent);
        go.AddComponent<TextMesh>().text = text;
        return go;
    }

    static GameObject MainCamera(float x, float y, float z)
    {
        // Every scene that has a camera gets this tag and an orthographic size of 10.
        GameObject go = Obj("Main Camera", x, y, z, tag: "MainCamera");
        go.AddComponent<Camera>().orthographicSize = 10;
        return go;
    }

    /// <summary>
    /// Prefabs are objects the scene keeps inactive.
    /// </summary>
    static GameObject Prefab(GameObject go)
    {
        // AwakeTree skips inactive objects, so scripts on a prefab are not awoken at load.
        go.SetActive(false);
        return go;
    }

    static GameObject[] Prefabs(int count, Func<int, GameObject> make)
    {
        // make receives indices 0 to count - 1, which builders use in names such as Coin0 to
        // Coin5. ToArray builds all of them at once.
        return Enumerable.Range(0, count).Select(i => Prefab(make(i))).ToArray();
    }

    static AudioClip Clip(string name)
    {
        // The clip carries only its name; no audio data is loaded.
        return new AudioClip { name = name };
    }

    static AnimationClip Pose(string name)
    {
        return new AnimationClip { name = name };
    }
}
