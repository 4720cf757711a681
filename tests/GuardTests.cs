using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GuardTests
{
    private static readonly Vector3 s_Away = new Vector3(100, 0, 100);

    [Fact]
    public void PatrolWalksFromRoomNodeToRoomNodeFacingItsWay()
    {
        MobController mob = Play.Guard();
        Play.Player.position = s_Away;
        Play.Run(0.1f);
        Vector3[] nodes = Play.Nodes();
        Vector3 node = mob.NVAgent.destination;

        Assert.IsType<Patrouille>(Play.StateOf(mob));
        Assert.Contains(node, nodes);
        Assert.True(Vector3.Dot(mob.transform.forward, (node - mob.transform.position).normalized) > 0.99f);

        Play.Until(() => mob.NVAgent.destination != node, 20);
        Assert.InRange(Vector3.Distance(mob.transform.position, node), 0, 0.571f);
        Assert.Contains(mob.NVAgent.destination, nodes);
    }

    [Theory]
    [InlineData(0, 5, true)]
    [InlineData(-40, 5, true)]
    [InlineData(-50, 5, false)]
    [InlineData(40, 5, true)]
    [InlineData(50, 5, false)]
    [InlineData(0, 11, false)]
    public void SightIsAConeOfVisionAngleAndRange(float angle, float distance, bool seen)
    {
        float radians = angle * (float)Math.PI / 180;
        MobController mob = Play.Guard(distance * (float)Math.Cos(radians), distance * (float)Math.Sin(radians));

        Assert.Equal(seen, StaticClass.SeePlayer(mob.transform, mob));
    }

    [Fact]
    public void SightStopsAtAWall()
    {
        MobController mob = Play.Guard();
        mob.transform.position = new Vector3(12, 0, -3);
        mob.transform.rotation = Quaternion.identity;
        Play.Player.position = new Vector3(12, 0, 3);

        Assert.False(StaticClass.SeePlayer(mob.transform, mob));
    }

    [Fact]
    public void SightLeadsToSeeSomethingThenAttack()
    {
        MobController mob = Play.Guard();
        Runner.Frame();

        Assert.IsType<SeeSomething>(Play.StateOf(mob));
        Assert.Contains("What ?", Runner.Drawn);
        Play.Run(1.1f);
        Assert.IsType<Attack>(Play.StateOf(mob));
    }

    [Fact]
    public void AttackShootsShotsThatHurtThePlayerOnly()
    {
        MobController mob = Play.Guard();
        Play.Until(() => Runner.Active<Ammo>().Any());
        Ammo shot = Runner.Active<Ammo>().Single();

        Assert.Contains("Intruder spotted !", Runner.Drawn);
        Assert.False(Play.Info.Ghost);
        Assert.Equal(2, shot.gameObject.layer);
        Play.Run(0.9f);
        Assert.DoesNotContain(shot.gameObject, Runner.Scene());
        Assert.Equal(2, Play.Player.GetComponent<PlayerCharacter>().m_Health);
        Assert.False(Play.Info.Unhurt);
        Assert.IsType<Attack>(Play.StateOf(mob));

        Play.Player.position = s_Away;
        Play.Run(0.1f);
        Assert.NotEmpty(Runner.Active<Ammo>());
        Play.Run(3);
        Assert.Empty(Runner.Active<Ammo>());
    }

    [Fact]
    public void LosingSightWalksToTheLastPositionLooksAroundAndPatrolsAgain()
    {
        MobController mob = Play.Guard();
        Play.Run(0.1f);
        Play.Player.position = s_Away;
        Runner.Frame();

        Assert.IsType<MoveToLastPos>(Play.StateOf(mob));
        Assert.Contains("What is it ?", Runner.Drawn);
        Assert.Equal(new Vector3(12.5f, 0, -12), mob.NVAgent.destination);
        Play.Until(() => mob.NVAgent.remainingDistance < 0.5f);
        Play.Run(2.9f);
        Assert.IsType<MoveToLastPos>(Play.StateOf(mob));
        Play.Until(() => Play.StateOf(mob) is Patrouille, 0.3f);
        Assert.Contains("Probably nothing...", Runner.Drawn);

        // Seeing the player as it patrols again, it stands.
        Vector3 spot = mob.transform.position;
        Play.Player.position = spot + mob.transform.forward * 2;
        Play.Run(0.5f);
        Assert.IsType<SeeSomething>(Play.StateOf(mob));
        Assert.Equal(spot, mob.transform.position);
    }

    [Fact]
    public void AlertWalksToTheNearestWallAndCallsReinforcement()
    {
        MobController mob = Play.Guard();
        Play.Run(1.2f);
        Play.Player.position = s_Away;
        Play.Until(() => Play.StateOf(mob) is Alert);
        Runner.Frame();

        Assert.Contains("I need some help", Runner.Drawn);
        // From (12.5, 0, -12), the wall ahead of it, between rooms 2 and 4.
        Assert.Equal(new Vector3(12.5f, 0, 0), mob.NVAgent.destination);
        Play.Until(() => mob.NVAgent.remainingDistance == 0);
        Play.Run(3.1f);
        Assert.Contains("Intruder spotted,\n We need help here !", Runner.Drawn);
        Assert.Empty(Runner.Active<ReinforcementMobController>());
        Play.Run(3);
        Assert.Equal(mob.LastPlayerPosition, Runner.Active<ReinforcementMobController>().Single().LastPlayerPosition);
        Assert.IsType<Patrouille>(Play.StateOf(mob));

        // A second sighting calls again.
        Runner.Active<ReinforcementMobController>().Single().gameObject.SetActive(false);
        Play.Until(() =>
        {
            Play.Player.position = mob.transform.position + mob.transform.forward * 4;
            return Play.StateOf(mob) is Attack;
        });
        Play.Player.position = s_Away;
        Play.Until(() => Runner.Active<ReinforcementMobController>().Any(), 20);
        Play.Until(() => Play.StateOf(mob) is Patrouille, 1);
    }

    [Fact]
    public void AlertWithNoWallAroundCallsWhereItStands()
    {
        MobController mob = Play.Guard();
        foreach (GameObject wall in Runner.Scene().Where(obj => obj.name == "Wall"))
            UnityEngine.Object.Destroy(wall);
        Play.Run(1.2f);
        Play.Player.position = s_Away;
        Play.Until(() => Play.StateOf(mob) is Alert);
        Vector3 spot = mob.transform.position;

        Play.Until(() => Runner.Active<ReinforcementMobController>().Any());
        Assert.Equal(spot, mob.transform.position);
    }

    [Fact]
    public void ReinforcementGoesToTheLastPositionThenSpotsAndAttacks()
    {
        Play.Alone();
        ReinforcementBase home = GameObject.FindWithTag("Base").GetComponent<ReinforcementBase>();
        home.LastPlayerPosition = new Vector3(5, 0, -12);
        home.CallMob();
        Runner.Frame();
        MobController mob = Runner.Active<ReinforcementMobController>().Single();

        Assert.IsType<MoveToLastPos>(Play.StateOf(mob));
        Assert.Equal(home.LastPlayerPosition, mob.NVAgent.destination);
        Play.Until(() => mob.transform.position == home.LastPlayerPosition);
        Play.Until(() =>
        {
            Play.Player.position = mob.transform.position + mob.transform.forward * 4;
            return Play.StateOf(mob) is Attack;
        });
    }

    [Fact]
    public void TheBaseSendsAtMostItsCallCount()
    {
        Play.Level1();
        ReinforcementBase home = GameObject.FindWithTag("Base").GetComponent<ReinforcementBase>();
        for (int i = 0; i <= home.m_CallCount; i++)
            home.CallMob();

        Assert.Equal(home.m_CallCount, Runner.Active<ReinforcementMobController>().Count);
    }

    [Fact]
    public void ABubbleShowsForItsSeconds()
    {
        Play.Level1();
        Play.Player.position = s_Away;
        Runner.Active<PatrouilleMobController>()[0].DialogueManager.AddMessage("Hello", 2);
        Runner.Frame();

        Assert.Contains("Hello", Runner.Drawn);
        Play.Run(1.9f);
        Assert.Contains("Hello", Runner.Drawn);
        Play.Run(0.1f);
        Assert.DoesNotContain("Hello", Runner.Drawn);
    }
}
