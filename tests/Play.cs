using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's levels on the stand-in, as the example does.
static class Play
{
    public static GameInfo Info => GameObject.FindWithTag("GameInfo").GetComponent<GameInfo>();
    public static Transform Player => GameObject.FindWithTag("Player").transform;

    // Clears what an earlier test left.
    public static void Clear()
    {
        foreach (GameObject obj in Runner.Scene())
            Object.Destroy(obj);
        // Object.Destroy only takes effect at the end of a frame, so one frame runs before the
        // next level loads.
        Runner.Frame();
        Runner.Quit = false;
        Runner.Axes.Clear();
    }

    public static void Menu()
    {
        Clear();
        Runner.Build = Levels.Build;
        Runner.Load(0);
        Runner.Frame();
    }

    public static void Level1()
    {
        Menu();
        Press("Play");
        Run(0.04f);
    }

    public static void Press(string text)
    {
        Assert.True(Runner.Press(text));
        Runner.Frame();
    }

    public static void Run(float seconds)
    {
        // The frame count is rounded, so float division such as 0.1 over a 0.02 step gives 5
        // frames, not 4.
        for (int i = 0; i < System.Math.Round(seconds / Time.deltaTime); i++)
            Runner.Frame();
    }

    public static void Until(System.Func<bool> done, float seconds = 10)
    {
        // This stops early once done() holds; the assertion fails if it never held within
        // `seconds`.
        for (int i = 0; i < seconds / Time.deltaTime && !done(); i++)
            Runner.Frame();
        Assert.True(done());
    }

    // Touches the VIP in the middle of the map, away from the nodes: the exit that it leaves.
    public static Goal KillVip()
    {
        // The chained assignment puts both the VIP and the player at the origin in the same frame.
        GameObject.FindWithTag("VIP").transform.position = Player.position = Vector3.zero;
        Run(0.04f);
        // Single throws unless exactly one Goal is active after the touch.
        return Runner.Active<Goal>().Single();
    }

    // Touches the VIP, then its exit.
    public static void Win()
    {
        Player.position = KillVip().transform.position;
        Run(0.04f);
    }

    // The positions of the children of each room, or of each room's child `part`.
    public static Vector3[] Nodes(string part = null)
    {
        // This needs objects named Room1 to Room4; with `part` set, each room must have a child of
        // that name.
        return Enumerable.Range(1, 4).Select(i => GameObject.Find("Room" + i).transform)
            .Select(room => part == null ? room : room.FindChild(part))
            .SelectMany(parent => Enumerable.Range(0, parent.childCount).Select(c => parent.GetChild(c).position)).ToArray();
    }

    public static State StateOf(MobController mob)
    {
        // m_FSM is private, so a rename makes fsm null and this throws when it runs.
        FieldInfo fsm = typeof(MobController).GetField("m_FSM", BindingFlags.NonPublic | BindingFlags.Instance);
        return ((FSM)fsm.GetValue(mob)).CurrentState;
    }

    // Level 1 without the patrol guards.
    public static void Alone()
    {
        Level1();
        foreach (PatrouilleMobController mob in Runner.Active<PatrouilleMobController>())
            mob.gameObject.SetActive(false);
    }

    // Level 1 with one patrol guard, walking from (8, 0, -12), away from the nodes, so that it has a way to go;
    // then standing there facing +x, with the player `ahead` of it and `right` of its way.
    public static MobController Guard(float ahead = 5, float right = 0)
    {
        Level1();
        // At least two patrol mobs must be active in level 1.
        PatrouilleMobController[] mobs = Runner.Active<PatrouilleMobController>().ToArray();
        mobs[1].gameObject.SetActive(false);
        // Keeps the player far from the guard while the next frame runs.
        Player.position = new Vector3(100, 0, 100);
        mobs[0].transform.position = new Vector3(8, 0, -12);
        Runner.Frame();
        // Set again because the guard may move during that frame.
        mobs[0].transform.position = new Vector3(8, 0, -12);
        // Facing +x, the guard's right side is -z. With the defaults the player stands at (13, 0,
        // -12), five units ahead.
        mobs[0].transform.rotation = Quaternion.LookRotation(Vector3.right);
        Player.position = new Vector3(8 + ahead, 0, -12 - right);
        return mobs[0];
    }
}
