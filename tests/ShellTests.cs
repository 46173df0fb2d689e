/*
 * Drives the player through the shell around the story pages: the page bar, the home screen, the
 * settings panel, music, narration, pause and the Escape key. Each test passes a scene and a
 * semicolon-separated command script to PlayerRun.Run, then matches the sound, url and dump lines
 * in the printed output, mostly by order through PlayerRun.InOrder. Runs that share a prefs folder
 * from PlayerRun.NewFolder start with the settings an earlier run saved. The last test calls
 * IWGameEventMgr directly and holds the PlayerRun.Engine lock while it does.
 */
using Xunit;

public class ShellTests
{
    /// <summary>
    /// Object path prefixes for the page bar and the settings panel; each click command appends a
    /// child name to one of them.
    /// </summary>
    const string Bar = "IWNguiMgr/PanelUI/";
    const string Setting = "IWNguiMgr/PanelSetting/";

    [Fact]
    public void PageBarTurnsPagesGoesHomeAndFitsItsArrows()
    {
        string output = PlayerRun.Run("story_01", "dump;click " + Bar + "SpriteRight;dump;click " + Bar + "SpriteLeft;click "
            + Bar + "SpriteHome;dump;load story_01;key Escape;dump");
        // Splitting on the /ButterflyManager line puts the first dump, taken on story_01, in piece
        // 1 and the dump taken after SpriteRight in piece 2.
        string[] dumps = output.Split("/ButterflyManager ");
        // The first page shows only the right arrow, and the page after it shows both arrows.
        Assert.DoesNotContain("/SpriteLeft", dumps[1]);
        Assert.Contains("/SpriteRight", dumps[1]);
        Assert.Contains("/SpriteLeft", dumps[2]);
        Assert.Contains("/SpriteRight", dumps[2]);
        // Each arrow click plays BF_003, and the home arrow plays BF_004 before the home screen's
        // EnterButton appears. Escape on a reloaded story page plays BF_004 and goes home the same
        // way.
        PlayerRun.InOrder(output, "sound: BF_003", "sound: BF_003", "sound: BF_004", "/EnterButton", "sound: BF_004", "/EnterButton");

        // story_16 is the last page, so only the left arrow is shown.
        string last = PlayerRun.Run("story_16", "dump");
        Assert.Contains("/SpriteLeft", last);
        Assert.DoesNotContain("/SpriteRight", last);
    }

    [Fact]
    public void HomeEnterButtonStartsTheStory()
    {
        string output = PlayerRun.Run("home", "click EnterButton;dump");
        // Clicking EnterButton plays BF_001, and story_01's SL01_BF then appears in the dump.
        PlayerRun.InOrder(output, "sound: BF_001", "/SL01_BF");
    }

    [Fact]
    public void SettingsPauseTheLevelAndAreSavedForTheNextRun()
    {
        // Both runs use this folder, so the second run starts with the sound and read-mode choices
        // saved by the first.
        string prefs = PlayerRun.NewFolder();
        // tap -2 -1.5 hits SL01_BF where story_01 places it. While the panel is open the butterfly
        // stays idle; after SpriteHomeBack closes the panel, it walks.
        string first = PlayerRun.Run("story_01", "click " + Bar + "SpriteMenu;tap -2 -1.5;dump;click " + Setting + "SpriteHead/CheckSound;click "
            + Setting + "Text1/ReadMethods/Container2;click " + Setting + "Text1/Content/Container1;click " + Setting + "Link/Email;click "
            + Setting + "Link/Evaluation;click " + Setting + "Link/Share_G;click " + Setting + "Link/Share_F;click " + Setting + "Link/Share_T;click "
            + Setting + "SpriteHead/SpriteHomeBack;tap -2 -1.5;dump", prefs);
        PlayerRun.InOrder(first, "sound: BF_002", "anim=idle", "Click Sound Button >= False", "Read >= 2", "Select >= 1",
            "url: mailto:", "url: https://example.com/review", "url: https://example.com/googletalk", "url: https://example.com/facebook",
            "url: https://example.com/twitter", "anim=walk");
        // Sound was switched off before the panel closed, so the tap after that plays no BF_005.
        Assert.DoesNotContain("sound: BF_005", first);

        string second = PlayerRun.Run("story_01", "click " + Bar + "SpriteMenu;click " + Setting + "Text1/ReadMethods/Container2;click "
            + Setting + "SpriteHead/CheckSound;key Escape;tap -2 -1.5", prefs);
        // Container2 is already the saved choice, so clicking it again logs nothing. With sound
        // saved off, the story music never starts.
        Assert.DoesNotContain("Read >=", second);
        Assert.DoesNotContain("Music_story", second);
        // Switching sound back on logs True, Escape closes the panel, and the tap that follows is
        // heard.
        PlayerRun.InOrder(second, "Click Sound Button >= True", "sound: BF_005");
    }

    [Fact]
    public void EscapeClosesTheSettingsOpenedBeforeThePageTurnedThenGoesHome()
    {
        // The 2.5 s wait lets the narration turn the page while the panel is still open. The first
        // Escape only closes the panel; the second goes home.
        string output = PlayerRun.Run("story_01", "click " + Bar + "SpriteMenu;wait 2.5;key Escape;dump;tap -2 1;key Escape;dump");
        PlayerRun.InOrder(output, "sound: BF_003", "/Tree", "sound: BF_005", "sound: BF_004", "/EnterButton");
        Assert.DoesNotContain("/IWNguiMgr/PanelSetting", output);
        // A single BF_004 shows that the first Escape did not also go home.
        Assert.Equal(1, PlayerRun.Count(output, "sound: BF_004"));
    }

    [Fact]
    public void ContentChoiceIsTheLanguageOfTheEndSpriteAndTheNarration()
    {
        string prefs = PlayerRun.NewFolder();
        // {0} picks the content container. After the panel closes, the script jumps to story_16 so
        // its end sprite shows the choice.
        string choice = "click " + Bar + "SpriteMenu;click " + Setting + "Text1/Content/Container{0};click " + Setting + "SpriteHead/SpriteHomeBack;load story_16;dump";
        Assert.Contains("/IWLevelEnd (0, 1) sprite=end_Chinese", PlayerRun.Run("story_01", string.Format(choice, 1), prefs));
        // The second run starts from the saved Chinese choice, so story_05 narrates in Chinese
        // before container 0 switches the end sprite to English.
        string next = PlayerRun.Run("story_16", "dump;load story_05;wait 1.5;" + string.Format(choice, 0), prefs);
        PlayerRun.InOrder(next, "sprite=end_Chinese", "sound: R_story_05_Chinese", "sprite=end_English");
    }

    [Fact]
    public void GameLevelsPlayTheirOwnMusicAndTheStoryMusicOnlyFadesForThem()
    {
        string output = PlayerRun.Run("story_01", "load story_02;wait 0.5;load game_02;wait 0.5;load story_03;wait 0.5;load home;wait 0.5;load story_01");
        PlayerRun.InOrder(output, "sound: Music_story", "sound: Music_game_02", "sound: Music_home", "sound: Music_story");
        // Three pieces means Music_story is logged twice: once at the start and once after home.
        // story_02 does not log it, and neither does story_03 after game_02.
        Assert.Equal(3, output.Split("sound: Music_story").Length);
    }

    [Fact]
    public void NarrationReadsThePageThenTurnsItOnlyInReadModeZero()
    {
        string output = PlayerRun.Run("story_01", "wait 2.5;dump;wait 1.5");
        PlayerRun.InOrder(output, "sound: R_story_01_English", "sound: BF_003", "/Tree", "sound: R_story_02_English");

        // ReadMode1 returns a command prefix for the scene; with it, no narration plays within
        // three seconds.
        string quiet = PlayerRun.Run("story_01", PlayerRun.ReadMode1("story_01") + "wait 3");
        Assert.DoesNotContain("R_story", quiet);
    }

    [Fact]
    public void PauseStopsAudioAndTouchesUntilResumed()
    {
        string output = PlayerRun.Run("story_01", "pause true;tap -2 -1.5;dump;pause false;tap -2 -1.5");
        PlayerRun.InOrder(output, "audio: paused", "anim=idle", "audio: resumed", "sound: BF_005");
        int paused = output.IndexOf("audio: paused");
        // The span from pause to resume must hold no tap sound.
        Assert.DoesNotContain("BF_005", output.Substring(paused, output.IndexOf("audio: resumed") - paused));
    }

    [Fact]
    public void EscapeQuitsOnAndroidOnly()
    {
        // With --android, Escape on the home screen leaves no Main Camera in the dump; without the
        // flag, the home screen stays.
        Assert.DoesNotContain("/Main Camera", PlayerRun.Run("home", "key Escape;dump", null, "--android"));
        Assert.Contains("/EnterButton", PlayerRun.Run("home", "key Escape;dump"));
    }

    [Fact]
    public void EventListenerRemovedThroughANewVoidDelegate()
    {
        // The lock serializes this test with every other test that takes PlayerRun.Engine around
        // the shared engine state.
        lock (PlayerRun.Engine)
        {
            int calls = 0;
            CallbackEvent callback = e => calls += e.GetParameter<int>(0);
            IWGameEventMgr.Instance.AddListener(9001, new IWGameEventMgr.VoidDelegate(callback));
            IWGameEventMgr.Instance.Broadcast(9001, 2);
            // This wrapper is a new delegate, but two delegates built from the same callback
            // instance compare equal, so the listener is removed. The broadcast of 5 then goes
            // unheard and calls stays 2.
            IWGameEventMgr.Instance.RemoveListener(9001, new IWGameEventMgr.VoidDelegate(callback));
            IWGameEventMgr.Instance.Broadcast(9001, 5);
            Assert.Equal(2, calls);
            Assert.False(IWGameEventMgr.Instance.HasListener(9001));
        }
    }
}
