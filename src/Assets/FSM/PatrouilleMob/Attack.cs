/*
 * Patrol-mob state that fires at the player while he stays in sight, at most one shot every 0.5
 * seconds. It moves to SeeSomething with the last seen position when sight is lost, or to index
 * State2 when there is no target.
 */
using UnityEngine;

public class Attack : State 
{
    private Vector3 m_LastPlayerPosition;

    private float m_AttackTimer;
    private float m_NextHitTime = 0.5f;

    public override void OnEnter(Transform a_Transform)
    {
        base.OnEnter(a_Transform);
        Debug.Log("a");

        m_MobController.DialogueManager.AddMessage("Intruder spotted !", 2, 120, 20);
        // The seen-before flag later sends Patrouille straight to Attack and keeps MoveToLastPos
        // silent; clearing Ghost marks that goal as lost on the win screen.
        m_MobController.AlreadySeePlayer = true;
        m_RootFSM.GameInfo.Ghost = false;
    }

    public override void Update()
    {
        Shoot();
    }

    private void Shoot()
    {
        if (m_MobController.Target != null)
        {
            if (StaticClass.SeePlayer(m_Transform, m_MobController, ref  m_LastPlayerPosition))
            {
                // m_AttackTimer holds the next allowed shot time: a shot at Time.time 10.2 sets it
                // to 10.7.
                if (m_AttackTimer < Time.time)
                {
                    m_AttackTimer = Time.time + m_NextHitTime;

                    Transform Boulet = Object.Instantiate(m_MobController.Ammo, m_Transform.position, m_Transform.rotation) as Transform;

                    Boulet.GetComponent<Rigidbody>().AddForce(((m_MobController.Target.position - m_Transform.position).normalized * 300));
                    Object.Destroy(Boulet.gameObject, 3f);
                }
            }
            else
            {
                m_MobController.LastPlayerPosition = m_LastPlayerPosition;
                GoToNextState((int)EStateIndex.SeeSomething);
            }
        }
        else
        {
            GoToNextState((int)EStateIndex.State2);
        }
    }


    public override void OnExit()
    {
    }
}
