/*
 * Mob controller that runs the reinforcement state set, whose Wait start state moves straight
 * toward the last player position.
 */
using UnityEngine;

public class ReinforcementMobController : MobController
{
    protected override void Start()
    {
        base.Start();
        m_FSM = new FSM(m_Transform, EFSMType.ReinforcementMob);
    }

    protected override void Update()
    {
        base.Update();
    }
}
