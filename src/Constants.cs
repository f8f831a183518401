/*
 * Holds the game-wide state as static fields that outlive scene loads: the last dice roll, the
 * game mode, the player count, whose turn it is and the home-position limit. SwitchTurn advances
 * the turn index in a cycle, and ChangeDicePosition moves the dice toward one side of the board
 * for a given turn. Reset restores the per-game values before the board or menu scene is reloaded.
 */
using UnityEngine;

public enum BoardTokenColor
{
    RED,
    BLUE,
    GREEN,
    YELLOW,
}

public enum BoxType
{
    Start,
    Empty,
    Winner,
    Star,
    None
}

public enum BoardTokenSize
{
    Big,
    Small
}

public enum GameModes
{
    Single,
    LocalMultiplayer
}

public static class Constants
{

    /// <summary>
    /// -1 means no roll yet. MyDice.DiceRoll overwrites it with 1..6 on every roll.
    /// </summary>
    public static int diceNumber = -1;

    public static GameModes gameMode;

    public static int MAX_PLAYER_NUMBER = 3;

    /// <summary>
    /// Starts at -1 so that the first SwitchTurn, from GameManager.Start's AddTurn, makes it 0.
    /// </summary>
    public static int CURRENT_TURN_INDEX = -1;

    public static int MAX_NUMBER_FOR_HOME = 56;

    public static int MAX_TOKEN = 4;

    public static void ResetDiceValue()
    {
        diceNumber = -1;
    }

    public static void SwitchTurn()
    {
        // With 3 players the index goes -1 → 0 → 1 → 2 → 0.
        CURRENT_TURN_INDEX = (CURRENT_TURN_INDEX + 1) % MAX_PLAYER_NUMBER;
        Debug.LogError("Now Turn For Player " + CURRENT_TURN_INDEX);
    }

    /// <summary>
    /// Turn 0 always takes the first branch and moves the dice down. With 3 or 4 players, turn 1
    /// also moves it down, and turns 2 and 3 move it up.
    /// </summary>
    public static void ChangeDicePosition(int turnIndex)
    {
        if (turnIndex == 0)
        {
            GameManager.Instance.myDice.DiceReposition(-1);
        }
        else if (turnIndex == 1 && MAX_PLAYER_NUMBER == 2)
        {
            GameManager.Instance.myDice.DiceReposition(1);
        }
        else if ((turnIndex == 0 || turnIndex == 1) && (MAX_PLAYER_NUMBER == 3 || MAX_PLAYER_NUMBER == 4))
        {
            Debug.LogError("Call Came Here 1 ");
            GameManager.Instance.myDice.DiceReposition(-1);
        }
        else if ((turnIndex == 2 || turnIndex == 3) && (MAX_PLAYER_NUMBER == 3 || MAX_PLAYER_NUMBER == 4))
        {
            Debug.LogError("Call Came Here 2 ");
            GameManager.Instance.myDice.DiceReposition(1);
        }
    }

    /// <summary>
    /// MAX_PLAYER_NUMBER and gameMode are left as they are, so a replay keeps the same setup.
    /// </summary>
    public static void Reset()
    {
        diceNumber = -1;
        CURRENT_TURN_INDEX = -1;
        MAX_NUMBER_FOR_HOME = 56;
    }
}
