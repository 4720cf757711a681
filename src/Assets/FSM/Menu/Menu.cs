/*
 * Start-screen state of the menu machine. Play loads scene 1 and then checks each frame until an
 * object tagged Player exists before switching to Game; Exit quits.
 */
using UnityEngine;

public class Menu : State
{
    private bool m_WaitLoadingLevel;

    public override void OnEnter(Transform a_Transform)
    {
        base.OnEnter(a_Transform);
    }

    public override void Update()
    {
        WaitLoadingLevel();
    }

    private void WaitLoadingLevel()
    {
        if (m_WaitLoadingLevel == true && GameObject.FindWithTag("Player") != null)
        {
            GoToNextState((int)EMenuStateIndex.Game);
        }
    }

    public override void OnExit()
    {
    }

    public override void DrawMenuStateGUI()
    {
        float width = 100;
        float height = 55;
        Rect rec = new Rect(Screen.width / 2 - width /2, Screen.height / 2 - height/2, width, height);
        GUILayout.BeginArea(rec, GUI.skin.box);

        if (GUILayout.Button("Play"))
        {
            // The new scene is not in place yet during this call, so the flag defers the switch to
            // WaitLoadingLevel, which acts once the player is present.
            Application.LoadLevel(1);
            m_WaitLoadingLevel = true;
        }

        if (GUILayout.Button("Exit"))
        {
            Application.Quit();
        }

        GUILayout.EndArea();
    }
}
