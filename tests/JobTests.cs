using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the scripts in the player's scenes, driving frames and the pointer as the player does.</summary>
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs many times; Register stores by key,
    /// so repeated calls replace the entries instead of failing.
    /// </summary>
    public JobTests() => Scenes.Register();

    /// <summary>
    /// One frame by default, so Start and the first OnGUI have run and Engine.drawn holds that
    /// frame's controls.
    /// </summary>
    static void Load(string scene, int frames = 1)
    {
        Engine.Load(scene);
        Frames(frames);
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
            Engine.Frame();
    }

    static void Point(Vector2 p) => Engine.Point(p.x, p.y);

    // As the player's click command: a frame with the pointer there, then one with the button held.
    static void Click(Vector2 p)
    {
        Point(p);
        Engine.Frame();
        // The first frame settles the hover with the button up, which also lets the held frame
        // count as a new press.
        Engine.Frame(true);
    }

    /// <summary>
    /// Gives null when nothing matches; an empty text matches any control of that kind.
    /// </summary>
    static DrawnControl Drawn(string kind, string text) => Engine.drawn.Find(c => c.kind == kind && c.text.Contains(text));

    static Vector2 At(string kind, string text)
    {
        Rect r = Drawn(kind, text).rect;
        // The rect already includes any window or scroll offset, so its centre is a screen spot
        // for Engine.Point.
        return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
    }

    // Where a part stands on the screen: the camera shows 10 world units across 768 pixels.
    static Vector2 At(string part)
    {
        Vector3 p = Place(part);
        // The centre is at (512, 384) and screen y grows downward, so a part at (-3, 1) lands at
        // (281.6, 307.2).
        return new Vector2(512 + p.x * 76.8f, 384 - p.y * 76.8f);
    }

    static Vector3 Place(string name) => GameObject.Find(name).transform.position;

    static Color Colour(string name) => GameObject.Find(name).renderer.material.color;

    static string[] Text(string resource) => ((TextAsset)Resources.Load(resource)).text.Split('#');

    static bool[] Ticks() => Engine.drawn.Where(c => c.kind == "Toggle").Select(c => c.state.Value).ToArray();

    [Fact]
    public void StartButtonLoadsCirculation()
    {
        Load("scene_start_up");
        Click(At("Button", "Click Here to Start"));
        Assert.Equal("scene_circulation", Engine.scene);
    }

    [Fact]
    public void HeartTurnsTurnSpeedDegreesASecondAboutY()
    {
        // Sixty frames of the fixed 1/60 s make one second, so the y angle here is the turn made
        // in one second.
        Load("scene_start_up", 60);
        Vector3 angles = GameObject.Find("heart").transform.localEulerAngles;
        Assert.Equal(50f, angles.y, 3);
        Assert.Equal(0f, angles.x);
    }

    [Fact]
    public void PointerTurnsCameraWithPitchWithinLimits()
    {
        Load("scene_start_up");
        Transform camera = GameObject.Find("Main Camera").transform;
        Engine.Point(500, 400);
        // This frame records where the pointer is, so the next frame's axes come from a known
        // move.
        Engine.Frame();
        Engine.Point(500, 0);
        // Going from y 400 to y 0 moves the pointer up 400 pixels, which is a Mouse Y of 40; the
        // pitch is expected to stop at 300, that is -60.
        Engine.Frame();
        Assert.Equal(300f, camera.localEulerAngles.x, 3);
        float yaw = camera.localEulerAngles.y;
        Engine.Point(510, 10);
        // A move of 10 right and 10 down gives a Mouse X of 1 and a Mouse Y of -1, expected to
        // bring the pitch to 315 and add 15 to the yaw.
        Engine.Frame();
        Assert.Equal(315f, camera.localEulerAngles.x, 3);
        Assert.Equal((yaw + 15) % 360, camera.localEulerAngles.y, 3);
        Engine.Point(510, 768);
        // Dropping 758 pixels gives a Mouse Y of -75.8, and the pitch is expected to stop at 60.
        Engine.Frame();
        Assert.Equal(60f, camera.localEulerAngles.x, 3);
    }

    [Fact]
    public void CurrentHeartFrameStandsInFrontAndMovesOnEveryTimerFrames()
    {
        float[] Depths() => Enumerable.Range(0, 4).Select(i => Place("heart_frame_" + i).z).ToArray();
        Load("scene_circulation", 10);
        Assert.Equal(new[] { -2f, 1, 1, 1 }, Depths());
        Frames(1);
        Assert.Equal(new[] { 1f, -2, 1, 1 }, Depths());
    }

    [Fact]
    public void CirculationShowsOnePanelTheLastTickedWinning()
    {
        string Shown() => Assert.Single(Engine.drawn, c => c.kind == "TextArea").text;
        Load("scene_circulation");
        Assert.Equal("<color=white>" + Text("circulation")[0] + "</color>", Shown());
        Click(At("Toggle", "Cardiac Cycle"));
        Frames(1);
        Assert.Equal(new[] { false, false, true }, Ticks());
        Assert.Contains(Text("cycles")[0], Shown());

        Click(At("Toggle", "Cardiac Cycle"));
        Frames(1);
        Assert.DoesNotContain(Engine.drawn, c => c.kind == "TextArea");
        Click(At("Toggle", "Electrocardiogram"));
        Click(At("Toggle", "Cardiac Cycle"));
        Frames(2);
        Assert.Equal(new[] { false, false, true }, Ticks());
        Assert.Contains(Text("cycles")[0], Shown());
    }

    [Fact]
    public void EcgTraceFollowsTheWaveAndTheCursorMovesFourSamplesAFrame()
    {
        Load("scene_circulation");
        // Each new GameObject is appended to Engine.objects, so the spheres come out in creation
        // order along the trace.
        Transform[] trace = Engine.objects.Where(o => o.name == "Sphere").Select(o => o.transform).ToArray();
        Assert.Equal(1799, trace.Length);
        Assert.All(trace.Take(59), p => Assert.Equal(4.25f, p.position.y));
        float top = trace.Max(p => p.position.y);
        Assert.InRange(Array.FindIndex(trace, p => p.position.y == top) + 1, 280, 339);

        Frames(1);
        Vector3 sample = trace[3].position;
        // After two frames in all, the cursor cube is expected on the fourth sample, just in front
        // at z -0.1.
        Assert.Equal(new Vector3(sample.x, sample.y, -0.1f), Place("point_cube"));
        foreach (string wave in new[] { "P", "Q", "R", "S", "T" })
            Assert.NotNull(Drawn("Box", "<b>" + wave + "</b>"));
    }

    [Fact]
    public void WindowButtonsLoadTheirScenesAndExitQuits()
    {
        Load("scene_circulation", 5);
        // An empty text matches any window, so this checks that no window is drawn after five
        // frames.
        Assert.Null(Drawn("Window", ""));
        foreach (var (from, button, to) in new[] {
            ("scene_circulation", "ANATOMY", "scene_anatomy"), ("scene_circulation", "QUIZ", "scene_quiz"),
            ("scene_circulation", "HOME", "scene_start_up"), ("scene_circulation", "EXIT", null),
            ("scene_anatomy", "QUIZ", "scene_quiz"), ("scene_anatomy", "HOME", "scene_start_up"),
            ("scene_anatomy", "CIRCULATION", "scene_circulation"), ("scene_anatomy", "EXIT", null),
            ("scene_quiz", "ANATOMY", "scene_anatomy"), ("scene_quiz", "HOME", "scene_start_up"),
            ("scene_quiz", "CIRCULATION", "scene_circulation"), ("scene_quiz", "EXIT", null) })
        {
            // Load also clears the quit flag that an earlier EXIT set, so each case starts clear.
            Load(from, 6);
            Click(At("Button", button));
            Assert.Equal(to ?? from, Engine.scene);
            Assert.Equal(to is null, Engine.quit);
        }
    }

    [Fact]
    public void AnatomyNamesTheHoveredPartAndIsolatesTheClickedOneUntilReturn()
    {
        Load("scene_anatomy");
        string[] parts = Text("object_name");
        Vector3[] placed = parts.Select(Place).ToArray();
        Point(At("aorta"));
        Engine.Frame();
        Point(At("left_atrium"));
        Engine.Frame();
        Assert.Equal(Color.white, Colour("aorta"));
        Assert.Equal(Color.yellow, Colour("left_atrium"));
        Assert.NotNull(Drawn("Box", "The highlighted part is Left Atrium"));

        Click(At("left_atrium"));
        // placed[5] and full_description[5] take left_atrium to be the sixth name in object_name.
        Assert.All(parts, p => Assert.Equal(p == "left_atrium" ? placed[5].x : -100, Place(p).x));
        Assert.NotNull(Drawn("Box", "<b>Left Atrium</b>"));
        Assert.Equal("<color=black>" + Text("full_description")[5] + "</color>", Drawn("TextArea", "").text);

        Click(At("Button", "return to whole heart"));
        Assert.Equal(placed, parts.Select(Place));
        Assert.All(parts, p => Assert.Equal(Color.white, Colour(p)));
    }

    [Fact]
    public void QuizAsksEachPartOnceAndScoresByTheKey()
    {
        int[] Counters() => Regex.Matches(Drawn("Label", "Current Question").text, @"<b>(\d+)</b>").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
        Load("scene_quiz");
        Click(At("pulmonary_artery"));
        Assert.Contains(Text("questions")[1].Trim(), Drawn("Label", "QUESTION:").text);
        Click(At("Toggle", "B. "));
        Click(At("Toggle", "C. "));
        Frames(1);
        Assert.Equal(new[] { false, false, true, false }, Ticks());
        Click(At("Button", "submit"));
        Frames(1);
        Assert.Equal(new[] { 1, 1, 0 }, Counters());
        Assert.Equal(new[] { Color.blue, Color.black, Color.red, Color.black }, Engine.drawn.Where(c => c.kind == "Toggle").Select(c => c.color));

        Click(At("Button", "next question"));
        Click(At("pulmonary_artery"));
        Assert.Null(Drawn("Label", "QUESTION:"));
        Click(At("aorta"));
        Click(At("Toggle", "C. "));
        Click(At("Button", "submit"));
        Frames(1);
        Assert.Equal(new[] { 2, 2, 1 }, Counters());
    }

    [Fact]
    public void PartsPrintInOutAndPress()
    {
        // Parked at world (5.05, -4.11) before loading, clear of every part cube, so the first
        // frame hovers nothing.
        Engine.Point(900, 700);
        Load("scene_quiz");
        TextWriter console = Console.Out;
        var output = new StringWriter();
        // The console is swapped for a buffer to catch the scripts' printed lines, and restored in
        // finally even if a frame throws.
        Console.SetOut(output);
        try
        {
            Point(At("aorta"));
            Engine.Frame();
            Engine.Point(900, 700);
            Engine.Frame();
            Click(At("aorta"));
        }
        finally
        {
            Console.SetOut(console);
        }
        // Enter and exit, then enter again on the click's first frame, then the press on the held
        // frame; all other printed lines are dropped.
        Assert.Equal(new[] { "in", "out", "in", "press" }, output.ToString().Split(Environment.NewLine).Where(l => l is "in" or "out" or "press"));
    }
}
