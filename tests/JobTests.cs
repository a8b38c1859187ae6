/*
 * Drives the game through Game.Step as a player would, then checks the engine's log and object
 * state. xUnit runs the constructor once per test, so every Fact starts from a fresh Game.Start.
 * Parallel runs are off because the engine stub keeps its state in static fields. Drive presses
 * Next twice from Intro to reach GoDrift, level 2, the first level with the wheels and score.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    static readonly string[] Cameras = { "MainCamera", "DecalCamera", "CookerCamera", "ClockCamera", "TVCamera", "DirtyCamera" };
    static readonly string[] PauseElements = { "pauseGUI", "pauseyazi", "anasayfa", "tekrar", "cikis" };

    public JobTests() => Game.Start();

    static string Do(params string[] lines) => string.Join("\n", lines.SelectMany(Game.Step));

    /// <summary>
    /// Aims one unit inside the named rect's lower-left corner; for example, NextButton at (20,
    /// 320) gives "touch began 21 321".
    /// </summary>
    static string Touch(string phase, string name)
    {
        var rect = Game.Layout.First(l => l.name == name).rect;
        return $"touch {phase} {rect.x + 1} {rect.y + 1}";
    }

    static void Drive() => Do(Touch("began", "NextButton"), Touch("began", "NextButton"));

    /// <summary>
    /// Takes the first live object with that name and its first component of type T; for the text
    /// objects a Behaviour lookup finds the Renderer. An unknown name throws
    /// NullReferenceException.
    /// </summary>
    static T Get<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));
    static string Texture(string name) => Get<GUITexture>(name).texture.name;
    static bool Shown(string name) => Get<Behaviour>(name).enabled;
    /// <summary>
    /// Wheel_FR exists only from level 2 on, so tests read Score after Drive.
    /// </summary>
    static Skor Score => Get<Skor>("Wheel_FR");

    [Fact]
    public void MenuButtonsLightWhilePressed()
    {
        var buttons = new[] { "startt", "ileri", "geri", "elfo" };
        foreach (var button in buttons)
        {
            Do(Touch("began", button));
            Assert.Equal("HighButton", Texture(button));
            Assert.All(buttons.Where(b => b != button), b => Assert.Equal("SmallButton", Texture(b)));
            // No rect in Layout starts below x 20 or y 100, so (5, 5) ends the touch off every
            // button.
            Do("touch ended 5 5");
            Assert.All(buttons, b => Assert.Equal("SmallButton", Texture(b)));
        }
    }

    [Fact]
    public void NextButtonLoadsTheFollowingLevel()
    {
        Do(Touch("began", "NextButton"));
        Assert.Equal(1, Application.loadedLevel);
        Do(Touch("began", "NextButton"));
        Assert.Equal("GoDrift", Application.loadedLevelName);
    }

    [Fact]
    public void HomeButtonLoadsLevelOne()
    {
        Drive();
        Do(Touch("began", "HomeButton"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void McLarenClipStopsAtStartAndPlaysOnTouch()
    {
        Assert.Contains("McLaren stops MclarenAnimasyonu", Do(""));
        Assert.Contains("McLaren plays MclarenAnimasyonu", Do(Touch("began", "McLarenButton")));
    }

    [Fact]
    public void CameraAnimationPlaysOnATouchEndingOnItsButton()
    {
        Assert.DoesNotContain("plays its animation", Do(Touch("ended", "McLarenButton")));
        Assert.Contains("AnimatedCamera plays its animation", Do(Touch("ended", "CameraButton")));
    }

    [Fact]
    public void MusicSurvivesLoadsUntilADrivingLevel()
    {
        var first = GameObject.Find("Music");
        // A Music object is destroyed on the load into Menu while Find still returns the first
        // one, so the copy built with Menu is what goes. GoDrift leaves none, and only a Menu
        // reached after that gets a new one.
        Assert.Contains("Music destroyed", Do(Touch("began", "NextButton")));
        Assert.Same(first, GameObject.Find("Music"));
        Do(Touch("began", "NextButton"));
        Assert.Null(GameObject.Find("Music"));
        Do(Touch("began", "HomeButton"), Touch("began", "NextButton"));
        Assert.Null(GameObject.Find("Music"));
        Do(Touch("began", "HomeButton"));
        Assert.NotSame(first, GameObject.Find("Music"));
    }

    [Fact]
    public void OtoparkAndMapEndTheMusicToo()
    {
        Drive();
        foreach (var level in new[] { "Otopark", "Map" })
        {
            Do(Touch("began", "NextButton"));
            Assert.Equal(level, Application.loadedLevelName);
            Assert.Null(GameObject.Find("Music"));
        }
    }

    [Fact]
    public void DriftScoreGrowsIsShownAndSaved()
    {
        Drive();
        // Each slip line sets the slip and runs one frame. After 2, 2, -2, 2 and 8 the score reads
        // 2, saved under skor and shown as a label of size 32.
        var log = Do("slip 2", "slip 2", "slip -2", "slip 2", "slip 8");
        Assert.Equal(2, Score.skor);
        Assert.Contains("pref skor = 2", log);
        Assert.Contains("label \"2\" size 32", log);
    }

    [Fact]
    public void DriftAndGripSetTheRearFriction()
    {
        Drive();
        // A slip of 0.4 gives the rear wheels stiffness 0.015, extremum 7500 and asymptote 4000. A
        // slip of 0.39 restores the grip values from Game.Wheel, and neither frame scores.
        Do("slip 0.4");
        AssertRearFriction(0.015f, 7500, 4000);
        Do("slip 0.39");
        AssertRearFriction(1, 6000, 8000);
        Assert.Equal(0, Score.skor);
    }

    static void AssertRearFriction(float stiffness, float extremum, float asymptote)
    {
        foreach (var wheel in new[] { "Wheel_RR", "Wheel_RL" })
        {
            var friction = Get<WheelCollider>(wheel).sidewaysFriction;
            Assert.Equal((stiffness, extremum, asymptote), (friction.stiffness, friction.extremumValue, friction.asymptoteValue));
        }
    }

    [Fact]
    public void PausedFramesScoreNothing()
    {
        Drive();
        // Escape sets the time scale to 0; the paused frame still changes the rear friction but
        // adds no score.
        Do("keyup escape", "slip 10");
        Assert.Equal(0, Score.skor);
        Assert.Equal(0.015f, Get<WheelCollider>("Wheel_RR").sidewaysFriction.stiffness);
    }

    [Fact]
    public void EscapeTogglesPause()
    {
        Do("");
        Assert.DoesNotContain(PauseElements, Shown);
        Do("keyup escape");
        Assert.Equal(0, Time.timeScale);
        Assert.All(PauseElements, e => Assert.True(Shown(e)));
        Do("keyup escape");
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain(PauseElements, Shown);
    }

    [Fact]
    public void ShownLabelsGoHomeRestartAndQuit()
    {
        Drive();
        // With the labels shown, tekrar reloads GoDrift, anasayfa loads Menu and sets the time
        // scale back to 1, and cikis quits.
        Assert.Contains("level 2 GoDrift loaded", Do("keyup escape", Touch("ended", "tekrar")));
        Assert.Contains("level 1 Menu loaded", Do("keyup escape", Touch("ended", "anasayfa")));
        Assert.Equal(1, Time.timeScale);
        Do("keyup escape", Touch("ended", "cikis"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void HiddenLabelsDoNothing()
    {
        // While the pause labels are hidden, touches ending on them load nothing and do not quit.
        var log = Do(Touch("ended", "anasayfa"), Touch("ended", "tekrar"), Touch("ended", "cikis"));
        Assert.DoesNotContain("loaded", log);
        Assert.False(Engine.quit);
    }

    [Fact]
    public void ShowcaseCutsToTheChosenCamera()
    {
        var first = Do("");
        Assert.Contains("box \"Press Space to display menu\"", first);
        Assert.Contains("fadeOutTexture drawn, alpha 0.97", first);
        Assert.Contains("button \"Size reduction\"", Do("keydown space"));
        // After the 9 frames of wait 0.9 the log ends at alpha 1 with MainCamera still on. The
        // next frame shows only TVCamera, with the text and decal renderers on and the fade drawn
        // at 0.97 again.
        Assert.EndsWith("alpha 1", Do("click Size reduction", "wait 0.9"));
        Assert.True(Shown("MainCamera"));
        var cut = Do("");
        Assert.Equal(new[] { "TVCamera" }, Cameras.Where(Shown));
        Assert.True(Shown("TextSize") && Shown("TextBlend") && Shown("TV_Decal_Plane"));
        Assert.Contains("box \"Press Space to display menu\"", cut);
        Assert.Contains("alpha 0.97", cut);
    }

    [Fact]
    public void ShowcaseButtonsFollowTheirRules()
    {
        // Free camera leaves only MainCamera on; Get dirty ! leaves only DirtyCamera, with
        // TextDirty on and the other text and decal renderers off.
        Assert.Contains("box \"Discover Substance\"", Do("keydown space", "click Free camera", "wait 1.1"));
        Assert.Equal(new[] { "MainCamera" }, Cameras.Where(Shown));
        Do("click Get dirty !", "wait 1");
        Assert.Equal(new[] { "DirtyCamera" }, Cameras.Where(Shown));
        Assert.False(Shown("TextSize") || Shown("TextBlend") || Shown("TV_Decal_Plane"));
        Assert.True(Shown("TextDirty"));
    }
}
