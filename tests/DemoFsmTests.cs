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
}
