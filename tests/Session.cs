using System.Linq;

using UnityEngine;
using Xunit;

using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game started as the start program starts it, with the settings of a new run.
public class Session
{
    public readonly float startTime = Time.time;
    public readonly ConsolePlayer player;
    public readonly string firstScreen;

    public Session()
    {
        Constants.Reset();
        Constants.MAX_PLAYER_NUMBER = 3;
        Constants.gameMode = GameModes.Single;
        player = new ConsolePlayer();
        firstScreen = player.Run("wait 0");
    }

    public string Run(string command) => player.Run(command);

    public static GameManager Game => Object.FindObjectOfType<GameManager>();

    public static BoardTokens Token(string name) => Object.FindObjectsOfType<BoardTokens>().First(t => t.name == name);

    // Chooses a mode in the menu, types the names and starts the board.
    public string Board(string mode, params string[] names)
    {
        Run("click " + mode);
        for (int i = 0; i < names.Length; i++)
        {
            Run($"type Name{i + 1} {names[i]}");
        }
        return Run("click Start");
    }

    // A roll of the given face, handed on as MyDice hands it on.
    public string Roll(int face)
    {
        Game.myDice.DiceInteractibility(false);
        Constants.diceNumber = face;
        Game.myDice.onDiceRollOver(face);
        return Run("wait 0");
    }

    // Puts a token from its yard on a box of its path.
    public static void Place(string name, int position)
    {
        BoardTokens token = Token(name);
        token.tokenPositionValue = position;
        Game.currentPlayerPath(token.boardTokenColor)[position].boardTokens.Add(token);
    }

    // Brings a colour's last token home with a roll of 1, the other three being home already.
    public string Finish(string color)
    {
        for (int i = 1; i < Constants.MAX_TOKEN; i++)
        {
            Place(color + i, Constants.MAX_NUMBER_FOR_HOME);
        }
        Place(color + Constants.MAX_TOKEN, Constants.MAX_NUMBER_FOR_HOME - 1);
        return Roll(1);
    }
}
