/*
 * The scenes that the scripts load, built as the editor would have saved them: named objects in
 * order, their components and the fields wired in the inspector. Art and sounds are named
 * placeholders with no files behind them.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    static readonly Sprite white = new Sprite { name = "layer_white" }, orange = new Sprite { name = "layer_orange" };

    public static void Register()
    {
        Engine.Scenes["Main menu"] = MainMenu;
        Engine.Scenes["Settings"] = Settings;
        Engine.Scenes["Rules"] = () => Buttons("Rules Link", "Back Button");
        Engine.Scenes["Statistics"] = () => Buttons("Instagram Logo R", "Instagram Logo A", "Back Button");
        Engine.Scenes["Exit"] = () => Buttons("Button YES", "Button NO");
        Engine.Scenes["Ball"] = Ball;
        Engine.Scenes["SampleScene"] = SampleScene;
    }

    static void MainMenu()
    {
        GameObject music = Make("BackgroundMusic", "Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<ScenesMusic>();
        GameObject click = Make("Click Audio", "Audio");
        click.AddComponent<AudioSource>();
        click.AddComponent<DontDestroyAudio>();
        Make("Start Menu").AddComponent<StartMenu>();
        Buttons("Play Button", "Statistics Button", "Settings Button", "Rules Button", "Exit Button");
    }

    static void Settings()
    {
        ButtonsPress effects = Button("Music");
        effects.sound_on = Icon("sound on");
        effects.sound_off = Icon("sound off");
        ButtonsPress music = Button("MusicBackground");
        music.music_on = Icon("music on");
        music.music_off = Icon("music off");
        Button("Back Button");
    }

    /// <summary>
    /// The round. Update runs in this order: the camera follows the ball first, the aim line reads
    /// the launch gate before the ball closes it, the light reads the ball's slow motion, the start
    /// manager sees a game over in its frame, and the hint sees the camera put at (0,0).
    /// </summary>
    static void Ball()
    {
        GameObject camera = Make("Main Camera", "MainCamera"), line = Make("Aim Line"), ball = Make("MainBall", "Untagged", 0, -2),
            light = Make("Light"), manager = Make("StartGameManeger"), hint = Make("Hint", "Untagged", 0, 3), bar = Make("Healts", "Untagged", 0, 5),
            spawn = Make("RandomSpawn");
        Make("Platform", "Platform", 0, -3);
        Make("RedPlatform", "RedPlatform", 0, -40);
        // The camera starts at size 5, so the hint's DestroyObject keeps it until the round puts
        // the camera at size 6 and (0,0).
        camera.transform.position = new Vector3(0, -2, -10);
        CameraChange view = camera.AddComponent<CameraChange>();
        view.camera = camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        view.HealtsObj = bar;
        view.StartGameManeger = manager;
        view.player = ball;

        line.AddComponent<LineRenderer>().enabled = false;
        LineRenderToPos aim = line.AddComponent<LineRenderToPos>();
        aim.MainBall = ball;
        aim.StartGameManeger = manager;

        MainScriptBall script = ball.AddComponent<MainScriptBall>();
        script.RigidBody = ball.AddComponent<Rigidbody2D>();
        // The ball rests until StartGame gives it gravity.
        script.RigidBody.gravityScale = 0;
        ball.AddComponent<AudioSource>();
        script.textScore = Text("Score");
        script.textCof = Text("Cof");
        script.hightScoreText = Text("HightScore");
        script.TextCrit = Text("TextCrit");
        script.barHealts = bar.AddComponent<Image>();
        script.StartGameMeneger = manager;
        script.destroyEffectRed = Effect("Red Effect");
        script.destroyEffectYellow = Effect("Yellow Effect");
        script.destroyEffectPurple = Effect("Purple Effect");
        script.destroyEffectWhite = Effect("White Effect");
        script.effectClick = Effect("Click Effect");
        script.destroyEffectBlue = Effect("Blue Effect");
        script.YellowClip = new AudioClip { name = "Yellow" };
        script.WhiteClip = new AudioClip { name = "White" };
        script.PurpleClip = new AudioClip { name = "Purple" };
        script.RedClip = new AudioClip { name = "Red" };
        script.DeadClip = new AudioClip { name = "Dead" };
        script.Up = new AudioClip { name = "Up" };
        script.platformClip = new AudioClip { name = "Platform" };

        light.AddComponent<Light>().range = 8;
        light.AddComponent<QualityScript>();

        StartGame game = manager.AddComponent<StartGame>();
        manager.AddComponent<AudioSource>();
        game.clicktostartgame = manager.AddComponent<Text>();
        game.clicktostartgame.text = "Click to start";
        game.MainBall = ball;
        game.HealtsObject = bar;
        game.RandomSpawnScript = spawn;
        game.startClip = new AudioClip { name = "Start" };
        game.deadClip = new AudioClip { name = "Dead" };

        hint.AddComponent<Flashhh>().mySpriteRenderer = hint.AddComponent<SpriteRenderer>();
        hint.AddComponent<DestroyObject>().StartGameScript = manager;

        bar.transform.localScale = new Vector3(0.14f, 0.12f);
        RandomSpawn spawner = spawn.AddComponent<RandomSpawn>();
        spawner.Red = Pickup("Red", "Circle");
        spawner.Yellow = Pickup("Yellow", "Yellow");
        spawner.White = Pickup("White", "Hp");
        spawner.Purple = Pickup("Purple", "RandomCircle");
        spawner.green = Pickup("green", "Green");
    }

    /// <summary>
    /// The prototype ball and the music player; the camera shows 100 pixels a unit.
    /// </summary>
    static void SampleScene()
    {
        GameObject ball = Make("Ball"), camera = Make("Main Camera", "MainCamera");
        Make("Circle", "Circle", 3, 0);
        Make("Platform", "Platform", 0, -3);
        ball.AddComponent<Rigidbody2D>().gravityScale = 0;
        NewBehaviourScript script = ball.AddComponent<NewBehaviourScript>();
        script.BarHealts = Make("Healts", "Untagged", 0, 4).AddComponent<Image>();
        script.CofImpilse = 1.5f;
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 5.4f;
        GameObject music = Make("Music Player");
        music.AddComponent<AudioSource>();
        music.AddComponent<Music>();
    }

    static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0)
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>
    /// An asset: made like a scene object, then taken out of the scene.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject o = Make(name, tag);
        Engine.Objects.Remove(o);
        return o;
    }

    static GameObject Pickup(string name, string tag)
    {
        GameObject o = Prefab(name, tag);
        o.AddComponent<Rotare>().z = 1;
        return o;
    }

    static ParticleSystem Effect(string name)
    {
        ParticleSystem effect = Prefab(name).AddComponent<ParticleSystem>();
        effect.main.startLifetime.constant = 2;
        return effect;
    }

    static Text Text(string name)
    {
        return Make(name).AddComponent<Text>();
    }

    static void Buttons(params string[] names)
    {
        foreach (string name in names)
        {
            Button(name);
        }
    }

    static ButtonsPress Button(string name)
    {
        GameObject o = Make(name);
        o.AddComponent<SpriteRenderer>().sprite = white;
        ButtonsPress button = o.AddComponent<ButtonsPress>();
        button.layer_white = white;
        button.layer_orange = orange;
        return button;
    }

    static GameObject Icon(string name)
    {
        GameObject o = Make(name);
        o.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return o;
    }
}
