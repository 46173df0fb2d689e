/*
 * Plays story_01 to story_08 in the player and checks taps, animations, sounds and positions
 * against the dumped text. It then tests the animation-state events and touch routing those pages
 * rely on, directly on the in-process engine. Play prefixes each script with the scene's ReadMode1
 * commands so narration never turns the page, plus a short wait before the taps. StoryARuleTests
 * builds objects through EngineHost under the PlayerRun.Engine lock, steps frames by hand and
 * reads counters or a log that the states fill.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Story pages story_01 … story_08 through the player, and the rules they rest on.</summary>
public class StoryATests
{
    static string Play(string scene, string commands) { return PlayerRun.Run(scene, PlayerRun.ReadMode1(scene) + "wait 0.2;" + commands); }

    /// <summary>
    /// Starts at the last /Main Camera line, which opens the final dump. Output without any dump
    /// makes LastIndexOf return -1, and Substring then throws.
    /// </summary>
    static string LastDump(string output) { return output.Substring(output.LastIndexOf("/Main Camera")); }

    [Fact]
    public void Story01ButterflyRisesAndSettlesWindmillRunsOnce()
    {
        // The second tap at (-2, -0.5) meets the butterfly where it rose to and sends it back down
        // to idle. The windmill's second tap, 0.2 s in, falls inside its run and is ignored.
        string output = Play("story_01", "tap -2 -1.5;wait 0.95;dump;tap -2 -0.5;wait 1.1;dump;tap 2 -1;wait 0.2;tap 2 -1;dump;wait 1;dump");
        PlayerRun.InOrder(output, "sound: BF_005", "/SL01_BF (-2, -0.5) sprite=SL01_BF alpha=1 anim=walk", "/SL01_BF (-2, -1.5) sprite=SL01_BF alpha=1 anim=idle",
            "sound: BF_006", "/SL01_Windmill (2, -1) sprite=SL01_Windmill alpha=1 anim=run", "/SL01_Windmill (2, -1) sprite=SL01_Windmill alpha=1 anim=idle");
        // A single BF_005 shows the return tap does not replay the rise sound.
        Assert.Equal(1, PlayerRun.Count(output, "sound: BF_005"));
        Assert.Equal(1, PlayerRun.Count(output, "sound: BF_006"));
    }

    [Fact]
    public void Story01CloudsDriftRightFadeOutPast33AndComeBackAtMinus02()
    {
        string output = Play("story_01", string.Concat(Enumerable.Repeat("wait 0.5;dump;", 20)));
        // Captures Cloud1's x and alpha from each of the 20 dumps, taken 0.5 s apart.
        var cloud = Regex.Matches(output, @"/Cloud1 \(([-\d.]+), [-\d.]+\) sprite=Cloud1 alpha=([\d.]+)")
            .Select(m => (x: float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), a: float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture))).ToList();
        // The first negative x marks the wrap back to the left.
        int wrap = cloud.FindIndex(c => c.x < 0);
        // Before the wrap, the cloud must be fading out past x 3.3; after it, fading in while x is
        // between -0.2 and -0.1.
        Assert.True(wrap > 0 && cloud.Take(wrap).Any(c => c.x > 3.3f && c.a < 1) && cloud.Skip(wrap).Any(c => c.x >= -0.2f && c.x < -0.1f && c.a < 1), output);
        // Pairs each dump with the next: x rises at every step except where it turns negative at
        // the wrap. A last alpha above 0.9 shows the fade-in finished.
        Assert.True(cloud.Zip(cloud.Skip(1), (p, n) => n.x > p.x || n.x < 0).All(b => b) && cloud.Last().a > 0.9f, output);
    }

    [Fact]
    public void Story02ButterflyBobsAndReturnsFlowerRuns()
    {
        // The butterfly under Tree flies at y 1.4 after 0.7 s and is back at 1, idle, after 1.6 s.
        string output = Play("story_02", "tap -2 1;wait 0.7;dump;wait 0.9;dump;tap 2 -2;wait 0.2;dump;wait 1;dump");
        PlayerRun.InOrder(output, "sound: BF_005", "/Tree/SL01_Butterfly (-2, 1.4) sprite=SL01_Butterfly alpha=1 anim=fly",
            "/Tree/SL01_Butterfly (-2, 1) sprite=SL01_Butterfly alpha=1 anim=idle", "sound: BF_009", "/SL02_hua (2, -2) sprite=SL02_hua alpha=1 anim=run",
            "/SL02_hua (2, -2) sprite=SL02_hua alpha=1 anim=idle");
    }

    [Fact]
    public void Story03AreasWalkFlyOrNothingAndIgnoreTapsForASecond()
    {
        // tap 1 0, 0.1 s after the walk starts, is ignored; the later one plays BF_020. tap 0 0
        // lands in the area that does nothing, so the model stays idle.
        string output = Play("story_03", "tap -1 0;wait 0.1;dump;tap 1 0;wait 1;dump;tap 1 0;wait 1.2;tap 0 0;wait 0.2;dump");
        PlayerRun.InOrder(output, "sound: BF_021", "/SL03_BF/Model (0, 0) sprite=Model alpha=1 anim=walk", "/SL03_BF/Model (0, 0) sprite=Model alpha=1 anim=idle",
            "sound: BF_020", "/SL03_BF/Model (0, 0) sprite=Model alpha=1 anim=idle");
        Assert.Equal(1, PlayerRun.Count(output, "sound: BF_021"));
        Assert.Equal(1, PlayerRun.Count(output, "sound: BF_020"));
    }

    [Fact]
    public void Story03AreasIgnoreTapsWhileTheMenuIsOpenOrTheGamePausedAndTakeThemAfter()
    {
        string output = Play("story_03", "click IWNguiMgr/PanelUI/SpriteMenu;tap -1 0;wait 1;tap 1 0;wait 1;click IWNguiMgr/PanelSetting/SpriteHead/SpriteHomeBack;"
            + "pause true;tap -1 0;wait 1;tap 1 0;wait 1;pause false;tap -1 0;wait 0.1");
        int resumed = output.IndexOf("audio: resumed");
        // The prefix sound: BF_02 matches both area sounds, so neither may occur before the
        // resume, and the tap after the resume must play BF_021.
        Assert.DoesNotContain("sound: BF_02", output.Substring(0, resumed));
        Assert.Contains("sound: BF_021", output.Substring(resumed));
    }

    [Fact]
    public void Story04ButterflyRestsOnNoneBobsAndReturnsFlowerRuns()
    {
        // This butterfly rests with anim=none rather than idle, both before and after its bob.
        string output = Play("story_04", "dump;tap -1 1;wait 0.7;dump;wait 1;dump;tap 2 -2;wait 0.1;dump");
        PlayerRun.InOrder(output, "/Flowers/SL04_BF (-1, 1) sprite=SL04_BF alpha=1 anim=none", "sound: BF_005", "/Flowers/SL04_BF (-1, 1.4) sprite=SL04_BF alpha=1 anim=fly",
            "/Flowers/SL04_BF (-1, 1) sprite=SL04_BF alpha=1 anim=none", "sound: BF_009", "/SL04_Hua (2, -2) sprite=SL04_Hua alpha=1 anim=run");
    }

    [Fact]
    public void Story05EggAppearsAtTheTailStaysBehindAndIsGoneAfter2s()
    {
        string output = Play("story_05", "tap 0 0;wait 0.75;dump;wait 0.4;dump;wait 1.6;dump");
        // The egg is first cloned under tail. The later root-level path, led by a newline, shows
        // it was detached and left at the same point.
        PlayerRun.InOrder(output, "sound: BF_014", "/SL05_BF/tail/egg(Clone) (-0.9, -0.3) sprite=egg", "anim=run", "\n/egg(Clone) (-0.9, -0.3) sprite=egg");
        // After 2.75 s in all, the egg is gone and the butterfly is idle at its start.
        Assert.DoesNotContain("egg(Clone)", LastDump(output));
        Assert.Contains("/SL05_BF (0, 0) sprite=SL05_BF alpha=1 anim=idle", LastDump(output));
    }

    [Fact]
    public void Story06CaterpillarRunsWithBF015AndReturnsToIdle()
    {
        string output = Play("story_06", "tap 0 -1;wait 0.3;dump;wait 0.8;dump");
        PlayerRun.InOrder(output, "sound: BF_015", "/SL06_CP (0, -1) sprite=SL06_CP alpha=1 anim=run", "/SL06_CP (0, -1) sprite=SL06_CP alpha=1 anim=idle");
    }

    [Fact]
    public void Story07And08TheirIdleRunObjectsPlayTheirOwnSounds()
    {
        // BF_IdleRun's run and return to idle are checked on story_09's pupae.
        string output = Play("story_07", "tap 0 -1;load story_08;wait 0.2;tap -2 -1;tap 2 1");
        // Each page's tap plays its own sound, in tap order.
        PlayerRun.InOrder(output, "sound: BF_016", "sound: BF_018", "sound: BF_017");
    }

    [Fact]
    public void ATapDuringARunIsIgnoredAndOneAfterItPlaysAgain()
    {
        // SL02_Butter's fly state and SL06_CP's run state; BF_IdleRun's and BF_ClickBase's are checked on story_09 and the windmill.
        string output = Play("story_02", "tap -2 1;wait 0.3;tap -2 1;wait 1.5;tap -2 1;wait 0.1;load story_06;wait 0.2;tap 0 -1;wait 0.3;tap 0 -1;wait 1.5;tap 0 -1;wait 0.1");
        Assert.Equal(2, PlayerRun.Count(output, "sound: BF_005"));
        Assert.Equal(2, PlayerRun.Count(output, "sound: BF_015"));
    }
}

/// <summary>The touch and state-event rules, on the engine stand-in in this process.</summary>
public class StoryARuleTests
{
    static void Frames(int n) { for (int i = 0; i < n; i++) EngineHost.Frame(); }

    [Fact]
    public void StateEventsFireOncePerPlayAndOnEachLoopWhenAsked()
    {
        lock (PlayerRun.Engine)
        {
            EngineHost.Reset(Path.GetTempPath(), PlayerRun.NewFolder(), 1);
            Animator animator = null;
            // run is added with 0.5f as its second argument; idle is added without one.
            EngineHost.Build(() => { animator = new GameObject("A").AddComponent<Animator>(); animator.AddState("idle"); animator.AddState("run", 0.5f); });
            SPAnimStateMgr mgr = new SPAnimStateMgr(animator);
            mgr.RunStateAnimAdd(new[] { "idle", "run" });
            int once = 0, loops = 0;
            // Both events sit at 0.5 of run; the second is passed true so it repeats on each loop.
            mgr["run"].addStateEvent(0.5f, () => once++);
            mgr["run"].addStateEvent(0.5f, () => loops++, true);
            Frames(60);
            // Nothing fires until run is played.
            Assert.Equal((0, 0), (once, loops));
            mgr["run"].Play();
            Frames(120);
            // After 120 frames, the once event has fired a single time while the looping one has
            // fired four times.
            Assert.Equal((1, 4), (once, loops));
            mgr["run"].Play();
            Frames(30);
            // Playing run again re-arms the once event so it fires again, and the looping one adds
            // one more within 30 frames.
            Assert.Equal((2, 5), (once, loops));
        }
    }

    /// <summary>
    /// Probe adds only a log, so states can record their calls on it.
    /// </summary>
    class Probe : SCTouchObject { public List<string> Log = new List<string>(); }

    /// <summary>
    /// BaseState&lt;Probe&gt; exposes the owner as Target, typed as Probe. The value touchDown
    /// returns decides whether move calls follow.
    /// </summary>
    class Recording : SCTouchObject.BaseState<Probe>
    {
        public bool WantMoves;
        public override void Enter(SCTouchObject target) { Target.Log.Add("enter"); }
        public override void Exit(SCTouchObject target) { Target.Log.Add("exit"); }
        public override bool touchDown(Vector3 t) { Target.Log.Add("down"); return WantMoves; }
        public override bool touchMove(Vector3 t) { Target.Log.Add("move"); return true; }
        public override void touchOver(Vector3 t) { Target.Log.Add("over"); }
    }

    [Fact]
    public void BaseStateGetsTheOwnersTouchesAndMovesOnlyWhenItsDownWantsThem()
    {
        lock (PlayerRun.Engine)
        {
            EngineHost.Reset(Path.GetTempPath(), PlayerRun.NewFolder(), 1);
            Probe probe = null;
            EngineHost.Build(() =>
            {
                // An orthographic main camera at z -10 lets Drag turn the world origin into a
                // screen point, and the box collider puts the probe under that point.
                GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
                cam.transform.position = new Vector3(0, 0, -10);
                Camera camera = cam.AddComponent<Camera>();
                camera.orthographic = true;
                camera.orthographicSize = 3.84f;
                probe = new GameObject("Probe").AddComponent<Probe>();
                probe.gameObject.AddComponent<BoxCollider2D>();
            });
            Frames(1);
            // Presses at the probe for three frames, then releases for one.
            void Drag()
            {
                EngineHost.SetMouse(Camera.main.WorldToScreenPoint(Vector3.zero));
                EngineHost.SetButton(0, true);
                Frames(3);
                EngineHost.SetButton(0, false);
                Frames(1);
            }
            // No state is set yet, so this drag logs nothing.
            Drag();
            probe.MainFSM.ChangeState(new Recording { WantMoves = true });
            // down returns true here, so the two held frames after it log move and the release
            // logs over.
            Drag();
            probe.MainFSM.ChangeState(new Recording());
            // ChangeState exits the previous state before entering the new one. This state's down
            // returns false, so no move follows.
            Drag();
            probe.MainFSM.ChangeState(null);
            // A null state exits the last one, and the drag after it logs nothing.
            Drag();
            Assert.Equal("enter down move move over exit enter down over exit", string.Join(" ", probe.Log));
        }
    }
}

