using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ButterflyPlayer;
using Xunit;

public class Game13Tests
{
    /// <summary>Taps where the named butterflies sit in both sets; the hidden set's spots are misses.</summary>
    static string Taps(params string[] names)
    {
        return string.Concat(Enumerable.Range(0, 2).SelectMany(s => names.Select(n =>
        {
            int i = System.Array.IndexOf(Game13Levels.Names, n);
            return string.Format(CultureInfo.InvariantCulture, "tap {0} {1};", Game13Levels.Sets[s][2 * i], Game13Levels.Sets[s][2 * i + 1]);
        })));
    }

    /// <summary>The x of a flown-off butterfly (a root once it has left its set) in the last dump.</summary>
    static float X(string output, string name)
    {
        MatchCollection m = Regex.Matches(output, "^/GL13_Butterfly" + name + @" \(([-0-9.]+),", RegexOptions.Multiline);
        return float.Parse(m[m.Count - 1].Groups[1].Value, CultureInfo.InvariantCulture);
    }

    [Fact]
    public void FindingEveryButterflyBringsThemBackRoamingAndTheCelebration()
    {
        string output = PlayerRun.Run("game_13", "wait 3.3;dump;" + Taps(Game13Levels.Names) + "dump;wait 4.5;dump;wait 2.1");
        string hint = output.Substring(0, output.IndexOf("有点击信息"));
        Assert.Single(Regex.Matches(hint, "/body .*anim=fly"));
        Assert.Equal(10, Regex.Matches(output, "sound: BF_07[234]").Count);
        Assert.Equal(10, PlayerRun.Count(output, "sound: BF_071"));
        Assert.Contains("/GL13_TouchWave(Clone)", output);
        string after = output.Substring(output.LastIndexOf("/Main Camera"));
        Assert.DoesNotContain("/GL13_UI/GL13_Butterfly", after);
        Assert.Equal(10, Regex.Matches(after, @"(?m)^/GL13_Butterfly\w/body .*anim=fly").Count);
        Assert.Contains("sound: BF_070", hint); // the bird and the seesaw on their loops
        Assert.Contains("sound: BF_069", hint);
        PlayerRun.InOrder(output, "有点击信息", "/IWGameFullScreenEffect/Effect", "sound: BF_039");
    }

    [Fact]
    public void AButterflyTappedTwiceFliesOnceAndTheSecondTapIsAMiss()
    {
        string output = PlayerRun.Run("game_13", "wait 0.5;" + Taps("A", "A") + "wait 4.5;dump");
        Assert.Single(Regex.Matches(output, "sound: BF_07[234]"));
        Assert.Equal(3, PlayerRun.Count(output, "sound: BF_071"));
        Assert.True(X(output, "A") > 5.76f);
    }

    [Fact]
    public void TheCelebrationWaitsForTheLastFlyOutToEnd()
    {
        string[] allButJ = Game13Levels.Names.Where(n => n != "J").ToArray();
        string output = PlayerRun.Run("game_13", "wait 0.5;" + Taps(allButJ) + "wait 5;" + Taps("J") +
            "wait 3.7;tap 5.3 -3.3;wait 0.6;dump;wait 2.1");
        string marker = "有点击信息 (5.3, -3.3";
        Assert.DoesNotContain("/IWGameFullScreenEffect/Effect", output.Substring(0, output.IndexOf(marker)));
        PlayerRun.InOrder(output, marker, "/IWGameFullScreenEffect/Effect", "sound: BF_039");
    }

    [Theory]
    [InlineData("C", -1)] // turns by its `right`, turned round to face left (A, facing right: the tapped-twice test)
    [InlineData("E", 1)]  // drawn facing left: out to the right
    [InlineData("D", -1)] // drawn facing right: out to the left
    public void ATappedButterflyFliesOffTheSideItsFacingGives(string name, int side)
    {
        string output = PlayerRun.Run("game_13", "wait 0.5;" + Taps(name) + "wait 4.3;dump");
        Assert.True(X(output, name) * side > 5.76f, name + " at " + X(output, name));
    }
}
