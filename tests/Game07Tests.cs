using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class Game07Tests
{
    // The worm starts at the centre of the fruit (Leaf with the player's seed: 12 x 12 edible cells of 0.32).
    const string Start = "wait 1.5;";

    static float[] Rates(string output)
    {
        return Regex.Matches(output, @"Eat P : (\S+)").Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
    }

    [Fact]
    public void DraggingOverTheFruitGrowsItIntoAButterflyAndCelebrates()
    {
        // Row by row over the fruit until it is eaten past 0.84, then a tap on the pupa after idle1.
        StringBuilder c = new StringBuilder(Start + "down 0.6 0;move -1.9 -1.76;wait 1.2;");
        for (int i = 0; i < 12; i++)
        {
            string y = (-1.76f + 0.32f * i).ToString(CultureInfo.InvariantCulture);
            string from = i % 2 == 0 ? "-1.9 " : "1.9 ", to = i % 2 == 0 ? "1.9 " : "-1.9 ";
            c.Append("move " + from + y + ";wait 0.15;move " + to + y + ";wait 1.1;" + (i == 8 ? "dump;" : ""));
        }
        c.Append("up 1.9 1.76;wait 4;tap 4.2 -2.6;wait 2;dump");
        string output = PlayerRun.Run("game_07", c.ToString());
        PlayerRun.InOrder(output, "sound: BF_007", "sound: BF_045", "Eat P : ", "sound: BF_048", "sound: BF_049",
            "sound: BF_050", "sound: BF_052", "sound: BF_039", "/GL07_Butterfly (",
            "/GL07FoodLate/Leaf (0, 0) sprite=Leaf alpha=0", "/GL07_PupaLate(Clone) (4.2, -2.6)", "/IWGameFullScreenEffect/Effect");
        // Past 0.42 the growth spurt re-roots the worm at its head, away from the centre.
        Assert.Contains(Rates(output), r => r > 0.42f && r < 0.84f);
        Assert.Matches(@"/GL07_Worm \((?!0, 0\))", output);
        string end = output.Substring(output.IndexOf("sound: BF_039"));
        Assert.DoesNotContain("/GL07_Worm", end);
        Assert.DoesNotContain("/__/GL07_Pupa ", end);
    }

    [Fact]
    public void OnlyNewCellsInsideTheEdibleAreaCount()
    {
        // Along the middle row there and back (12 cells), back again over eaten cells, then round the
        // outside of the edible box, where the fruit sprite still is.
        string output = PlayerRun.Run("game_07", Start + "down 1.6 0.1;wait 0.6;move -1.6 0.1;wait 1;move 1.6 0.1;wait 1;" +
            "move 2.6 0.1;wait 0.5;move 2.6 2.4;wait 0.8;move 2.6 -2.4;wait 1.5;up 2.6 -2.4");
        float[] rates = Rates(output);
        Assert.Equal(12f / 144, rates.Max(), 5);
        Assert.True(rates.Count(r => r == rates.Max()) >= 6, string.Join(" ", rates));
        // Once the row is eaten, no bite chews (BF_045) again.
        Assert.DoesNotContain("BF_045", output.Substring(output.IndexOf("Eat P : 0.083333336")));
    }

    [Fact]
    public void TheWormIgnoresTinyMovesSplitsLongOnesAndHiccupsOnRelease()
    {
        // The head sits at 0.56; 0.01 away is under the 0.02 minimum; a far point is reached in steps of
        // 0.0225 (0.03 at scale 0.75), at most 5 units a second: three a frame.
        string output = PlayerRun.Run("game_07", Start + "down 0.57 0;wait 0.5;dump;move 3 0;dump;move 3 0;dump;up 3 0;dump");
        PlayerRun.InOrder(output, "/GL07_Worm/Node0 (0.56, 0)", "/GL07_Worm/Node0 (0.63, 0)", "/GL07_Worm/Node0 (0.7, 0)",
            "sound: BF_046", "/GL07_Worm (0, 0) anim=walk", "/GL07_FX2(Clone) (");
    }

    [Fact]
    public void TheFillingRateHasOneCellPerBrushWidthAndCountsEachOnce()
    {
        GL07Mask.TheFillingRate rate = new GL07Mask.TheFillingRate(32, 512, 512);
        Assert.Equal(17, rate.getTable().GetLength(0));
        Assert.Equal(17, rate.getTable().GetLength(1));
        int x, y;
        Assert.False(rate.IsFill(40, -100, out x, out y));
        Assert.Equal((9, 4), (x, y));
        rate.Fill(y, x);
        rate.Fill(60f, -120f);
        Assert.True(rate.IsFill(63, -97, out x, out y));
        Assert.Equal(1, rate.Total());
        // Points past the edge are clamped onto the last cells.
        rate.Fill(1000f, -1000f);
        Assert.True(rate.getTable()[0, 16]);
        Assert.True(rate.IsFill(256, -256, out x, out y));
        Assert.Equal(2, rate.Total());
    }
}
