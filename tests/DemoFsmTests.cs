/*
 * Tests the finite state machine in three ways. The first runs the demo_fsm scene through
 * PlayerRun and passes its expected printed lines to PlayerRun.InOrder. The second drives small
 * machines whose processers and state executors append to a shared List<string>, so the log shows
 * the order of process, change, init and execute calls. The third checks IntCondition and
 * BoolCondition directly against hand-made tables.
 */
using System.Collections.Generic;
using Xunit;

public class DemoFsmTests
{
    [Fact]
    public void DemoTicksWaitBattleChaseAndWaitsAgainOnceTheTargetIsDead()
    {
        string output = PlayerRun.Run("demo_fsm", "quit");
        PlayerRun.InOrder(output, "待机中", "战斗中, 目标剩余血量=3", "追击中，距离=550", "追击中，距离=300",
            "战斗中, 目标剩余血量=2", "战斗中, 目标剩余血量=1", "待机中", "战斗中, 目标剩余血量=0");
    }

    /// <summary>
    /// One class serves as the machine-wide processer, the change listener and each state's
    /// executor. Every call appends a fixed word, or init plus Name, to the list passed as h, so
    /// the log records which call came and when.
    /// </summary>
    class Log : IFiniteStatesProcesser<List<string>>, IOnFiniteStateChangeProcesser<List<string>>, IFiniteStateExecutor<List<string>>
    {
        public string Name;
        public void process(FiniteStateMachine<List<string>> m, FiniteState<List<string>> s, List<string> h, long now, int d) { h.Add("process"); }
        public void onChange(FiniteStateMachine<List<string>> m, List<string> h, FiniteState<List<string>> from, FiniteState<List<string>> to) { h.Add("change"); }
        public void execute(FiniteStateMachine<List<string>> m, List<string> h, long now, int d) { h.Add(Name); }
        public void onInit(FiniteStateMachine<List<string>> m, List<string> h, long now, int d) { h.Add("init " + Name); }
    }

    [Fact]
    public void FirstTransitionWhoseConditionsAllHoldWinsAndReportsTheChange()
    {
        Log processer = new Log();
        FiniteStateMachine<List<string>> fsm = new FiniteStateMachine<List<string>>(processer, processer);
        FiniteState<List<string>> a = fsm.addState(0), b = fsm.addState(1), c = fsm.addState(2);
        a.setStateExecutor(new Log { Name = "a" });
        b.setStateExecutor(new Log { Name = "b" });
        c.setStateExecutor(new Log { Name = "c" });
        fsm.setDefaultState(a);
        FiniteStateTransaction<List<string>> toB = fsm.addTranscation(a, b);
        toB.addCondition(new BoolCondition("go", true));
        toB.addCondition(new IntCondition("n", 4, 3));
        fsm.addTranscation(a, c).addCondition(new BoolCondition("go", true));

        List<string> log = new List<string>();
        // Here go is still unset, so no transition holds. The tick logs only the processer's
        // process, then a's executor.
        fsm.tick(log, 0, 0);
        fsm.setBoolean("go", true);
        fsm.setInteger("n", 2);
        // With go true and n set to 2, a→b also needs IntCondition("n", 4, 3), which fails for 2.
        // So a→c, added second, wins. In that same tick the log gets process, then change, then
        // c's onInit and c's execute.
        fsm.tick(log, 0, 0);
        Assert.Equal(new[] { "process", "a", "process", "change", "init c", "c" }, log);

        // This machine gets null as its change processer. With n at 3, IntCondition("n", 4, 3)
        // holds and d moves to e, but no change entry is logged, only process, then init and
        // execute of e.
        FiniteStateMachine<List<string>> second = new FiniteStateMachine<List<string>>(processer, null);
        FiniteState<List<string>> d = second.addState(0), e = second.addState(1);
        d.setStateExecutor(new Log { Name = "d" });
        e.setStateExecutor(new Log { Name = "e" });
        second.setDefaultState(d);
        second.addTranscation(d, e).addCondition(new IntCondition("n", 4, 3));
        second.setInteger("n", 3);
        log.Clear();
        second.tick(log, 0, 0);
        Assert.Equal(new[] { "process", "init e", "e" }, log);
    }

    [Fact]
    public void ConditionsCompareTheirTablesAndAKeyNeverSetDoesNotHold()
    {
        Dictionary<string, int> ints = new Dictionary<string, int> { { "dis", 300 } };
        Dictionary<string, bool> bools = new Dictionary<string, bool> { { "dead", false } };
        Dictionary<string, long> longs = new Dictionary<string, long>();
        // A second argument of 1 holds for 300 against 300; 2 does not. A key absent from its
        // table fails whatever it is compared with, for both condition kinds.
        Assert.True(new IntCondition("dis", 1, 300).check(ints, bools, longs));
        Assert.False(new IntCondition("dis", 2, 300).check(ints, bools, longs));
        Assert.False(new IntCondition("other", 5, 1).check(ints, bools, longs));
        Assert.True(new BoolCondition("dead", false).check(ints, bools, longs));
        Assert.False(new BoolCondition("dead", true).check(ints, bools, longs));
        Assert.False(new BoolCondition("missing", false).check(ints, bools, longs));
    }
}
