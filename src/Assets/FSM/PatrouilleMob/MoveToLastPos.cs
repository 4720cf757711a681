/*
 * Patrol-mob state that walks the agent to the last known player position, then turns 90 degrees
 * one way and 180 back. Seeing the player for more than the one-second reaction time on the way
 * sends it to SeeSomething. After the look-around it goes to index State1 if the player was seen
 * before, otherwise to State2 with a dismissive remark.
 */
using UnityEngine;

public class MoveToLastPos : State 
{
    private Vector3 m_LastPlayerPos;

    private Vector3 m_WantedEulerAngles;
    private Vector3 m_StartLerpPos;
    private bool m_LookRight;
    private bool m_LookLeft;
    private float m_LerpDamping = 1.0f;

    private string m_ExitMessage;

    private float m_ReactionTimer;
    private float m_ReactionTime = 1f;
    private float m_LerpTimer;


    public override void OnEnter(Transform a_Transform)
    {
        base.OnEnter(a_Transform);
        m_LastPlayerPos = m_MobController.LastPlayerPosition;

        m_MobController.NVAgent.SetDestination(m_LastPlayerPos);

        if (m_MobController.AlreadySeePlayer == false)
        {
            m_MobController.DialogueManager.AddMessage("What is it ?", 1, 80, 20);
        }
    }

    public override void Update()
    {
        // m_ReactionTimer only grows while the player is seen and only resets once the agent has
        // arrived unseen, so brief sightings on the way add up.
        if (StaticClass.SeePlayer(m_Transform, m_MobController))
        {
            if (m_ReactionTimer < m_ReactionTime)
            {
                m_ReactionTimer += Time.deltaTime;
            }
            else
            {
                GoToNextState(EStateIndex.SeeSomething);
            }
        }
        else if (!m_MobController.NVAgent.pathPending && m_MobController.NVAgent.remainingDistance < 0.5f)
        {
            m_ReactionTimer = 0;
            LookAround();
        }
    }

    /// <summary>
    /// Runs two lerps on the euler angles. The first goes from the current heading to +90 at
    /// damping 1 (one second); the second goes from there to 180 back at damping 0.5 (two seconds),
    /// a net -90 from the start. Each phase starts when m_LerpTimer reaches 1.
    /// </summary>
    private void LookAround()
    {
        if (m_LookLeft == false)
        {
            m_LookLeft = true;
            m_StartLerpPos = m_Transform.eulerAngles;
            m_WantedEulerAngles = m_Transform.eulerAngles + Vector3.up * 90;
            m_LerpDamping = 1f;
            m_LerpTimer = 0;
        }

        if (m_LerpTimer >= 1 && m_LookRight == false)
        {
            m_LookRight = true;
            m_StartLerpPos = m_Transform.eulerAngles;
            m_WantedEulerAngles = m_Transform.eulerAngles - Vector3.up * 180;
            m_LerpDamping = .5f;
            m_LerpTimer = 0;
        }

        // Both flags are cleared before switching so the next visit starts the look-around afresh.
        if (m_LerpTimer >= 1 && m_LookRight == true && m_LookLeft == true)
        {
            m_LookRight = false;
            m_LookLeft = false;

            if (m_MobController.AlreadySeePlayer == true)
            {
                GoToNextState(EStateIndex.State1);
            }
            else
            {
                m_MobController.DialogueManager.AddMessage("Probably nothing...", 2, 120, 20);
                GoToNextState(EStateIndex.State2);
            }
        }
        
        m_LerpTimer += Time.deltaTime * m_LerpDamping;
        m_Transform.eulerAngles = Vector3.Lerp(m_StartLerpPos, m_WantedEulerAngles, m_LerpTimer);
    }


    private void GoToNextState(EStateIndex a_StateIndex)
    {
        m_RootFSM.SetNewState((int)a_StateIndex);
    }
    
    public override void OnExit()
    {
    }
}
