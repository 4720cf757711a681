/*
 * Names mob states such as attacking, searching and moving to a last position.
 */
using UnityEngine;

public enum EStateIndex
{
    Attack,
    MoveToLastPos,
    Search,
    SeeSomething,
    State1,
    State2
}
