/*
 * Reinforcement state whose update and exit do nothing.
 */
using UnityEngine;

public class GoToArea : State {

    void Start()
    {

    }

    public override void Update()
    {

    }

    public override void OnExit()
    {

    }
}
