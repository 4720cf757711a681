/*
 * Mob controller that runs the patrol state set, starting in Patrouille after the base setup.
 */
using UnityEngine;

public class PatrouilleMobController : MobController
{
    protected override void Start()
    {
        base.Start();
        m_FSM = new FSM(m_Transform, EFSMType.PatrouilleMob);
    }

    protected override void Update()
    {
        base.Update();
    }
}
