/*
 * Patrol-mob state for a first sighting. The mob stops, and if the player stays in sight for
 * m_ReactionTime seconds it goes to Attack. Once sight is lost, it records the last seen position
 * on the controller and goes to MoveToLastPos.
 */
using UnityEngine;

public class SeeSomething : State 
{
    private Vector3 m_LastPlayerPosition;
    private float m_ReactionTimer;

    public float m_ReactionTime = 1.0f;

    public override void OnEnter(Transform a_Transform)
    {
        base.OnEnter(a_Transform);

        if (m_MobController.AlreadySeePlayer == false)
        {
            m_MobController.DialogueManager.AddMessage("What ?", 1, 60, 20);
        }

        // Setting the destination to the current position halts the agent.
        m_MobController.NVAgent.destination = m_Transform.position;
    }

    public override void Update()
    {
        WaitReactionTime();
    }

    private void WaitReactionTime()
    {
        if (StaticClass.SeePlayer(m_Transform, m_MobController, ref m_LastPlayerPosition))
        {
            m_ReactionTimer += Time.deltaTime;
            m_MobController.ReactionTimer = m_ReactionTimer;
            if (m_ReactionTimer >= m_ReactionTime)
            {
                GoToNextState(EStateIndex.Attack);
            }
        }
        else
        {
            // Vector3.zero means no position was seen during this visit, so such a visit keeps the
            // controller's previous position.
            if(m_LastPlayerPosition != Vector3.zero)
                m_MobController.LastPlayerPosition = m_LastPlayerPosition;

            m_LastPlayerPosition = Vector3.zero;

            GoToNextState(EStateIndex.MoveToLastPos);
        }
    }

    private void GoToNextState(EStateIndex a_StateIndex)
    {
        m_RootFSM.SetNewState((int)a_StateIndex);
    }

    public override void OnExit()
    {
    }
}
