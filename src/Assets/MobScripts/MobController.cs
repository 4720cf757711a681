/*
 * Shared base for mob controllers. Start gathers the dialogue manager, player target and
 * navigation agent, subclasses then build the FSM, and Update drives that FSM each frame. States
 * read and write the fields exposed here, such as the last player position, the seen-before flag
 * and the reaction timer. It also draws vision lines in the editor and the current dialogue bubble
 * above the mob.
 */
using UnityEngine;

public class MobController : MonoBehaviour 
{
    protected NavMeshAgent m_NVAgent;

    protected DialogueManager m_DialogueManager;

    public Transform m_Ammo;

    protected Transform m_Transform;

    protected Transform m_Target;
    public float m_Range = 10;
    public float m_VisionAngle = 45;

    private Vector3 m_LastPlayerPosition;

    protected FSM m_FSM;

    private float m_ReactionTimer;
    private bool m_AlreadySeePlayer;
    
    public bool AlreadySeePlayer
    {
        get { return m_AlreadySeePlayer; }
        set { m_AlreadySeePlayer = value; }
    }

    public DialogueManager DialogueManager
    {
        get { return m_DialogueManager; }
        set { m_DialogueManager = value; }
    }

    public Transform Ammo
    {
        get { return m_Ammo; }
        set { m_Ammo = value; }
    }

    public Vector3 LastPlayerPosition
    {
        get { return m_LastPlayerPosition; }
        set { m_LastPlayerPosition = value; }
    }

    public float ReactionTimer
    {
        get { return m_ReactionTimer; }
        set { m_ReactionTimer = value; }
    }

    public NavMeshAgent NVAgent
    {
        get { return m_NVAgent; }
        set { m_NVAgent = value; }
    }

    public float VisionAngle
    {
        get { return m_VisionAngle; }
        set { m_VisionAngle = value; }
    }

    public float Range
    {
        get { return m_Range; }
        set { m_Range = value; }
    }

    public Transform Target
    {
        get { return m_Target; }
        set { m_Target = value; }
    }

    /// <summary>
    /// Subclasses call this before creating their FSM, because state OnEnter code uses the agent
    /// and dialogue manager collected here.
    /// </summary>
    protected virtual void Start()
    {
        m_Transform = this.transform;
        m_DialogueManager = m_Transform.GetComponent<DialogueManager>();
        m_Target = GameObject.FindWithTag("Player").transform;
        m_NVAgent = m_Transform.GetComponent<NavMeshAgent>();
    }

    protected virtual void Update()
    {
        // m_FSM is only assigned by subclasses.
        m_FSM.Update();
    }

    void OnDrawGizmos()
    {
        if (m_Transform != null)
        {
            Gizmos.color = Color.blue;
            // Each line is the forward direction turned by plus or minus m_VisionAngle and scaled
            // to m_Range; with the defaults, that is 45 degrees either side and 10 units out.
            Gizmos.DrawLine(m_Transform.position, m_Transform.position + Quaternion.AngleAxis(m_VisionAngle, Vector3.up) * m_Transform.forward * m_Range);
            Gizmos.color = Color.green;
            Gizmos.DrawLine(m_Transform.position, m_Transform.position + Quaternion.AngleAxis(-m_VisionAngle, Vector3.up) * m_Transform.forward * m_Range);
        }
    }

    void OnGUI()
    {
        if (m_DialogueManager.CurrentMessage != string.Empty)
        {
            Vector3 wantedPosition = Camera.main.WorldToScreenPoint(m_Transform.position);

            // WorldToScreenPoint measures y from the bottom while GUI rects measure from the top,
            // hence Screen.height minus y. The box is centred on the mob: width 120 at screen x
            // 500 gives a left edge of 440.
            Rect wantedRect = new Rect(
                wantedPosition.x - m_DialogueManager.MessageWidth / 2, 
                Screen.height - wantedPosition.y - m_DialogueManager.MessageHeight / 2,
                m_DialogueManager.MessageWidth,
                m_DialogueManager.MessageHeight);

            GUI.Box(wantedRect, m_DialogueManager.CurrentMessage);
        }
    }
}
