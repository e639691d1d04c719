using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test lays out its own scene on the stand-in engine and runs frames as the host does.
public abstract class Frames
{
    protected StringWriter log = new StringWriter();
    protected GameObject level, player;

    /// <summary>
    /// xUnit builds a new instance for each test, so this constructor clears the statics a previous
    /// test left behind and sends Console output, and with it Debug.Log, into log.
    /// </summary>
    protected Frames()
    {
        Host.objects.Clear();
        Application.loadedLevel = 0;
        Scene.selected = null;
        Scene.completedCross = false;
        Console.SetOut(log);
        level = new GameObject("Level");
        level.AddComponent<Scene>();
        player = Add<Collider>("Player", 0, 0).gameObject;
        player.tag = "Player";
    }

    /// <summary>
    /// GetField sees only a public field named level; for a type without one it gives null and the
    /// ?. skips the assignment.
    /// </summary>
    protected T Add<T>(string name, float x, float z) where T : Component
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, 0, z);
        T c = g.AddComponent<T>();
        typeof(T).GetField("level")?.SetValue(c, level);
        return c;
    }

    /// <summary>
    /// Runs round(seconds / 0.02) frames, e.g. 0.26 gives 13 and 0.5 gives 25; the buttons are down
    /// only in the first frame, like a single press.
    /// </summary>
    protected static void Run(float seconds, params string[] buttons)
    {
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
            Host.Frame(0.02f, i == 0 ? buttons : new string[0]);
    }

    // Moves an object away, then onto the point, so that it enters whatever stands there.
    protected static void Visit(GameObject who, float x, float z)
    {
        // Frame calls OnTriggerEnter only for pairs that were not touching in the previous frame,
        // so without this step away a second Visit to the same spot would trigger nothing.
        who.transform.position = new Vector3(-100, 0, -100);
        Host.Frame(0.02f);
        who.transform.position = new Vector3(x, 0, z);
        Host.Frame(0.02f);
    }

    /// <summary>
    /// Requires the text to end a line, so "squares : 1" does not match a logged "squares : 10".
    /// </summary>
    protected bool Logged(string line) => log.ToString().Contains(line + Environment.NewLine);
}

public class CameraAndTitleJobs : Frames
{
    [Fact]
    public void TitleIgnoresAnEarlyJumpThenLoadsLevelOne()
    {
        Add<TitleScreen>("Title", 0, 0);
        // The Jump in the first 0.5 s must not load a level; after a further 0.6 s, 1.1 s in all,
        // a Jump must load level 1.
        Run(0.5f, "Jump");
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(Screen.showCursor);
        Run(0.6f);
        Run(0.02f, "Jump");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void PromptBlinksEveryHalfSecond()
    {
        GUIText prompt = Add<GUIText>("Prompt", 0, 0);
        prompt.gameObject.AddComponent<FlashLabel>();
        // Each check falls 0.26 s into a half second and the next 0.24 s completes it, so the text
        // is expected to alternate, starting empty.
        foreach (string text in new[] { "", "press space to start", "", "press space to start" })
        {
            Run(0.26f);
            Assert.Equal(text, prompt.text);
            Run(0.24f);
        }
    }

    [Fact]
    public void FollowCameraTrailsItsTargetAndTurnsAwayFromASideWall()
    {
        player.transform.position = new Vector3(5, 0, 0);
        CameraFollow follow = Add<CameraFollow>("Camera", 5, -3);
        follow.targeti = player.transform;
        Run(3);
        Vector3 at = follow.transform.position;
        Assert.Equal(5, at.x, 2);
        Assert.Equal(0.6f, at.y, 2);
        Assert.Equal(-1.6f, at.z, 2);

        // A wall 1.2 to the camera's left at its height; the camera is then expected to yaw to
        // just under 360 and move to x above 5, away from it.
        Add<Collider>("Wall", 3.8f, -1.6f).transform.position = new Vector3(3.8f, 0.6f, -1.6f);
        Run(1);
        Assert.InRange(follow.transform.eulerAngles.y, 350, 359.9f);
        Assert.True(follow.transform.position.x > 5);
    }

    [Fact]
    public void CollisionCameraComesInFrontOfALayerEightColliderOnly()
    {
        CameraCollision camera = Add<CameraCollision>("Camera", 0, -4);
        camera.target = player.transform;
        GameObject wall = Add<Collider>("Wall", 0, -2).gameObject;
        Run(1);
        Assert.Equal(-3.5f, camera.transform.position.z, 2);
        // On layer 0 the wall is ignored; on layer 8 it pulls the camera in; once inactive,
        // Host.Colliders drops it and the camera returns to -3.5.
        wall.layer = 8;
        Run(1);
        Assert.Equal(-1, camera.transform.position.z, 2);
        wall.active = false;
        Run(1);
        Assert.Equal(-3.5f, camera.transform.position.z, 2);
    }

    [Fact]
    public void RotateTurnsItsAmountEachSecond()
    {
        Rotate spinner = Add<Rotate>("Spinner", 0, 0);
        spinner.rotateAbout = new Vector3(0, 1, 0);
        spinner.rotateAmount = 30;
        // 50 frames of 0.02 s make one second, so 30 degrees is expected.
        Run(1);
        Assert.Equal(30, spinner.transform.eulerAngles.y, 1);
    }
}

public class LevelJobs : Frames
{
    [Fact]
    public void AvatarZoneSelectsItsAvatar()
    {
        Add<AvatarSelect>("Avatar", 10, 0).which = "cross";
        Visit(player, 10, 0);
        Assert.Equal("cross", Scene.selected);
    }

    /// <summary>
    /// Pad (a, b) stands at x = 3b, z = 3a, 3 apart so the 0.5-radius colliders never overlap; its
    /// material goes in the zero-based slot [a - 1, b - 1]. The closing frame runs Awake and Start
    /// on every pad before the test moves anything.
    /// </summary>
    Material[,] Pads()
    {
        var buttons = new Material[3, 3];
        for (int a = 1; a <= 3; a++)
            for (int b = 1; b <= 3; b++)
            {
                PadButton pad = Add<PadButton>("Pad" + a + b, 3 * b, 3 * a);
                pad.a = a;
                pad.b = b;
                pad.targetButton = Add<Renderer>("Button" + a + b, 3 * b, 40).gameObject;
                buttons[a - 1, b - 1] = pad.targetButton.renderer.material;
            }
        Host.Frame(0.02f);
        return buttons;
    }

    [Fact]
    public void PadsToggleUnderThePlayerOrAToucherOnlyForTheCross()
    {
        Material[,] buttons = Pads();
        GameObject toucher = Add<PadToucher>("Toucher", -10, 0).gameObject;
        Scene.selected = "square";
        Visit(player, 3, 3);
        // A material value of 1 marks a dark pad and 12 a lit one.
        Assert.Equal(1, buttons[0, 0].GetFloat("_TransparencyPlanet"));
        Scene.selected = "cross";
        Visit(player, 3, 3);
        Assert.Equal(12, buttons[0, 0].GetFloat("_TransparencyPlanet"));
        Visit(player, 3, 3);
        Assert.Equal(1, buttons[0, 0].GetFloat("_TransparencyPlanet"));
        Visit(toucher, 6, 6);
        Assert.Equal(12, buttons[1, 1].GetFloat("_TransparencyPlanet"));
        Assert.True(Logged("bing : Pad22"));
        PadButton bare = Add<PadButton>("Bare", 20, 20);
        // A pad with no targetButton still reports its hit; a = b = 3 is logged as 2,2, so pads
        // pass zero-based indices to ChangeCrossHit.
        bare.a = bare.b = 3;
        Visit(player, 20, 20);
        Assert.True(Logged("cross 2,2 : True"));
    }

    [Fact]
    public void CrossCompletesOnTheMiddleRowAndColumnThenPadsStop()
    {
        Material[,] buttons = Pads();
        Scene.selected = "cross";
        // Lights the middle row, the top middle pad and the corner (1, 1), which is not part of
        // the cross; toggling (1, 1) off and lighting (3, 2) at x 6, z 9 leaves exactly the cross.
        foreach (var (a, b) in new[] { (2, 1), (2, 2), (2, 3), (1, 2), (1, 1) })
            Visit(player, 3 * b, 3 * a);
        Assert.False(Scene.completedCross);
        Visit(player, 3, 3);
        Visit(player, 6, 9);
        Assert.True(Scene.completedCross);
        Visit(player, 3, 3);
        Assert.Equal(1, buttons[0, 0].GetFloat("_TransparencyPlanet"));
    }

    [Fact]
    public void SquareGoesOnlyWhileSquareIsSelected()
    {
        CollectSquare square = Add<CollectSquare>("Square", 10, 0);
        Scene.selected = "cross";
        Visit(player, 10, 0);
        // Component.active reads the GameObject's flag, so this checks whether the square's object
        // was switched off.
        Assert.True(square.active);
        Scene.selected = "square";
        Visit(player, 10, 0);
        Assert.False(square.active);
        Assert.True(Logged("squares : 1"));
    }

    [Fact]
    public void ArrowFinishesOnlyAfterAnUndispelledRun()
    {
        Add<StartPoint>("Start", 10, 0);
        Add<Dispell>("Dispell", 20, 0);
        Add<EndPoint>("End", 30, 0);
        Scene.selected = "arrow";
        // Start, then Dispell, then End ends the run before the end point, so no "arrow : done" is
        // expected; Start then End must finish it.
        Visit(player, 10, 0);
        Visit(player, 20, 0);
        Visit(player, 30, 0);
        Assert.False(Logged("arrow : done"));
        Visit(player, 10, 0);
        Visit(player, 30, 0);
        Assert.True(Logged("arrow : done"));
    }

    [Fact]
    public void ShapeZonesAreDoneForTheirOwnAvatar()
    {
        Add<PyramidLoc>("Pyramid", 10, 0);
        Add<SphereLoc>("Sphere", 20, 0);
        Add<CompoundLoc>("Compound", 30, 0);
        // The compound zone is expected to answer to the object tagged CompoundBase, not to the
        // player.
        GameObject box = Add<Collider>("Box", -10, 0).gameObject;
        box.tag = "CompoundBase";
        Scene.selected = "sphere";
        Visit(player, 10, 0);
        Visit(player, 20, 0);
        Scene.selected = "pyramid";
        Visit(player, 10, 0);
        Scene.selected = "compound";
        Visit(player, 30, 0);
        Assert.False(Logged("compound : done"));
        Visit(box, 30, 0);
        // Removing \r lets the exact expected text match whether the platform ends lines with \r\n
        // or \n.
        Assert.Equal("sphere : done\npyramid : done\ncompound : done\n", log.ToString().Replace("\r", ""));
    }

    [Fact]
    public void TorusPointSetsTheLevelAndTorusLeaveClearsIt()
    {
        Add<TorusPoint>("Torus", 10, 0).num = 2;
        Add<TorusLeave>("Leave", 20, 0);
        Scene.selected = "torus";
        Visit(player, 10, 0);
        Visit(player, 20, 0);
        // The torus point must set level 2 and the leave zone must reset it to 0.
        Assert.Equal("torus : 2\ntorus : 0\n", log.ToString().Replace("\r", ""));
    }
}
