/*
 * Plays game_14 and its editor scene through the console player. FindSrc walks up from the build
 * folder to the source tree once. DataPath gives each editor or data test its own folder: its src
 * links to the real Resources, and its parent may hold a gl14itemlist.xml. That folder is passed
 * to the player with --datapath. The editor test saves a layout there and then plays it, and the
 * data test edits the repository layout before loading it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class Game14Tests
{
    static readonly string Src = FindSrc();

    static string FindSrc()
    {
        DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
        // This walks up one parent at a time; if no src/Butterfly.csproj is found, dir becomes
        // null and the next check throws.
        while (!File.Exists(Path.Combine(dir.FullName, "src", "Butterfly.csproj")))
            dir = dir.Parent;
        return Path.Combine(dir.FullName, "src");
    }

    /// <summary>A data folder of its own: src/ with a link to the real Resources, the layout file (if any) one level up.</summary>
    static string DataPath(string xml, out string file)
    {
        string dir = PlayerRun.NewFolder();
        string src = Directory.CreateDirectory(Path.Combine(dir, "src")).FullName;
        // This is a symbolic link, not a copy, so the resources are shared; creating it needs the
        // right to make links.
        Directory.CreateSymbolicLink(Path.Combine(src, "Resources"), Path.Combine(Src, "Resources"));
        file = Path.Combine(dir, "gl14itemlist.xml");
        // With xml null, no layout file is written.
        if (xml != null)
            File.WriteAllText(file, xml);
        return src;
    }

    static string RepoXml { get { return File.ReadAllText(Path.Combine(Src, "..", "gl14itemlist.xml")); } }

    /// <summary>Wait for the flight to the flower, start flying, then tap about three times a second, which keeps the butterfly level.</summary>
    static string Fly(int cycles)
    {
        // Each cycle is three taps, 0.25, 0.25 and 0.2667 s apart, about 0.77 s in all.
        return "wait 3;dump;tap 0 0;wait 0.1;" + string.Concat(Enumerable.Repeat("tap 0 0;wait 0.25;tap 0 0;wait 0.25;tap 0 0;wait 0.2667;", cycles));
    }

    [Fact]
    public void GameFliesFromTheFlowerOverTheStumpsToTheTreeAndCelebrates()
    {
        string output = PlayerRun.Run("game_14", Fly(10) + "wait 3;dump;gui");
        PlayerRun.InOrder(output, "/background/CloseRange/Tree (12, -1)", "/GamePlayer (-3.8, -1.36)", "/GL14_gestures/hand",
            "sound: BF_077", "sound: BF_039", "/background/CloseRange/Tree (5.75, -1)", "/GamePlayer (3.24, -0.67)",
            "/IWGameFullScreenEffect/Effect", "gui: 白云 13.77", "gui: 山景 15.27", "gui: 树桩 17.77");
        Assert.DoesNotContain("BF_078", output);
    }

    [Fact]
    public void EditorPlacesDeletesAndEditsTheSpeedThenSavesAndTheGameLoadsThatLayout()
    {
        string src = DataPath(RepoXml, out string file);
        // The editor steps are: move to (2, 1.5), press key R, place with a tap, tap Stump01 at
        // (3, -3) and right-click it away, press key T and type 2 as the speed, press key S to
        // save, then press key P to play the saved layout.
        string output = PlayerRun.Run("game_14_editor", "wait 0.2;move 2 1.5;key R;tap 2 1.5;tap 3 -3;rclick 3 -3;"
            + "key T;type 0 2;gui;key T;key S;key P;wait 0.1;dump", null, "--datapath", src);
        PlayerRun.InOrder(output, "Hit ... Stump01", "gui: 近景速度", "gui: 2", "SaveData Complete!!!",
            "/background/CloseRange/Flower (-4.5, -3)", "/background/CloseRange/Stump02 (7, -2.8)", "/background/CloseRange/Flower (2, 1.5)");
        Assert.DoesNotContain("CloseRange/Stump01", output);
        // The save writes the typed speed into the layout file one level above src.
        Assert.Contains("<mSpeed1>2</mSpeed1>", File.ReadAllText(file));
    }

    [Fact]
    public void AHitKillsOnceAndOnlyATapAfterTheFallResetsTheLevel()
    {
        // Flying level, then no lift as the first stump passes under: it kills there, and the fall
        // through the bottom band does not kill again; a tap during the fall is ignored.
        string output = PlayerRun.Run("game_14", Fly(6) + "tap 0 0;wait 0.6;dump;tap 0 0;wait 2;tap 0 0;dump;wait 2.6;dump");
        PlayerRun.InOrder(output, "sound: BF_078", "/GamePlayer (-3.8, -2.76) sprite=GamePlayer alpha=1 anim=died", "/GL14_FX(Clone) (-3.8, -1.95)",
            "/background/CloseRange/Stump01 (3, -3)", "/GamePlayer (-6.5, 0)", "/GamePlayer (-3.8, -1.36)", "/GL14_gestures/hand");
        // The hit sound and BF_079 each play once, although the player falls through the bottom
        // band and is tapped during the fall.
        Assert.Equal(1, PlayerRun.Count(output, "sound: BF_078"));
        Assert.Equal(1, PlayerRun.Count(output, "sound: BF_079"));
    }

    [Fact]
    public void AZeroLiftFromTheDataIsIgnoredAndRapidTapsAreCappedInUpwardSpeed()
    {
        string src = DataPath(RepoXml.Replace("<birdForce>150</birdForce>", "<birdForce>0</birdForce>"), out _);
        // These are eleven taps with no wait between them, right after the 3 s lead-in.
        string output = PlayerRun.Run("game_14", "wait 3;tap 0 0" + string.Concat(Enumerable.Repeat(";tap 0 0", 10)) + ";dump", null, "--datapath", src);
        float y = float.Parse(Regex.Match(output, @"/GamePlayer \(-3\.8, ([-\d.]+)\)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
        Assert.InRange(y, 0.5f, 1.5f);   // the default lift raised it from -1.36; uncapped it would reach the top band
        Assert.DoesNotContain("BF_078", output);
    }

    [Fact]
    public void EditorPrefabCyclingWrapsPastIndexZero()
    {
        string src = DataPath(null, out _);
        // Key E, then key R twice, gives Tree, Flower and then Stump01 at the cursor.
        string output = PlayerRun.Run("game_14_editor", "wait 0.2;move 0 0;key E;dump;key R;dump;key R;dump", null, "--datapath", src);
        PlayerRun.InOrder(output, "/Level/Tree (0, 0)", "/Level/Flower (0, 0)", "/Level/Stump01 (0, 0)");
        Assert.DoesNotContain("/Level/Empty", output);
    }

    [Fact]
    public void EditorPansWithSpaceHeldAndTheGameOpensWithItsOwnCamera()
    {
        string src = DataPath(null, out _);
        string output = PlayerRun.Run("game_14_editor", "wait 0.2;move 0 0;gui;keydown Space;move 1 0;move 2 0;keyup Space;gui;key W;key P;dump", null, "--datapath", src);
        // The value shown after the moves made with Space held is one larger than before.
        PlayerRun.InOrder(output, "gui: 当前 11.52", "gui: 当前 12.52");
        // After key P, the game's camera sits at the origin at z -10.
        Assert.StartsWith("/Main Camera (0, 0) z=-10", output.Substring(output.LastIndexOf("/Main Camera")));
    }

    [Fact]
    public void ResetPolygonMenuOnTheStumpsHitLogsItsPathCount()
    {
        Assert.Contains("Path Count 1", PlayerRun.Run("game_14", "menu __/Stump02/hit ResetPolygon2D"));
    }
}
