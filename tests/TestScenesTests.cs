/*
 * Checks the small test scenes in the player (the dotween wave, a material scene and a press
 * button), then calls library types directly: the geometry matrix, event cloning, QuickList,
 * IWDelegate and IWUtils.WriteObjectToJson. The player tests read dumps; the library tests assert
 * on returned values, buffer sizes or a written file. Only the IWDelegate part needs the engine,
 * so it alone takes the PlayerRun.Engine lock around EngineHost.Reset and a frame.
 */
using System.IO;
using Com.Norbenia.Geom;
using UnityEngine;
using Xunit;

public class TestScenesTests
{
    [Fact]
    public void DotweenWaveRunsOnceAndIgnoresATapDuringIt()
    {
        string output = PlayerRun.Run("test_dotween", "tap 0 0;wait 0.4;dump;tap 0 0;wait 1.6;dump;tap 0 0;wait 0.4;dump");
        // Piece 1 is the dump 0.4 s after the first tap, piece 2 the dump after the wave ends, and
        // piece 3 the dump during the second wave.
        string[] dumps = output.Split("/TestDotween");
        // At 0.4 s, the sphere at x -6 is up at 4.x while the one at 7.5 has not moved yet.
        Assert.Contains("/Sphere (-6, 4.", dumps[1]);
        Assert.Contains("/Sphere (7.5, 0)", dumps[1]);
        // The tap during the wave started nothing: every sphere is back down once it ends.
        Assert.DoesNotContain("/Sphere (-6, 0)", dumps[1]);
        // After 2 s, ten sphere lines are dumped at y 0, so the tap at 0.4 s started no second
        // wave.
        Assert.Equal(10, System.Text.RegularExpressions.Regex.Matches(dumps[2], @"/Sphere \([-\d.]+, 0\)").Count);
        Assert.Contains("/Sphere (-6, 4.", dumps[3]);
    }

    [Fact]
    public void GL04TestGivesEverySpriteTheMaterial()
    {
        string output = PlayerRun.Run("gl04_test", "dump");
        // Split yields one piece more than there are matches, so three sprites carry the material.
        Assert.Equal(3, output.Split("material=GL04TestMaterial").Length - 1);
    }

    [Fact]
    public void ButtonShowsPressOutBackThenClicksOrCancels()
    {
        // The script presses, drags out, drags back and releases inside after 0.2 s, which is a
        // click. It then presses and releases outside, which is no click. Last, it presses and
        // releases at once, which is too quick to count.
        string output = PlayerRun.Run("test_button",
            "down 0 0;dump;move 3 3;dump;move 0 0;dump;wait 0.2;up 0 0;down 0 0;up 3 3;dump;down 0 0;up 0 0;dump");
        PlayerRun.InOrder(output, "/Button (0, 0) sprite=ButtonDown", "/Button (0, 0) sprite=ButtonUp",
            "/Button (0, 0) sprite=ButtonDown", "onclick Button", "/Button (0, 0) sprite=ButtonUp", "/Button (0, 0) sprite=ButtonDown");
        // A release inside within 0.16 s of the press is not a click.
        Assert.Equal(2, output.Split("onclick").Length);
    }

    [Fact]
    public void GeomMatrixMapsAndInvertsAndComposes()
    {
        // a and d scale x and y, and tx moves x, so (1, 1) maps to (2·1 + 5, 3·1) = (7, 3).
        Com.Norbenia.Geom.Matrix m = new Com.Norbenia.Geom.Matrix(a: 2, d: 3, tx: 5);
        Assert.Equal((7f, 3f), Map(m, 1, 1));
        m.Invert();
        Assert.Equal((1f, 1f), Map(m, 7, 3));
        Com.Norbenia.Geom.Matrix scaleThenMove = new Com.Norbenia.Geom.Matrix(a: 2, d: 2);
        // Multiplying by a translation applies the scale first: (1, 1) scales to (2, 2), then
        // moves to (3, 2).
        scaleThenMove.StrassenMultiple(new Com.Norbenia.Geom.Matrix(tx: 1));
        Assert.Equal((3f, 2f), Map(scaleThenMove, 1, 1));
    }

    /// <summary>
    /// Applies the matrix as x' = A·x + C·y + Tx and y' = B·x + D·y + Ty, rounded to four places so
    /// float error after Invert still compares equal.
    /// </summary>
    static (float, float) Map(Com.Norbenia.Geom.Matrix m, float x, float y)
    {
        return ((float)System.Math.Round(m.A * x + m.C * y + m.Tx, 4), (float)System.Math.Round(m.B * x + m.D * y + m.Ty, 4));
    }

    [Fact]
    public void EventCloneIsACopy()
    {
        Com.Norbenia.Events.Event e = new Com.Norbenia.Events.Event("tap");
        Com.Norbenia.Events.Event copy = e.clone();
        Assert.NotSame(e, copy);
        Assert.Equal("tap", copy.EventType);
    }

    [Fact]
    public void QuickListGrowsRemovesAndReleases()
    {
        QuickList<int> list = new QuickList<int>();
        // An empty list's ToArray returns null rather than an empty array.
        Assert.Null(list.ToArray());
        for (int i = 0; i < 40; i++)
            list.Add(i);
        // Forty adds outgrow the first 32-slot buffer, and it doubles to 64.
        Assert.Equal(64, list.m_buffer.Length);
        // Remove takes the value 0. RemoveAt(38) then drops index 38, which now holds 39. Index 99
        // is out of range and changes nothing, leaving 38 items.
        list.Remove(0);
        list.RemoveAt(38);
        list.RemoveAt(99);
        Assert.Equal(38, list.Count);
        Assert.Equal(new[] { 1, 2, 37 }, new[] { list.ToArray()[0], list.ToArray()[1], list.ToArray()[36] });
        // ToArray trims the buffer to the count, so its length is now 38.
        Assert.Equal(38, list.m_buffer.Length);
        // After Release, the next Add allocates afresh at 32 slots.
        list.Release();
        list.Add(7);
        Assert.Equal(32, list.m_buffer.Length);
    }

    [Fact]
    public void IWDelegateAndWriteObjectToJsonAsALibrary()
    {
        string dir = PlayerRun.NewFolder();
        lock (PlayerRun.Engine)
        {
            EngineHost.Reset(dir, dir, 1);
            GameObject go = new GameObject("script");
            int done = 0;
            // The delegate is tied to a QuitGame component on go, and Doing runs the action once.
            IWDelegate d = new IWDelegate(go.AddComponent<QuitGame>(), () => done++);
            d.Doing();
            Assert.False(d.IsNull());
            Object.Destroy(go);
            // The frame after Destroy lets the removal take effect; IsNull then reports true.
            EngineHost.Frame();
            Assert.True(d.IsNull());
            Assert.Equal(1, done);
        }
        string file = Path.Combine(dir, "point.json");
        // The written JSON must hold X and Y properties with the point's values.
        IWUtils.WriteObjectToJson(new Point(2, 3), file);
        Assert.Contains("\"X\":2", File.ReadAllText(file));
        Assert.Contains("\"Y\":3", File.ReadAllText(file));
    }
}
