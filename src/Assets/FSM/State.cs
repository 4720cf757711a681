/*
 * Base of every machine state. OnEnter stores the transform and its MobController, Update and
 * DrawMenuStateGUI default to doing nothing, and GoToNextState forwards a list index to the owning
 * FSM.
 */
using System;
using UnityEngine;

using Object = System.Object;

public abstract class State
{
    protected FSM m_RootFSM;
    protected Transform m_Transform;
    protected MobController m_MobController;
    /// <summary>
    /// Public and written by Patrouille as its current patrol target.
    /// </summary>
    public Transform m_NodeTransform;

    protected bool m_Debug;

    public FSM RootFSM
    {
        get { return m_RootFSM; }
        set { m_RootFSM = value; }
    }

    public virtual void OnEnter(Transform a_Transform)
    {
        m_Transform = a_Transform;
        m_MobController = m_Transform.GetComponent<MobController>();
    }

    public virtual void Update()
    {

    }

    public abstract void OnExit();

    public virtual void DrawMenuStateGUI()
    {

    }

    public virtual void UpdateDebug(bool a_Bool)
    {
        m_Debug = a_Bool;
    }

    public virtual void StateDebug(string a_DebugString)
    {
        Debug.Log(a_DebugString);
    }

    protected virtual void GoToNextState(int a_StateIndex)
    {
        m_RootFSM.SetNewState(a_StateIndex);
    }
}
