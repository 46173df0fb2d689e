/*
 * Plays game_09 through the console player and tests GL09_GameData and GL09_FlyPath directly in
 * this process. AssembleOne replays the commands so far with a dump, reads which part each of the
 * five tap areas shows, and appends taps until all areas match. DropOn appends the drag of the big
 * butterfly onto a box slot. The full game test repeats both until five distinct groups are boxed,
 * then checks the order of the log.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Game09Tests
{
    // The model's tap areas in GL09_Model.Body order and where they are; slot g of the box is at x -3 + 1.5 g, y -2.94.
    static readonly string[] Areas = { "Center", "UpRight", "UpLeft", "DownLeft", "DownRight" };
    static readonly string[] At = { "0 0.9", "1.1 1.35", "-1.1 1.35", "-0.9 0.35", "0.9 0.35" };

    /// <summary>
    /// Looks at the model (a dump after the commands so far), then taps parts towards the cheapest group not in
    /// done until one group shows whole; returns that group. The big butterfly appears a second later.
    /// </summary>
    static int AssembleOne(ref string cmds, List<int> done)
    {
        // Each call replays the whole command string in a new player process, so the state is
        // rebuilt from scratch every step.
        string dump = PlayerRun.Run("game_09", cmds + ";dump");
        // Only the last dump holds the state after every command so far.
        dump = dump.Substring(dump.LastIndexOf("/GL09_Model "));
        int[] shown = Areas.Select(a => int.Parse(Regex.Match(dump, "/GL09_Model/" + a + "/p(\\d)").Groups[1].Value)).ToArray();
        // Each tap moves an area on by one, wrapping after 4, so (g - s + 5) % 5 counts the taps
        // needed to reach g; with s = 3 and g = 1 that is 3. The group needing the fewest taps in
        // all wins, and ties go to the lowest number.
        int target = Enumerable.Range(0, 5).Except(done).OrderBy(g => shown.Sum(s => (g - s + 5) % 5)).First();
        for (int b = 0; b < 5; b++)
        {
            while (shown[b] != target)
            {
                // The local copy is stepped the same way, so it stays in line with the model
                // without another replay.
                cmds += ";tap " + At[b] + ";wait 0.3";
                shown[b] = (shown[b] + 1) % 5;
                // Stepping one area can make all five equal on a group other than target, even one
                // already done, which is why the caller checks done before adding.
                if (shown.All(s => s == shown[0]))
                    return shown[0];
            }
        }
        return target;
    }

    /// <summary>Catches the big butterfly where it appears and drops it on slot g.</summary>
    static string DropOn(int g)
    {
        float x = -3 + 1.5f * g;
        // The drag stops halfway at (x/2, -1) before reaching the slot at y -2.94.
        return ";wait 1;down 0 0.9;move " + x / 2 + " -1;move " + x + " -2.94;up " + x + " -2.94;wait 1";
    }

    [Fact]
    public void AllFiveGroupsAssembledAndBoxedEndInTheCelebration()
    {
        string cmds = "wait 0.5";
        List<int> done = new List<int>();
        while (done.Count < 5)
        {
            int g = AssembleOne(ref cmds, done);
            if (!done.Contains(g))
                done.Add(g);
            cmds += DropOn(g);
        }
        string output = PlayerRun.Run("game_09", cmds + ";wait 1;dump");
        List<string> expected = new List<string> { "点击", "sound: BF_055" };
        foreach (int g in done)
            expected.AddRange(new[] { "第 " + g + " 组蝴蝶全部显示", "sound: BF_050" });
        expected.AddRange(new[] { "sound: BF_039", "/box (0, -5.04)", "/Free0/body", "anim=fly", "/IWGameFullScreenEffect/Effect" });
        PlayerRun.InOrder(output, expected.ToArray());
        Assert.Contains("sound: BF_065", output);
        // In the last dump of the box, no slot child remains.
        Assert.DoesNotContain("/box/s", output.Substring(output.LastIndexOf("/box ")));
    }

    [Fact]
    public void GameDataPicksOnlyUnfinishedGroupsAndMinusOneWhenAllAreDone()
    {
        GL09_GameData.InitStatic();
        GL09_GameData data = GL09_GameData.Single;
        Assert.False(data.AllComplete());
        data.setCompleteWhich(0);
        data.setCompleteWhich(2);
        data.setCompleteWhich(4);
        // Marking 4 twice still leaves only 1 and 3 unfinished.
        data.setCompleteWhich(4);
        HashSet<int> picked = new HashSet<int>();
        for (int i = 0; i < 100; i++)
            picked.Add(data.getRandomFromNoComplete());
        Assert.Equal(new[] { 1, 3 }, picked.OrderBy(p => p));
        Assert.False(data.AllComplete());
        data.setCompleteWhich(1);
        data.setCompleteWhich(3);
        Assert.True(data.AllComplete());
        Assert.Equal(-1, data.getRandomFromNoComplete());
    }

    [Fact]
    public void ADropOnTheNextSlotMoreThan134AwaySendsTheButterflyBackToFreeFlight()
    {
        string cmds = "wait 0.5";
        int g = AssembleOne(ref cmds, new List<int>());
        // The butterfly of group g is dropped on the slot of the next group instead.
        string output = PlayerRun.Run("game_09", cmds + DropOn((g + 1) % 5) + ";dump");
        string dump = output.Substring(output.LastIndexOf("/GL09_Resource"));
        Assert.Contains("sound: BF_050", output);
        Assert.Matches("\n/Big" + g + "\\(Clone\\)/body [^\n]* anim=fly", dump);
        Assert.Contains("/box/s" + g + " ", dump);
        Assert.Contains("/GL09_Model (100, 0.9)", dump);
    }

    [Fact]
    public void ATapWhileAPartSwapsIsIgnored()
    {
        // The second UpLeft tap comes 0.1 s after the first, while the part is still swapping, so
        // it logs nothing; the DownRight tap 0.3 s later does.
        string output = PlayerRun.Run("game_09", "wait 0.5;tap -1.1 1.35;wait 0.1;tap -1.1 1.35;wait 0.3;tap 0.9 0.35;wait 0.3");
        Assert.Equal(new[] { "点击 UpLeft", "sound: BF_055", "点击 DownRight", "sound: BF_055" },
            output.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("点击") || l.StartsWith("sound: BF_055")));
    }

    [Fact]
    public void FlyPathPicksOnePointWithinHalfAUnitOfEachChild()
    {
        // The engine's state is static, so building a scene in this process needs the shared lock.
        lock (PlayerRun.Engine)
        {
            string dir = PlayerRun.NewFolder();
            EngineHost.Reset(dir, dir, 1);
            GL09_FlyPath fly = null;
            EngineHost.Build(() =>
            {
                GameObject path = new GameObject("GL09_FlyPath");
                for (int i = 0; i < 4; i++)
                {
                    Transform child = new GameObject("n" + i).transform;
                    child.parent = path.transform;
                    // Children sit at x 0, 3, 6 and 9, with y alternating between 1 and -1.
                    child.position = new Vector3(3 * i, i % 2 == 0 ? 1 : -1, 0);
                }
                fly = path.AddComponent<GL09_FlyPath>();
            });
            for (int n = 0; n < 20; n++)
            {
                Vector3[] points = fly.RandomPath();
                Assert.Equal(4, points.Length);
                for (int i = 0; i < 4; i++)
                    Assert.InRange(Vector3.Distance(points[i], fly.transform.GetChild(i).position), 0f, 0.5f);
            }
        }
    }
}
