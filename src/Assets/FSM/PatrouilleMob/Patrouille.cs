/*
 * Default patrol-mob state. Each frame it checks sight of the player, going to Attack if the mob
 * has seen him before and to SeeSomething if not. Whenever the agent is within 0.5 units of its
 * destination, it picks a new random node.
 */
using UnityEngine;

public class Patrouille : State
{
    private int m_CurrentRoomIndex;
    private bool m_NeedNextNode;

    public override void OnEnter(Transform a_Transform)
    {
        base.OnEnter(a_Transform);
    }

    public override void Update()
    {
        base.Update();

        CheckPlayerPosition();
        CheckNodeDistance();
    }

    private void CheckPlayerPosition()
    {
        if (StaticClass.SeePlayer(m_Transform, m_MobController))
        {
            if (m_MobController.AlreadySeePlayer == true)
            {
                GoToNextState((int)EStateIndex.Attack);
            }
            else
            {
                GoToNextState((int)EStateIndex.SeeSomething);
            }
        }
    }

    private void CheckNodeDistance()
    {
        if (!m_MobController.NVAgent.pathPending && m_MobController.NVAgent.remainingDistance < 0.5f)
        {
            MoveToNextNode();
        }
    }

    private void MoveToNextNode()
    {
        // Picks one of the objects named Room1 to Room4 (the integer upper bound is exclusive) and
        // a random child of it as the next node, so each room needs at least one child.
        int roomIndex = Random.Range(1, 5);
        Transform room = GameObject.Find("Room" + roomIndex).transform;

        int nodeCount = room.childCount;
        int childIndex = Random.Range(0, nodeCount);

        m_NodeTransform = room.GetChild(childIndex).transform;
        Vector3 nextPosition = m_NodeTransform.position;

        m_MobController.NVAgent.SetDestination(nextPosition);
    }



    public override void OnExit()
    {
    }
}
