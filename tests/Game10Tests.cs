/*
 * Plays game_10 through the console player with scripted taps and drags, and tests GL10Draw
 * directly in this process. Egg, Tick and Place build command strings. Egg cracks the egg with
 * three taps, Tick taps a fixed point, and Place drags a tray item onto a slot. The direct test
 * sets GL10Draw's private fields by reflection, sends input events through IWGameEventMgr, and
 * reads back the private point and brush it keeps.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class Game10Tests
{
    // Shows the egg, cracks it with three taps and waits for the drawing to begin.
    const string Egg = "wait 1;tap 0 0;wait 0.5;tap 0 0;wait 0.5;tap 0 0;wait 1.5;";
    const string Tick = "tap 4.86 1.1;wait 1;";

    // Drags the tray item at x onto the slot at (0, y).
    static string Place(string x, string y)
    {
        // There is no wait between down and move; the one-second wait comes only after the
        // release.
        return "down " + x + " -3.14;move 0 " + y + ";up 0 " + y + ";wait 1;";
    }

    [Fact]
    public void PlaysEggColouringDecorationsAndPhotoToTheCelebration()
    {
        // The four Place calls use tray x -2, 0, 2 and -2 and fill slots from y 2.3 down to 0.2.
        string output = PlayerRun.Run("game_10", Egg + "tap 1 -3.44;down -1 0;move 1 1;up 1 1;" + Tick
            + Place("-2", "2.3") + Place("0", "1.6") + Place("2", "0.9") + Place("-2", "0.2") + "wait 4;tap 4.5 1.1;wait 2;dump");
        PlayerRun.InOrder(output, "sound: BF_058", "sound: BF_059", "sound: BF_058", "sound: BF_060", "sound: BF_061",
            "sound: BF_060", "sound: BF_060", "sound: BF_060", "sound: BF_060", "sound: BF_064", "sound: BF_065",
            "sound: BF_066", "sound: BF_067", "sound: BF_039", "/GL10GamePhoto/Photo (0, 0)", "/IWGameFullScreenEffect/Effect");
    }

    [Fact]
    public void EggIgnoresTapsUntilShownThenStopsAt027And048AndOpensAtTheEnd()
    {
        // The first tap comes before the egg is shown, so only three of the four taps crack it;
        // each tap is followed by a dump of the crack animation time.
        string output = PlayerRun.Run("game_10", "tap 0 0;wait 1;dump;tap 0 0;wait 1;dump;tap 0 0;wait 1;dump;tap 0 0;wait 1;dump");
        PlayerRun.InOrder(output, "anim=crack@0\n", "sound: BF_058", "anim=crack@0.28\n", "sound: BF_058", "anim=crack@0.48\n",
            "sound: BF_059", "sound: BF_058", "/Butterfly1 (0, 0)");
        Assert.Equal(3, PlayerRun.Count(output, "sound: BF_058"));
        Assert.Equal(1, PlayerRun.Count(output, "sound: BF_059"));
        // After the last sound, the egg is gone from the dumps.
        Assert.DoesNotContain("/GL10Egg", output.Substring(output.LastIndexOf("sound:")));
    }

    [Fact]
    public void DecorationReleasedAwayLeavesItsSlotShadowedUntilDraggedOntoIt()
    {
        // The first drag ends at (3, 0), away from the slot; the second picks the item up there
        // and drops it on the slot.
        string output = PlayerRun.Run("game_10", Egg + Tick + "down -2 -3.14;move 3 0;up 3 0;wait 1;dump;down 3 0;move 0 2.3;up 0 2.3;wait 1;dump");
        PlayerRun.InOrder(output, "sound: BF_060", "/Butterfly1/Decoration/chujiao (0, 2.3) sprite=Chujiao_shadow1",
            "/item (1) (3, 0) sprite=Chujiao_1", "/Things_Maozi (0, -4.5)",
            "/Butterfly1/Decoration/chujiao (0, 2.3) sprite=Chujiao_1", "/Things_Maozi (0, -3.14)");
        // The release away from the slot plays no BF_060.
        Assert.Equal(1, PlayerRun.Count(output, "sound: BF_060"));
    }

    // GL10Draw's rules, as GL10Input and GL10Select broadcast to it; what it keeps is private.
    [Fact]
    public void DrawDropsPointsOutsideTheButterflyMirrorsTheRightWingAndClampsTheSwatchIndex()
    {
        // The engine's state is static, and the lock keeps other in-process tests out.
        lock (PlayerRun.Engine)
        {
            string dir = PlayerRun.NewFolder();
            EngineHost.Reset(dir, dir, 1);
            GameObject bf = null;
            GL10Draw draw = null;
            Texture2D[] brushes = { new Texture2D(1, 1), new Texture2D(1, 1) };
            EngineHost.Build(() =>
            {
                bf = new GameObject("bf");
                // World x minus 1 gives the local x used in the comment below.
                bf.transform.position = new Vector3(1, 0, 0);
                draw = new GameObject("draw").AddComponent<GL10Draw>();
                draw.m_BrushTextures = brushes;
            });
            BindingFlags own = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(GL10Draw).GetField("m_DrawGameObject", own).SetValue(draw, new GL10Draw.DrawGameObject { mSelf = bf.transform });
            draw.m_FirstScaleAnim = false;
            System.Func<float, float, Vector2> begin = (x, y) =>
            {
                IWGameEventMgr.Instance.Broadcast((int)GL10Base.ID.ID_Input_BeginPoint, new Vector3(x, y, 0));
                // A dropped point leaves prePoint as it was, so all four reads give the first
                // point's value.
                return (Vector2)typeof(GL10Draw).GetField("prePoint", own).GetValue(draw);
            };
            foreach (Vector2 p in new[] { begin(0, 1), begin(2, 1), begin(3.6f, 0), begin(1, -2.6f) })
            {
                // Local (-1, 1) and its mirror (1, 1) give the same point; x 2.6 and y -2.6 are dropped.
                Assert.Equal(28f, p.x, 3);
                Assert.Equal(100f, p.y, 3);
            }
            foreach (int index in new[] { 9, -3 })
            {
                IWGameEventMgr.Instance.Broadcast((int)GL10Base.ID.ID_Input_SelectColor, index);
                // Index 9 must pick the last of the two brushes, and -3 the first.
                Assert.Same(brushes[index > 0 ? 1 : 0], typeof(GL10Draw).GetField("m_DrawPoint", own).GetValue(draw));
            }
        }
    }
}
