using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    private static Transform Vip => GameObject.FindWithTag("VIP").transform;

    [Fact]
    public void AxesMoveThePlayerAtItsSpeedUnlessDeadOrWon()
    {
        Play.Level1();
        Transform player = Play.Player;
        PlayerController controller = player.GetComponent<PlayerController>();
        Vector3 start = player.position;

        Runner.Axes["Horizontal"] = 1;
        Play.Run(1);
        // One second of input should move m_MoveSpeed units; the 0.001 tolerance absorbs the
        // per-frame float sums.
        Assert.Equal(start + Vector3.right * controller.m_MoveSpeed, player.position, (a, b) => Vector3.Distance(a, b) < 0.001f);
        Runner.Axes["Horizontal"] = 0;
        Runner.Axes["Vertical"] = 1;
        start = player.position;
        Play.Run(1);
        Assert.Equal(start + Vector3.forward * controller.m_MoveSpeed, player.position, (a, b) => Vector3.Distance(a, b) < 0.001f);

        start = player.position;
        // Neither a won nor a dead player may move, so the position stays at `start` across both
        // runs.
        controller.Win = true;
        Play.Run(0.1f);
        controller.Win = false;
        controller.Alive = false;
        Play.Run(0.1f);
        Assert.Equal(start, player.position);
    }

    [Fact]
    public void TheVipWalksItsNodesAndAGuardThatSeesItLosesHidden()
    {
        MobController mob = Play.Guard();
        Assert.Contains(Vip.GetComponent<NavMeshAgent>().destination, Play.Nodes("Nodes"));
        MethodInfo next = typeof(VIPController).GetMethod("GetNextNode", BindingFlags.NonPublic | BindingFlags.Instance);
        // 500 calls are expected to reach every node at least once; the distinct count must equal
        // the node count.
        Assert.Equal(Play.Nodes("Nodes").Length, Enumerable.Range(0, 500).Select(i => next.Invoke(Vip.GetComponent<VIPController>(), null)).Distinct().Count());

        Play.Run(0.1f);
        Vip.position = new Vector3(4, 0, -12);
        // The player is moved away so only the VIP can be seen.
        Play.Player.position = new Vector3(100, 0, 100);
        // Hidden changes only while a frame runs: still true right after the move, false after one
        // frame.
        Assert.True(Play.Info.Hidden);
        Runner.Frame();
        Assert.False(Play.Info.Hidden);
    }

    [Fact]
    public void TouchingTheVipStopsItAndPutsTheExitAtANode()
    {
        Play.Level1();
        Goal exit = Play.KillVip();
        Vector3 stop = Vip.position;

        Assert.Same(exit, ((Game)Play.Info.FSM.CurrentState).ExitGoal);
        // The exit sits half a unit above one of the Node objects.
        Assert.Contains(Runner.Scene(), obj => obj.name == "Node" && obj.transform.position + Vector3.up * 0.5f == exit.transform.position);
        Play.Run(1);
        // The VIP is expected to stay put for a whole second after being touched.
        Assert.Equal(stop, Vip.position);
    }

    [Fact]
    public void OnlyThePlayerWinsAtTheExitAndTheBoxesShowWhatWasKept()
    {
        Play.Alone();
        Goal exit = Play.KillVip();
        Vip.position = exit.transform.position;
        Play.Run(0.04f);
        // Only the player may win at the exit; the VIP on it does not.
        Assert.False(exit.Win);

        // One hit makes both damage boxes show in red.
        Play.Player.GetComponent<PlayerCharacter>().TakeDamage(1);
        Play.Win();
        Assert.True(exit.Win);
        Assert.IsType<Win>(Play.Info.FSM.CurrentState);
        Assert.Equal(new[] { "Win", "Hidden", "Finish before they find the body", "Unhurt (RGBA(1, 0, 0, 1))",
            "Don't take any bullets (RGBA(1, 0, 0, 1))", "Ghost", "Finish without being seen", "Restart" }, Runner.Drawn);
    }

    [Fact]
    public void TheThirdHitIsADefeat()
    {
        Play.Alone();
        PlayerCharacter player = Play.Player.GetComponent<PlayerCharacter>();
        player.TakeDamage(1);
        player.TakeDamage(1);
        Play.Run(0.04f);
        Assert.IsType<Game>(Play.Info.FSM.CurrentState);

        player.TakeDamage(1);
        Play.Run(0.04f);
        Assert.False(player.GetComponent<PlayerController>().Alive);
        // The dead player becomes a NavMeshObstacle.
        Assert.NotNull(player.GetComponent<NavMeshObstacle>());
        Assert.Equal(new[] { "Defeat (RGBA(1, 0, 0, 1))", "Restart (RGBA(1, 0, 0, 1))" }, Runner.Drawn);

        // The VIP walks into the body.
        Vip.position = Play.Player.position;
        Play.Run(0.04f);
        // The VIP reaching the body must not change the defeat screen.
        Assert.Equal(new[] { "Defeat (RGBA(1, 0, 0, 1))", "Restart (RGBA(1, 0, 0, 1))" }, Runner.Drawn);
    }
}
