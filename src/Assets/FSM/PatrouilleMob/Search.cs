/*
 * State with empty update and exit, so a mob switched into it stays put.
 */
using UnityEngine;

public class Search : State 
{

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
