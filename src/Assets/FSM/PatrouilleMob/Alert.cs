/*
 * Patrol-mob state that walks the mob to the nearest wall found by four horizontal raycasts and
 * waits there. After three seconds at the wall it announces the intruder, and three seconds later
 * it asks the reinforcement base to spawn a mob aimed at the player's last known position, then
 * switches to index State2.
 */
using UnityEngine;
using System.Collections;

public class Alert : State 
{    
    private float m_AlertTimer;
    private float m_AlertTime = 3;
    private bool m_GiveWarning;
    private bool m_Giveposition;
    private bool m_WaitForCall;


    public override void OnEnter(Transform a_Transform)
    {
        base.OnEnter(a_Transform);
        m_AlertTimer = 0;
        m_WaitForCall = false;

        m_MobController.DialogueManager.AddMessage("I need some help", 1, 120, 20);

        RaycastHit hit;

        float distanceToWall = 1000;
        Transform wallTransform = null;

        // Casts at 0, 90, 180 and 270 degrees about the up axis from the mob's forward direction
        // and keeps the closest hit named Wall. Distance is measured to the wall object's
        // position, not to the hit point.
        for (int i = 0; i < 4; i++)
        {
            if (Physics.Raycast(m_Transform.position, Quaternion.AngleAxis(90 * i, Vector3.up) * m_Transform.forward, out hit))
            {
                if (hit.transform.name == "Wall")
                {
                    if (Vector3.Distance(m_Transform.position, hit.transform.position) < distanceToWall)
                    {
                        distanceToWall = Vector3.Distance(m_Transform.position, hit.transform.position);
                        wallTransform = hit.transform;
                    }
                }
            }
        }
        // If no ray hits a wall, the agent keeps its current destination.
        if (wallTransform != null)
            m_MobController.NVAgent.SetDestination(wallTransform.position);
    }

    public override void Update()
    {
        CheckMobPosition();
    }

    private void CheckMobPosition()
    {
        // The timer only counts while the agent has arrived (under 0.5 units left). With
        // m_AlertTime 3, the call starts after three seconds there, and m_WaitForCall stops it
        // from starting twice.
        if (!m_MobController.NVAgent.pathPending && m_MobController.NVAgent.remainingDistance < 0.5f)
        {
            m_AlertTimer += Time.deltaTime;
            if (m_AlertTimer >= m_AlertTime && m_WaitForCall == false)
            {
                m_WaitForCall = true;

                // The coroutine runs on the MobController because State is not a MonoBehaviour.
                m_MobController.StartCoroutine(WaitAndCall(3));

                m_MobController.DialogueManager.AddMessage("Intruder spotted,\n We need help here !", 3, 130, 40);
            }
        }
    }

    IEnumerator WaitAndCall(int a_Time)
    {
        yield return new WaitForSeconds(a_Time);

        CallReinforcementMob(m_MobController.LastPlayerPosition);

        GoToNextState((int)EStateIndex.State2);
    }

    private void CallReinforcementMob(Vector3 a_LastPlayerPos)
    {
        Transform ReinforcementBaseTransform = GameObject.FindWithTag("Base").transform;
        ReinforcementBase reinforcementBaseScript = ReinforcementBaseTransform.GetComponent<ReinforcementBase>();

        reinforcementBaseScript.LastPlayerPosition = a_LastPlayerPos;

        reinforcementBaseScript.CallMob();
    }

    public override void OnExit()
    {
    }
}
