/*
 * Plays story_09 to story_16 in the player, tapping at object positions and reading the sounds and
 * dumps that follow. Page adds the scene's ReadMode1 prefix and a 0.5 s wait before the test's own
 * commands. In these dumps, the number after @ is the time into the current animation, as the
 * comments on story_10 and story_12 use it. Several checks therefore match only its leading
 * digits, or end at @ to match any time.
 */
using Xunit;

/// <summary>story_09 … story_16 through their builders and the player, with taps at the objects.</summary>
public class StoryBTests
{
    static string Page(string scene, string commands) { return PlayerRun.Run(scene, PlayerRun.ReadMode1(scene) + "wait 0.5;" + commands); }

    [Fact]
    public void Story09PupaeRunAndReturnWithTheirSounds()
    {
        string output = Page("story_09", "tap -3 0;tap 0 0;tap 3 0;wait 0.5;dump;wait 0.7;dump");
        // The left and middle pupae play BF_010 and the right one BF_012. At 0.5 s, A and C are
        // running; at 1.2 s, both are idle.
        PlayerRun.InOrder(output, "sound: BF_010", "sound: BF_010", "sound: BF_012",
            "/SL09_PupaA (-3, 0) sprite=SL09_PupaA alpha=1 anim=run@", "/SL09_PupaC (3, 0) sprite=SL09_PupaC alpha=1 anim=run@",
            "/SL09_PupaA (-3, 0) sprite=SL09_PupaA alpha=1 anim=idle@", "/SL09_PupaC (3, 0) sprite=SL09_PupaC alpha=1 anim=idle@");
    }

    [Fact]
    public void Story10LeavesItsParentOnRunAndReturnsAtRun1sRunTime()
    {
        // run lasts 1 s, then run1; m_RunTime is 0.8 of run1.
        string output = Page("story_10", "tap 1 0;wait 0.1;dump;wait 1.6;dump;wait 0.2;dump");
        // At 0.1 s the butterfly runs at root level. At 1.7 s it is 0.7 into run1 (1.7 minus run's
        // 1 s), still detached. At 1.9 s, past run1's 0.8, it is back under SL10_Branch.
        PlayerRun.InOrder(output, "sound: BF_013", "\n/SL10_BF (1, 0) sprite=SL10_BF alpha=1 anim=run@",
            "\n/SL10_BF (1, 0) sprite=SL10_BF alpha=1 anim=run1@0.7", "/SL10_Branch/SL10_BF (1, 0) sprite=SL10_BF alpha=1 anim=run1@0.9");
    }

    [Fact]
    public void Story11RisesAlongItsCurveAndSettlesWhereItWas()
    {
        // The curve peaks at 2 units at 0.5, reached after 1.67 s.
        string output = Page("story_11", "tap -1 -1;wait 1.65;dump;wait 1.8;dump");
        // At 1.65 s, the butterfly and its Model sit at the curve's top, y -1 + 2 = 1; by 3.45 s,
        // both are back at -1 and idle.
        PlayerRun.InOrder(output, "sound: BF_005", "/SL11_Flower/SL11_BF (-1, 1)", "Model (-1, 1) anim=fly@",
            "/SL11_Flower/SL11_BF (-1, -1)", "Model (-1, -1) anim=idle@");
    }

    [Fact]
    public void Story12FlightStruggleAndBothAttacks()
    {
        // Taps SL12_BF, the trapped SL12_BF1, the lizard and the spider, so the four sounds are
        // expected in that order. Dumps follow at 1, 2.7, 2.9, 14.3 and 14.9 s.
        string output = Page("story_12", "tap -4 2.5;tap 0 -0.5;tap -3.5 -2.5;tap 3.5 -2.5;wait 1;dump;wait 1.7;dump;wait 0.2;dump;wait 11.4;dump;wait 0.6;dump");
        PlayerRun.InOrder(output, "sound: BF_010", "sound: BF_024", "sound: BF_027", "sound: BF_025",
            // at 1 s: eaters back to idle, the trapped one still struggling
            "/SL12_Web/SL12_BF1 (0, -0.5) sprite=SL12_BF1 alpha=1 anim=fly@", "/SL12_Lizard (-3.5, -2.5) sprite=SL12_Lizard alpha=1 anim=idle@",
            "/SL12_Spider (3.5, -2.5) sprite=SL12_Spider alpha=1 anim=idle@",
            "/SL12_Web/SL12_BF1 (0, -0.5) sprite=SL12_BF1 alpha=1 anim=fly@2.8", // fly 2.95 not reached yet
            "/SL12_Web (0, -0.5) anim=idle@", "/SL12_Web/SL12_BF1 (0, -0.5) sprite=SL12_BF1 alpha=1 anim=idle@",
            "/SL12_BF (4.", "anim=fly@14.", // still on the path near its end
            "/SL12_BF (4.5, 2.5) sprite=SL12_BF alpha=1 anim=idle@");
    }

    [Fact]
    public void Story13RunsAloneThenATapBobsItAndPutsItBack()
    {
        // With the player's seed the first wait is 5 s, the next 7 s.
        string output = Page("story_13", "wait 4.4;dump;wait 2;dump;wait 3;dump;tap 0 0;wait 0.5;dump;wait 3.6;dump");
        // The two automatic runs make no sound; only the tap plays BF_019.
        Assert.Equal(1, PlayerRun.Count(output, "sound: BF_019"));
        // The model is idle at 4.9 s, 1.x s into its run at 6.9 s, and idle again at 9.9 s. The
        // tap then lifts SL13_BF above 0 while it runs, and it settles back at 0.
        PlayerRun.InOrder(output, "Model (0, 0) anim=idle@4.9", "Model (0, 0) anim=run@1.", "Model (0, 0) anim=idle@0.",
            "sound: BF_019", "/SL13_BF (0, 0.", "anim=run@0.5", "/SL13_BF (0, 0) sprite=SL13_BF alpha=1", "Model (0, 0) anim=idle@0.");
    }

    [Fact]
    public void Story14TappedButterflyPlaysHalfASecondAndFreezesAgain()
    {
        string output = Page("story_14", "tap 0 1;wait 0.3;dump;tap 0 1;wait 0.3;dump");
        // Butterfly1 is the one tapped: 0.3 s in, it plays while 0 and 2 sit at @0. 0.6 s after
        // its tap, it reads @0 again. The newline keeps @0 from matching @0.3.
        PlayerRun.InOrder(output, "SL14_Butterfly0 alpha=1 anim=fly@0\n", "SL14_Butterfly1 alpha=1 anim=fly@0.3",
            "SL14_Butterfly2 alpha=1 anim=fly@0\n", "SL14_Butterfly1 alpha=1 anim=fly@0\n");
    }

    [Fact]
    public void Story15ButterfliesBobOnTheManagersCurveCarAndChimneySound()
    {
        string output = Page("story_15", "tap -4 2;wait 0.45;dump;wait 0.6;dump;tap 0 2;tap 4 2;tap -2 -2.5;tap 2.5 -2");
        // The butterfly at (-4, 2) is 0.5 higher at 0.45 s and back at 1.05 s. The four later taps
        // need only their sounds, in order.
        PlayerRun.InOrder(output, "sound: BF_005", "/SL15_BF_Left (-4, 2.5) sprite=SL15_BF_Left alpha=1 anim=fly@",
            "/SL15_BF_Left (-4, 2) sprite=SL15_BF_Left alpha=1 anim=idle@",
            "sound: BF_008", "sound: BF_005", "sound: BF_065", "sound: BF_033");
    }

    [Fact]
    public void Story16FlowerInTheCornerAndTheEndSpriteOfTheLanguage()
    {
        string output = Page("story_16", "dump");
        // With no content choice saved, the end sprite is the English one.
        Assert.Contains("/S16_Flower (5.76, -3.84)", output);
        Assert.Contains("/IWLevelEnd (0, 1) sprite=end_English", output);
    }

    [Fact]
    public void TapsDuringARunAreIgnored()
    {
        // BF_IdleRun's run state, SL10_BF's idle check, SL11/SL15's fly states (BF_ClickBase's idle check: story_01's windmill).
        string output = Page("story_09", "tap 3 0;wait 0.5;tap 3 0;load story_10;tap 1 0;wait 0.5;tap 1 0;"
            + "load story_15;tap 4 2;wait 0.3;tap 4 2.2;load story_11;tap -1 -1;wait 1;tap -1 0.2");
        // Each second tap lands on an object still in its run or flight. So BF_012 and BF_013 play
        // once, and BF_005 plays once each on story_15 and story_11.
        Assert.Equal(1, PlayerRun.Count(output, "sound: BF_012"));
        Assert.Equal(1, PlayerRun.Count(output, "sound: BF_013"));
        Assert.Equal(2, PlayerRun.Count(output, "sound: BF_005"));
    }

    [Fact]
    public void TouchesGoToTheCurrentStateOnly()
    {
        // Lizard: a tap while eating is ignored, and eat's event at 0.97 fires again on the next play.
        // SL12_BF ignores taps while flying.
        string output = Page("story_12", "tap -3.5 -2.5;wait 0.5;tap -3.5 -2.5;wait 0.6;tap -3.5 -2.5;wait 1.1;dump;"
            + "tap -4 2.5;wait 0.1;tap -3.9 2.5;wait 0.5;dump");
        // The lizard is tapped at 0, 0.5 and 1.1 s; the middle tap comes during eat and is
        // ignored, so BF_027 plays twice. The second SL12_BF tap, 0.1 s in, is ignored too.
        Assert.Equal(2, PlayerRun.Count(output, "sound: BF_027"));
        Assert.Equal(1, PlayerRun.Count(output, "sound: BF_010"));
        PlayerRun.InOrder(output, "/SL12_Lizard (-3.5, -2.5) sprite=SL12_Lizard alpha=1 anim=idle@",
            "sprite=SL12_BF alpha=1 anim=fly@");
    }
}
