/*
 * Names the kinds of state machine: two mob behaviours and the menu.
 */
using UnityEngine;

public enum EFSMType
{
    PatrouilleMob,
    ReinforcementMob,
    Menu,
}
