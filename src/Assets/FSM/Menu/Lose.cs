/*
 * Menu-machine state shown after a loss. It does nothing per frame and draws a centred 80 by 50
 * box with a red Defeat label and a Restart button.
 */
using UnityEngine;

public class Lose : State
{
    void Start()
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
        float width = 80;
        float height = 50;
        Rect rec = new Rect(Screen.width / 2 - width /2, Screen.height / 2 - height/2, width, height);
        GUILayout.BeginArea(rec, GUI.skin.box);

        GUI.color = Color.red;
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("Defeat");
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();


        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (GUILayout.Button("Restart"))
        {
            // GameInfo survives scene loads, so it is destroyed here before scene 0 is loaded;
            // otherwise the old object and its finished menu machine would remain.
            Object.Destroy(GameObject.FindWithTag("GameInfo"));
            Application.LoadLevel(0);
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.EndArea();
    }
}
