// Plays the engine's part: builds the game's scene in code, as the scene wires it in Unity's
// editor, runs the frames, and hands typed touches, keys and button clicks to the scripts.
using System;
using System.Globalization;
using System.Linq;
using EasyMobile;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        Engine.Start(Build);
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length > 0) Do(w);
        }
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Do(string[] w)
    {
        switch (w[0])
        {
            case "wait": Engine.Run(F(w[1])); break;
            case "look": Look(); break;
            case "click": Click(w[1]); break;
            case "key": Input.horizontal = F(w[1]); Input.vertical = F(w[2]); break;
            case "touch":
                Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(w[1], true), position = new Vector2(F(w[2]), F(w[3])) } };
                Engine.Frame();
                Input.touches = new Touch[0];
                break;
            case "pause": case "resume": Engine.Send("OnApplicationPause", w[0] == "pause"); break;
            case "signin": GameServices.SignIn(); break;
            default: Console.WriteLine("unknown command: " + w[0]); break;
        }
    }

    static string P(Vector3 p) => "(" + p.x.ToString("0.##", CultureInfo.InvariantCulture) + ", " + p.y.ToString("0.##", CultureInfo.InvariantCulture) + ")";

    // The screen: the scene, the camera, every active object, sprites with their place, shown texts.
    // An empty line ends it.
    static void Look()
    {
        var cam = Camera.main.transform.position;
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + ", camera at " + cam.x.ToString(CultureInfo.InvariantCulture) + " " + cam.y.ToString(CultureInfo.InvariantCulture));
        foreach (var g in Engine.Objects().Where(g => g.activeInHierarchy))
        {
            var r = g.GetComponent<SpriteRenderer>();
            var t = g.GetComponent<Text>();
            Console.WriteLine(g.name + (r == null ? "" : " " + P(g.transform.position))
                + (r == null || r.material.mainTextureOffset.y == 0 ? "" : " scrolled " + P(r.material.mainTextureOffset))
                + (t == null || !t.enabled || t.text == "" ? "" : " \"" + t.text + "\""));
        }
        Console.WriteLine();
    }

    static void Click(string name)
    {
        var button = Engine.Objects().Where(g => g.name == name && g.activeInHierarchy).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null) Console.WriteLine("no " + name + " button on screen");
        else button.onClick();
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged", bool active = true, bool asset = false)
    {
        var g = new GameObject(name, asset) { parent = parent, tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        g.SetActive(active);
        return g;
    }

    static GameObject Sprite(GameObject g, float width, float height)
    {
        g.AddComponent<SpriteRenderer>().size = new Vector2(width, height);
        return g;
    }

    static Text Label(GameObject g, string text)
    {
        var t = g.AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Press(GameObject g, Action onClick)
    {
        var b = g.AddComponent<Button>();
        b.onClick = onClick;
        return b;
    }

    static Transform Vehicle<T>(string name, string tag, float width, float height) where T : Component, new()
    {
        var g = Sprite(Make(name, tag: tag, asset: true), width, height);
        g.AddComponent<T>();
        g.AddComponent<Rigidbody2D>();
        if (tag != "Player") g.AddComponent<DestroyInstance>();
        return g.transform;
    }

    // One layout for both build indexes: the title, its crowns and buttons show on the title
    // screen (0), the wave count at once in the scene that a restart loads (1).
    static void Build(int index)
    {
        bool titleScreen = index == 0;
        var camera = Make("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        camera.orthographicSize = 160;
        camera.transform.position = new Vector3(0, 0, -10);
        Sprite(Make("road"), 180, 320).AddComponent<Scrolling>();

        var player = Vehicle<Player>("player car", "Player", 24, 40);
        player.gameObject.AddComponent<Boundaries>();
        var cars = new[] { Vehicle<TrafficScript>("red car", "Car", 24, 40), Vehicle<TrafficScript>("blue car", "Car", 24, 40) };
        var cloud = Vehicle<MoveClouds>("cloud", "Untagged", 60, 30);

        var gmObject = Make("GM", tag: "GM");
        gmObject.AddComponent<AudioSource>();
        var gm = gmObject.AddComponent<GameMaster>();
        var ws = gmObject.AddComponent<WaveSpawner>();
        gmObject.AddComponent<CameraShake1>();
        gm.engineAudioSrc = gmObject.AddComponent<AudioSource>();
        gm.poopAudioSrc = gmObject.AddComponent<AudioSource>();
        gm.timerAudioSrc = gmObject.AddComponent<AudioSource>();
        ws.audioSrc = gmObject.AddComponent<AudioSource>();
        gm.countDownPreStartTimer = new AudioClip("countdown beep");
        gm.countDownStartTimer = new AudioClip("countdown go");
        gm.engineSfx = new AudioClip("engine");
        gm.poopSfx = new AudioClip("poop");
        gm.startSound = new AudioClip("start");
        gm.randomTrack = new[] { new AudioClip("track 1"), new AudioClip("track 2"), new AudioClip("track 3") };
        ws.victorySfx = new AudioClip("victory");
        ws.crash = new AudioClip("crash");
        gm.playerPrefab = player;
        gm.cloud = new[] { cloud };
        gm.spawnPoint = Make("spawn point", 0, -130).transform;
        gm.cloudSpawnPoint = new[] { Make("cloud point left", -60, 190).transform, Make("cloud point right", 60, 190).transform };
        Make("cloud spawner", 0, 190).AddComponent<SpawnCloud>().clouds = cloud;
        ws.spawnPoints = new[] { -60, 0, 60 }.Select(x => Make("lane " + x, x, 180).transform).ToArray();
        ws.waves = Enumerable.Range(1, 10).Select(i => new WaveSpawner.Wave { name = "Wave " + i, enemy = cars, count = 2 + i / 3, rate = 1 }).ToArray();

        var timer = Make("Timer", 0, 40, tag: "Timer");
        timer.AddComponent<Timer>().countdownText = Label(timer, "");
        Make("pause").AddComponent<Pause>();
        Make("GameAPIS").AddComponent<GameAPIS>();

        gm.title = Make("title", active: titleScreen);
        gm.crownUI = Make("crown UI", active: titleScreen);
        var crowns = gm.crownUI.AddComponent<SequenceAnimator>();
        crowns.waitBetween = 0.3f;
        crowns.waitEnd = 1;
        for (int i = 1; i <= 3; i++) Make("crown " + i, parent: gm.crownUI).AddComponent<Animator>();
        gm.startBttn = Make("start", active: titleScreen);
        Press(gm.startBttn, gm.startGame);
        gm.startBttn.AddComponent<TextFlash>().StartGame = Label(Make("prompt", parent: gm.startBttn), "TAP TO START");
        var play = Make("play", parent: gm.title);
        Label(play, "PLAY");
        Press(play, play.AddComponent<PlayGame>().playGame);

        gm.waveCount = Make("wave count", active: !titleScreen);
        ws.changetext = Label(gm.waveCount, "");
        gm.StatUI = Make("stat UI", active: false);
        ws.statUiText = Label(gm.StatUI, "");
        gm.rewardCrownCopper = Make("copper crown", active: false);
        gm.rewardCrownSilver = Make("silver crown", active: false);
        gm.rewardCrownGold = Make("gold crown", active: false);
        gm.poop = Make("poop", active: false);
        gm.artistCredit = Make("artist credit");
        Label(gm.artistCredit, "");
        gm.completionText = Make("completion text", active: false);
        Label(gm.completionText, "ALL WAVES COMPLETE!");
        var startOver = Make("startover", parent: gm.completionText);
        Press(startOver, startOver.AddComponent<StartOver>().startOver);
        gm.restartMenu = Make("restart menu", active: false);
        gm.restartBttn = Press(Make("restart", parent: gm.restartMenu), gm.startOver);
        gm.leaderBoardBttn = Press(Make("ranks", parent: gm.restartMenu), gm.showRanks);
        gm.ShareBttn = Press(Make("share", parent: gm.restartMenu), gm.share);
        Press(Make("rate", parent: gm.restartMenu), gm.rateGame);
    }
}
