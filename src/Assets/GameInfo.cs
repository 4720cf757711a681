/*
 * Persistent object that owns the menu machine and the score flags. It survives scene loads,
 * builds the menu FSM in Start, updates it every frame and lets the current state draw the menu
 * GUI.
 */
using UnityEngine;

public class GameInfo : MonoBehaviour 
{
    private FSM m_FSM;
    private Transform m_Transform;
    private Transform m_Player;

    private bool m_GameState;

    /// <summary>
    /// Each flag starts true and is set false when its goal is broken, as Attack does for Ghost;
    /// the win screen shows them.
    /// </summary>
    private bool m_Hidden = true;
    private bool m_Unhurt = true;
    private bool m_Ghost = true;



    public bool Unhurt
    {
        get { return m_Unhurt; }
        set { m_Unhurt = value; }
    }

    public bool Hidden
    {
        get { return m_Hidden; }
        set { m_Hidden = value; }
    }

    public bool Ghost
    {
        get { return m_Ghost; }
        set { m_Ghost = value; }
    }

    public bool GameState
    {
        get { return m_GameState; }
        set { m_GameState = value; }
    }
    
    public FSM FSM
    {
        get { return m_FSM; }
        set { m_FSM = value; }
    }

    public Transform Player
    {
        get { return m_Player; }
        set { m_Player = value; }
    }

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    // Use this for initialization
    void Start()
    {
        m_Transform = transform;
        m_FSM = new FSM(m_Transform, EFSMType.Menu);
    }

    // Update is called once per frame
    void Update()
    {
        m_FSM.Update();
    }

    void OnLevelWasLoaded(int a_Level)
    {
        // Scene 0 is the one Restart loads; any other scene must contain a Player-tagged object.
        if (a_Level != 0)
        {
            m_Player = GameObject.FindWithTag("Player").transform;
        }
    }

    void OnGUI()
    {
        m_FSM.CurrentState.DrawMenuStateGUI();
    }

}
