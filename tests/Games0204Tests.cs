using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The jigsaw (game_02) and the pairing game (game_04), played through the player. Pieces and
/// butterflies land where the seeded Random puts them, so each step reads their places from a
/// dump of the same commands so far, then drags or taps them there.
/// </summary>
public class Games0204Tests
{
    // game_02: the home of piece N_1 … N_4 of every puzzle, as the builder lays them out.
    static readonly string[] Homes = { "-0.5 0.5", "0.5 0.5", "-0.5 -0.5", "0.5 -0.5" };

    static float F(Group g) { return float.Parse(g.Value, CultureInfo.InvariantCulture); }

    static string Drag(string from, string to) { return ";down " + from + ";move " + to + ";wait 0.5;up " + to; }

    [Fact]
    public void JigsawPlaysThreePuzzlesToTheCelebration()
    {
        string commands = "wait 2.4";
        for (int p = 1; p <= 3; p++)
        {
            string output = PlayerRun.Run("game_02", commands + ";dump");
            foreach (Match m in Regex.Matches(output, @"/Pintu" + p + @"/model/Piece\d_(\d) \((\S+), (\S+)\)"))
                commands += Drag(m.Groups[2] + " " + m.Groups[3], Homes[int.Parse(m.Groups[1].Value) - 1]);
            commands += ";wait 4";
        }
        string end = PlayerRun.Run("game_02", commands + ";dump");
        PlayerRun.InOrder(end, "sound: BF_034", "sound: BF_035", "sound: BF_037", "完成拼图", "sound: BF_038",
            "sound: BF_034", "完成拼图", "sound: BF_038", "完成拼图", "sound: BF_038",
            "拼图游戏完成了", "sound: BF_039", "/IWGameFullScreenEffect/Effect");
        Assert.Equal(12, PlayerRun.Count(end, "sound: BF_037"));
    }

    [Fact]
    public void APieceDroppedFarFromHomeStaysInFrontAndCanStillBeBroughtHome()
    {
        Match start = Regex.Match(PlayerRun.Run("game_02", "wait 2.4;dump"), @"Piece1_4 \((\S+), (\S+)\)");
        string commands = "wait 2.4" + Drag(start.Groups[1] + " " + start.Groups[2], "3.5 0") + ";wait 0.5;dump";
        string output = PlayerRun.Run("game_02", commands);
        Assert.DoesNotContain("BF_037", output);
        // It was the backmost; dropped, it is sorted to the front (-0.5) and the others move back.
        Assert.Contains("Piece1_4 (3.5, 0) sprite=Piece1_4 alpha=1 z=-0.5\n", output);
        PlayerRun.InOrder(output, "Piece1_1 (", "z=-0.49", "Piece1_2 (", "z=-0.48", "Piece1_3 (", "z=-0.47", "Piece1_4 (3.5, 0)");

        output = PlayerRun.Run("game_02", commands + Drag("3.5 0", Homes[3]) + ";wait 0.5;dump");
        PlayerRun.InOrder(output, "sound: BF_035", "sound: BF_035", "sound: BF_037", "Piece1_4 (0.5, -0.5)");
    }

    // game_04: the butterflies (BLUE1, BLUE2, RED1 …) of a dump.
    static Dictionary<string, Vector> Flies(string output)
    {
        return Regex.Matches(output, @"^/((?:BLUE|RED|PURPLE|YELLOW)[12]) \((\S+), (\S+)\)", RegexOptions.Multiline)
            .ToDictionary(m => m.Groups[1].Value, m => new Vector(F(m.Groups[2]), F(m.Groups[3])));
    }

    record Vector(float X, float Y)
    {
        public float To(Vector o) { return MathF.Sqrt((X - o.X) * (X - o.X) + (Y - o.Y) * (Y - o.Y)); }

        // A tap on it, kept on the screen (its 0.8 box may hang past the edge).
        public string Tap()
        {
            return string.Format(CultureInfo.InvariantCulture, ";tap {0:0.##} {1:0.##}", Math.Clamp(X, -5.7f, 5.7f), Math.Clamp(Y, -3.8f, 3.8f));
        }
    }

    /// <summary>The commands that tap that many pairs, each a colour whose two are clear of the others.</summary>
    static string PlayPairs(int pairs)
    {
        string commands = "wait 1";
        while (pairs > 0)
        {
            Dictionary<string, Vector> fly = Flies(PlayerRun.Run("game_04", commands + ";dump"));
            Func<string, bool> clear = n => fly.All(o => o.Key == n || o.Value.To(fly[n]) > 0.8f);
            string colour = fly.Keys.Select(k => k.TrimEnd('1', '2')).FirstOrDefault(c => clear(c + "1") && clear(c + "2"));
            if (colour == null)
            {
                commands += ";wait 0.5";
                continue;
            }
            commands += fly[colour + "1"].Tap() + fly[colour + "2"].Tap() + ";wait 1";
            pairs--;
        }
        return commands;
    }

    [Fact]
    public void PairingFourPairsBringsThePhotosAndTheCelebration()
    {
        string output = PlayerRun.Run("game_04", PlayPairs(4) + ";wait 3;tap 4.6 -3.2;dump");
        PlayerRun.InOrder(output, "sound: BF_041", "sound: BF_041", "sound: BF_041", "sound: BF_041",
            "sound: BF_043", "sound: BF_043", "sound: BF_043", "sound: BF_039", "sound: BF_009",
            "/GL04Flower (4.6, -3) sprite=GL04Flower alpha=1 anim=run", "/GL04Photos/Photo3", "/IWGameFullScreenEffect/Effect");
        Assert.Equal(4, PlayerRun.Count(output, "sound: BF_041"));
        Assert.Empty(Flies(output));
    }

    [Fact]
    public void ThreePairsDoNotStartThePhotos()
    {
        string output = PlayerRun.Run("game_04", PlayPairs(3) + ";wait 3;dump");
        Assert.Equal(2, Flies(output).Count);
        Assert.DoesNotContain("BF_043", output);
        Assert.DoesNotContain("/GL04Photos", output);
    }

    [Fact]
    public void ASecondTapOnTheSelectedDoesNothingAndAnotherColourTakesTheHighlight()
    {
        Dictionary<string, Vector> start = Flies(PlayerRun.Run("game_04", "wait 1;dump"));
        Vector blue = start["BLUE1"], red = start["RED1"];
        // Blue, blue again (it stands still, no sound), red (blue flies on), blue once more.
        string output = PlayerRun.Run("game_04", "wait 1" + blue.Tap() + blue.Tap() + red.Tap() + blue.Tap() + ";wait 0.5;dump");
        Assert.Equal(3, PlayerRun.Count(output, "sound: BF_041"));
        Dictionary<string, Vector> end = Flies(output);
        Assert.Equal(8, end.Count);
        Assert.True(end["BLUE1"].To(blue) < 0.2f, "blue stands where it was selected again");
        Assert.True(end["RED1"].To(red) > 0.2f, "red flies on once blue is selected");
    }
}
