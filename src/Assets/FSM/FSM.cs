/*
 * Runs one state at a time from a list chosen by machine type, for a mob or for the game menu. The
 * constructor enters the last state in the list. States then switch by list index through
 * SetNewState, which exits the old state, links the new one to this machine and enters it. The
 * shared GameInfo.GameState flag decides whether the current state is updated: mob machines only
 * run during play, and the menu machine runs in both phases.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Object = System.Object;


public class FSM 
{
    protected List<State> m_StateList;
    protected State m_CurrentState;
    protected Transform m_Transform;

    private GameInfo m_GameInfo;
    private EFSMType m_FSMType;


    public FSM(Transform a_Transform, EFSMType a_FSMType)
    {
        // SetNewState indexes this list, so the enum values that states pass must match this
        // order.
        m_StateList = new List<State>()
            { 
                new Attack(),
                new MoveToLastPos(),
                new Search(),
                new SeeSomething()
            };

        m_Transform = a_Transform;
        m_FSMType = a_FSMType;

        switch (a_FSMType)
        {
            case EFSMType.PatrouilleMob:
                    m_StateList.Add(new Alert());
                    m_StateList.Add(new Patrouille());
                break;

            case EFSMType.ReinforcementMob:
                    m_StateList.Add(new GoToArea());
                    m_StateList.Add(new Wait());
                break;

            // The menu machine drops the mob states, leaving Win, Lose, Game and Menu at indices 0
            // to 3.
            case EFSMType.Menu:
                m_StateList.Clear();
                m_StateList.Add(new Win());
                m_StateList.Add(new Lose());
                m_StateList.Add(new Game());
                m_StateList.Add(new Menu());
                break;
        }

        m_GameInfo = GameObject.FindWithTag("GameInfo").GetComponent<GameInfo>();

        // The start state is Patrouille for patrol mobs, Wait for reinforcements and Menu for the
        // menu.
        m_CurrentState = m_StateList[m_StateList.Count - 1];
        m_CurrentState.RootFSM = this;
        m_CurrentState.OnEnter(m_Transform);
    }

    public State CurrentState
    {
        get { return m_CurrentState; }
        set { m_CurrentState = value; }
    }

    public GameInfo GameInfo
    {
        get { return m_GameInfo; }
        set { m_GameInfo = value; }
    }

    public Transform Transform
    {
        get { return m_Transform; }
        set { m_Transform = value; }
    }

    public List<State> StateList
    {
        get { return m_StateList; }
        set { m_StateList = value; }
    }

    /// <summary>
    /// When Game leaves for Lose or Win, its OnExit clears GameState, so MenuUpdate updates the new
    /// menu state in that same frame.
    /// </summary>
    public void Update()
    {
        GameUpdate();
        MenuUpdate();
    }

    private void GameUpdate()
    {
        if (m_GameInfo.GameState)
        {
            m_CurrentState.Update();
        }
    }

    private void MenuUpdate()
    {
        if (GameInfo.GameState == false && m_FSMType == EFSMType.Menu)
        {
            m_CurrentState.Update();
        }
    }

    public void SetNewState(int a_newStateIndex)
    {
        m_CurrentState.OnExit();
        m_CurrentState = m_StateList[a_newStateIndex];
        // Linked before OnEnter because entering states such as Game read RootFSM.
        m_CurrentState.RootFSM = this;
        m_CurrentState.OnEnter(m_Transform);
    }
}
