/*
 * Menu-machine state for active play. Entering it turns GameState on, each update watches the
 * player's Alive flag and the exit goal to switch to Lose or Win, and leaving it turns GameState
 * off.
 */
using UnityEngine;

public class Game : State
{
    private PlayerController m_PlayerController;
    private Goal m_ExitGoal;

    public Goal ExitGoal
    {
        get { return m_ExitGoal; }
        set { m_ExitGoal = value; }
    }

    public override void OnEnter(Transform a_Transform)
    {
        base.OnEnter(a_Transform);
        
        RootFSM.GameInfo.GameState = true;
        m_PlayerController = GameObject.FindWithTag("Player").GetComponent<PlayerController>();
    }

    public override void Update()
    {
        base.Update();

        // Loss is checked first. If both conditions hold in one frame, both switches run in turn
        // and Win ends up current.
        CheckIfPlayerIsAlive();
        CheckIfPlayerWin();
    }

    private void CheckIfPlayerIsAlive()
    {
        if (m_PlayerController.Alive == false)
        {
            GoToNextState((int)EMenuStateIndex.Lose);
        }
    }

    private void CheckIfPlayerWin()
    {
        // While no ExitGoal has been assigned, this check never fires.
        if (m_ExitGoal != null && m_ExitGoal.Win == true)
        {
            GoToNextState((int)EMenuStateIndex.Win);
        }
    }

    public override void OnExit()
    {
        RootFSM.GameInfo.GameState = false;
    }

    public override void DrawMenuStateGUI()
    {

    }
}
