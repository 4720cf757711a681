/*
 * Start state of reinforcement mobs. Entering it hands straight over to MoveToLastPos, so its
 * Update never runs.
 */
using UnityEngine;

public class Wait : State
{
    public override void OnEnter(Transform a_Transform)
    {
        base.OnEnter(a_Transform);

        GoToNextState((int)EStateIndex.MoveToLastPos);
    }

    public override void Update()
    {

    }

    public override void OnExit()
    {

    }
}
