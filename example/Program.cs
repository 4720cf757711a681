// The start: plays Unity's part for the game's scripts on the stand-in engine (stubs/UnityEngine).
// It builds the two levels in code, loads level 0 and plays frames, driven by commands on standard input.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Level 0 holds only a camera and the GameInfo object; any other number builds the same full
/// level.
/// </summary>
public static class Levels
{
    // Four rooms of 16 by 16 around the middle, inside walls with a door between each two rooms.
    private static readonly float[,] s_Walls =
    {
        { 0, 20, 41, 1 }, { 0, -20, 41, 1 }, { 20, 0, 1, 41 }, { -20, 0, 1, 41 },
        { 0, 12.5f, 1, 15 }, { 0, -12.5f, 1, 15 }, { 12.5f, 0, 15, 1 }, { -12.5f, 0, 15, 1 },
    };

    public static void Build(int level)
    {
        Make("Main Camera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 20, 0);
        if (level == 0)
        {
            Make("GameInfo", 0, 0, tag: "GameInfo").AddComponent<GameInfo>();
            return;
        }

        for (int i = 1; i <= 4; i++)
        {
            // Room1 (-12, 12), Room2 (12, 12), Room3 (-12, -12), Room4 (12, -12).
            float x = i % 2 == 1 ? -12 : 12, z = i <= 2 ? 12 : -12;
            Transform room = Make("Room" + i, x, z).transform;
            Transform nodes = Make("Nodes", x, z, room).transform;
            // Room1's Nodes child gets (-16, 8), (-12, 12) and (-8, 16); Room1 itself gets (-17,
            // 17) and (-7, 7).
            for (int n = -1; n <= 1; n++)
            {
                if (n != 0)
                    Make("Node", x + 5 * n, z - 5 * n, room);
                Make("Node", x + 4 * n, z + 4 * n, nodes);
            }
        }
        for (int i = 0; i < s_Walls.GetLength(0); i++)
            Box(Make("Wall", s_Walls[i, 0], s_Walls[i, 1]), s_Walls[i, 2], s_Walls[i, 3]);

        GameObject player = Box(Make("Player", -16, -16, tag: "Player"), 1, 1);
        player.AddComponent<NavMeshAgent>();
        player.AddComponent<PlayerController>().m_MoveSpeed = 4;
        player.AddComponent<PlayerCharacter>();

        GameObject exit = Box(Make("Exit", 0, 0), 1, 1);
        exit.AddComponent<Goal>();
        // Deactivated after AddComponent, which passes Awake to Runner.Send only while the object
        // is active.
        exit.SetActive(false);
        GameObject vip = Box(Make("VIP", -12, 12, tag: "VIP"), 1, 1);
        vip.AddComponent<NavMeshAgent>().speed = 1;
        vip.AddComponent<VIPController>().m_ExitTransform = exit.transform;

        GameObject ammo = Box(Make("Ammo", 0, 0), 0.3f, 0.3f);
        // Physics.Raycast skips layer 2, so ammo never blocks a ray.
        ammo.layer = 2;
        ammo.AddComponent<Rigidbody>();
        ammo.AddComponent<Ammo>();
        // A copy made by Object.Instantiate starts active anyway, since Clone does not copy the
        // active flag.
        ammo.SetActive(false);
        Mob<PatrouilleMobController>(12, 12, ammo);
        Mob<PatrouilleMobController>(12, -12, ammo);
        GameObject reinforcement = Mob<ReinforcementMobController>(0, 0, ammo);
        reinforcement.SetActive(false);
        Make("Base", 0, -17, tag: "Base").AddComponent<ReinforcementBase>().m_ReinforcementMob = reinforcement.transform;
    }

    /// <summary>
    /// Positions are world coordinates: the stub's Transform keeps position as a plain field, so a
    /// parent moves no child.
    /// </summary>
    private static GameObject Make(string name, float x, float z, Transform parent = null, string tag = "Untagged")
    {
        GameObject obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, 0, z);
        obj.transform.parent = parent;
        return obj;
    }

    private static GameObject Box(GameObject obj, float width, float depth)
    {
        obj.AddComponent<Collider>().size = new Vector3(width, 2, depth);
        return obj;
    }

    /// <summary>
    /// Every mob gets the same ammo transform as m_Ammo.
    /// </summary>
    private static GameObject Mob<T>(float x, float z, GameObject ammo) where T : MobController, new()
    {
        GameObject mob = Box(Make("Mob", x, z), 1, 1);
        mob.AddComponent<NavMeshAgent>();
        mob.AddComponent<DialogueManager>();
        mob.AddComponent<T>().m_Ammo = ammo.transform;
        return mob;
    }
}

public static class Program
{
    /// <summary>
    /// Last printed screen text; frames that draw nothing print nothing while it is still empty.
    /// </summary>
    private static string s_Screen = "";

    public static void Main()
    {
        Runner.Build = Levels.Build;
        Runner.Load(0);
        Play(1);
        // Runs until end of input or until Runner.Quit is set, as Application.Quit does.
        for (string line; !Runner.Quit && (line = Console.ReadLine()) != null;)
        {
            // Splits once, so "press Start Game" keeps "Start Game" whole, spaces and all.
            string[] words = line.Trim().Split(' ', 2);
            string[] numbers = words.Length > 1 ? words[1].Split(' ') : new string[0];
            // A press plays two frames; run 1.5 plays 1.5 / 0.02 = 75 frames; anything else prints
            // the help.
            if (words[0] == "press" && numbers.Length > 0)
            {
                if (Runner.Press(words[1]))
                    Play(2);
                else
                    Console.WriteLine("There is no button " + words[1] + " on the screen.");
            }
            else if (words[0] == "axis" && numbers.Length == 2)
            {
                // Kept in Runner.Axes for Input.GetAxis until the next axis command.
                Runner.Axes["Horizontal"] = Number(numbers[0]);
                Runner.Axes["Vertical"] = Number(numbers[1]);
            }
            else if (words[0] == "run" && numbers.Length == 1)
                Play((int)Math.Round(Number(numbers[0]) / Time.deltaTime));
            else if (words[0] == "show")
                foreach (GameObject obj in Runner.Scene())
                    Console.WriteLine($"{obj.name} ({obj.tag}) {obj.transform.position}");
            else
                Console.WriteLine("Commands: press TEXT, axis H V, run SECONDS, show.");
        }
    }

    private static float Number(string text)
    {
        // Invariant culture, so 0.5 parses with a dot everywhere; non-numeric text throws
        // FormatException, uncaught here.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    // Plays frames, printing the time and the screen's texts whenever they change.
    private static void Play(int frames)
    {
        for (int i = 0; i < frames && !Runner.Quit; i++)
        {
            Runner.Frame();
            // Escaped newlines keep each screen on one printed line.
            string screen = string.Join(" | ", Runner.Drawn).Replace("\n", "\\n");
            if (screen != s_Screen)
                Console.WriteLine($"[{Time.time:F2}] {screen}");
            s_Screen = screen;
        }
    }
}
