/*
 * Names the top-level menu states: win, lose, in-game and menu.
 */
using UnityEngine;

public enum EMenuStateIndex
{
    Win,
    Lose,
    Game,
    Menu
}
