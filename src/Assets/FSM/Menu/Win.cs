/*
 * Menu-machine state shown after reaching the exit goal. It draws a centred 400 by 150 box with
 * one row each for the Hidden, Unhurt and Ghost flags on GameInfo, white when the goal was kept
 * and red when lost. A Restart button works like the one on the defeat screen.
 */
using UnityEngine;

public class Win : State
{
    /// <summary>
    /// Overrides OnEnter without calling the base, so m_Transform and m_MobController stay unset;
    /// only m_RootFSM, set by the machine, is used here.
    /// </summary>
    public override void OnEnter(Transform a_Transform)
    {
    }

    public override void Update()
    {
    }

    public override void OnExit()
    {
    }

    public override void DrawMenuStateGUI()
    {
        float width = 400;
        float height = 150;
        Rect rec = new Rect(Screen.width / 2 - width / 2, Screen.height / 2 - height / 2, width, height);
        GUILayout.BeginArea(rec, GUI.skin.box);

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("Win");
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();


        // GUI.color carries over between rows, so it is reset to red before each flag and switched
        // to white only when that flag is still true.
        GUI.color = Color.red;
        if (m_RootFSM.GameInfo.Hidden == true)
        {
            GUI.color = Color.white;
        }
        GUILayout.BeginHorizontal();
        GUILayout.Box("Hidden", GUILayout.Width(rec.width / 3));
        GUILayout.Box("Finish before they find the body");
        GUILayout.EndHorizontal();

        GUI.color = Color.red;
        if (m_RootFSM.GameInfo.Unhurt == true)
        {
            GUI.color = Color.white;
        }
        GUILayout.BeginHorizontal();
        GUILayout.Box("Unhurt", GUILayout.Width(rec.width / 3));
        GUILayout.Box("Don't take any bullets");
        GUILayout.EndHorizontal();

        GUI.color = Color.red;
        if (m_RootFSM.GameInfo.Ghost == true)
        {
            GUI.color = Color.white;
        }
        GUILayout.BeginHorizontal();
        GUILayout.Box("Ghost", GUILayout.Width(rec.width / 3));
        GUILayout.Box("Finish without being seen");
        GUILayout.EndHorizontal();


        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (GUILayout.Button("Restart"))
        {
            Object.Destroy(GameObject.FindWithTag("GameInfo"));
            Application.LoadLevel(0);
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.EndArea();
    }
}
