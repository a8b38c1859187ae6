/*
 * Builds each level's objects for the UnityEngine stub and turns console lines into engine frames.
 * Start resets the engine with Levels and Build, and the engine calls Build with the level index
 * on every load. Each level gets the menu buttons, animation triggers, music, pause labels and
 * camera fade rig, and levels from index 2 on also get the wheels and score. Step turns one line
 * into a frame with that line's touch, key or click input, or into a run of frames for wait. The
 * static slip outlives level loads, so a wheel built later starts at the last slip set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game
{
    public static readonly string[] Levels = { "Intro", "Menu", "GoDrift", "Otopark", "Map" };

    /// <summary>
    /// Rectangles in the stub's 800 x 480 screen with the origin at the bottom left. Element finds
    /// its rect here by exact name, so a name it is given that is not listed makes First throw
    /// InvalidOperationException.
    /// </summary>
    public static readonly (string name, Rect rect)[] Layout =
    {
        ("startt", new Rect(20, 400, 120, 50)), ("ileri", new Rect(160, 400, 120, 50)),
        ("geri", new Rect(300, 400, 120, 50)), ("elfo", new Rect(440, 400, 120, 50)),
        ("NextButton", new Rect(20, 320, 120, 50)), ("HomeButton", new Rect(160, 320, 120, 50)),
        ("McLarenButton", new Rect(300, 320, 120, 50)), ("CameraButton", new Rect(440, 320, 120, 50)),
        ("pauseGUI", new Rect(600, 100, 200, 260)), ("pauseyazi", new Rect(620, 300, 160, 40)),
        ("anasayfa", new Rect(620, 240, 160, 40)), ("tekrar", new Rect(620, 180, 160, 40)),
        ("cikis", new Rect(620, 120, 160, 40)),
    };

    static float slip;

    static Texture2D Blank(string name) => new Texture2D { name = name };

    static T Element<T>(string name) where T : GUIElement
    {
        var element = new GameObject(name).AddComponent<T>();
        element.screenRect = Layout.First(l => l.name == name).rect;
        return element;
    }

    static WheelCollider Wheel(string name)
    {
        var wheel = new GameObject(name).AddComponent<WheelCollider>();
        // Grip friction (stiffness 1, extremum 6000, asymptote 8000) is what the tests expect on
        // the rear wheels after a slip of 0.39.
        wheel.sidewaysFriction = new WheelFrictionCurve { stiffness = 1, extremumValue = 6000, asymptoteValue = 8000 };
        return wheel;
    }

    static Camera Cam(string name) => new GameObject(name).AddComponent<Camera>();

    static void Build(int level)
    {
        // All four buttons share one pair of textures, so the tests can tell pressed from released
        // by texture name alone.
        Texture2D small = Blank("SmallButton"), high = Blank("HighButton");
        foreach (var (name, type) in new[] { ("startt", typeof(ButonScalestart)), ("ileri", typeof(ButonScaleileri)),
                     ("geri", typeof(ButonScalegeri)), ("elfo", typeof(ButonScalegeri1)) })
        {
            // dynamic lets one loop set SmallButton and HighButton on four unrelated types. A type
            // without them fails at run time with a RuntimeBinderException, not at compile time.
            dynamic button = Element<GUITexture>(name).gameObject.AddComponent(type);
            button.SmallButton = small;
            button.HighButton = high;
        }
        var next = Element<GUITexture>("NextButton");
        next.gameObject.AddComponent<LevelLoadButton>().tus = next;
        var home = Element<GUITexture>("HomeButton");
        home.gameObject.AddComponent<NextLevelScript>().tusLevel = home;

        var mclaren = new GameObject("McLaren");
        mclaren.AddComponent<Animation>();
        mclaren.AddComponent<MclarenAnimasyon>().tus = Element<GUITexture>("McLarenButton");
        var camera = new GameObject("AnimatedCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<Animation>();
        camera.AddComponent<AnimationCamera>().tus = Element<GUITexture>("CameraButton");

        new GameObject("Music").AddComponent<SingletonMuzik>();

        // Only indexes 2 to 4 of Levels (GoDrift, Otopark and Map) get the wheels and the score.
        if (level >= 2)
        {
            var wheel = Wheel("Wheel_FR");
            // Step can only reach a Wheel_FR that exists when the slip command arrives, so a
            // rebuilt wheel takes the stored value here.
            wheel.slip = slip;
            var skor = wheel.gameObject.AddComponent<Skor>();
            skor.sekil = new GUIStyle();
            skor.Wheel_RR = Wheel("Wheel_RR");
            skor.Wheel_RL = Wheel("Wheel_RL");
        }

        var pause = new GameObject("c").AddComponent<c>();
        pause.pauseGUI = Element<GUITexture>("pauseGUI");
        pause.pauseGUI.texture = Blank("pauseGUI");
        pause.pauseyazi = Element<GUIText>("pauseyazi");
        pause.anasayfa = Element<GUIText>("anasayfa");
        pause.tekrar = Element<GUIText>("tekrar");
        pause.cikis = Element<GUIText>("cikis");

        var fade = new GameObject("FadeCam").AddComponent<FadeCam>();
        fade.fadeOutTexture = Blank("fadeOutTexture");
        fade.MainCamera = Cam("MainCamera");
        fade.DecalCamera = Cam("DecalCamera");
        fade.CookerCamera = Cam("CookerCamera");
        fade.ClockCamera = Cam("ClockCamera");
        fade.TVCamera = Cam("TVCamera");
        fade.DirtyCamera = Cam("DirtyCamera");
        foreach (var name in new[] { "TextSize", "TextBlend", "TextDirty" })
        {
            var text = new GameObject(name);
            text.AddComponent<TextMesh>();
            // TextMesh is not a Behaviour in the stub, so a Behaviour lookup such as the tests'
            // Shown reads this Renderer's enabled state.
            text.AddComponent<Renderer>();
        }
        new GameObject("TV_Decal_Plane").AddComponent<Renderer>();
    }

    /// <summary>
    /// Shows the frame number, then the frame's log lines joined with " | ". An empty log leaves
    /// only the number and the colon.
    /// </summary>
    static string Show(List<string> log) => $"{Engine.frame}: {string.Join(" | ", log)}";

    public static string Start()
    {
        slip = 0;
        return Show(Engine.Start(Levels, Build));
    }

    public static IEnumerable<string> Step(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Parses with the invariant culture so "0.4" reads the same under any system locale. A
        // missing word throws IndexOutOfRangeException and a non-number throws FormatException.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        var command = words.FirstOrDefault();
        if (command == "wait")
        {
            // Seconds become whole frames of 0.1 s, so "wait 0.9" runs 9 frames and "wait 1.1"
            // runs 11. A quit ends the run early, and ToList runs the frames now instead of
            // whenever the caller enumerates.
            var frames = (int)Math.Round(Number(1) / Engine.FrameTime);
            return Enumerable.Range(0, frames).TakeWhile(_ => !Engine.quit).Select(_ => Show(Engine.Frame())).ToList();
        }
        if (command == "slip")
        {
            slip = Number(1);
            // Wheel_FR exists only in levels 2 and up; in other levels the value waits in slip for
            // the next Build.
            if (GameObject.Find("Wheel_FR") is GameObject car) ((WheelCollider)car.GetComponent(typeof(WheelCollider))).slip = slip;
        }
        // An empty line and slip each run one plain frame. Touch phase names match
        // case-insensitively, and click takes everything after "click ", so a label with spaces
        // such as "Size reduction" stays whole.
        var log = command switch
        {
            null or "slip" => Engine.Frame(),
            "touch" => Engine.Frame(touches: new[] { new Touch { phase = Enum.Parse<TouchPhase>(words[1], true), position = new Vector2(Number(2), Number(3)) } }),
            "keydown" => Engine.Frame(keyDown: words[1]),
            "keyup" => Engine.Frame(keyUp: words[1]),
            "click" => Engine.Frame(click: line.Trim().Substring("click ".Length)),
            _ => null,
        };
        // An unknown command runs no frame and returns only this message.
        return new[] { log == null ? "unknown input: " + line : Show(log) };
    }

    static void Main()
    {
        Console.WriteLine($"screen {Screen.width} x {Screen.height}, origin bottom left");
        // Prints every rect so a console user can pick touch coordinates inside a button.
        foreach (var (name, rect) in Layout) Console.WriteLine($"{name}: {rect}");
        Console.WriteLine(Start());
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
            foreach (var shown in Step(line)) Console.WriteLine(shown);
    }
}
