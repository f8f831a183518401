/*
 * Checks the movement rules through fixed rolls and tokens placed directly on path boxes. A box on
 * green's path is the board box 26 boxes further along blue's path.
 */
using Xunit;

// The turn rules that the jobs rest on, on a two-player board: blue starts, green's path starts 26 boxes on.
public class RuleTests
{
    readonly Session session = new Session();

    public RuleTests()
    {
        // Each test starts on a fresh two-player board with blue to move.
        session.Board("Two Players");
    }

    [Fact]
    public void OnlyTokensThatCanMoveAreLit()
    {
        // With every token in the yard a 5 moves nothing, so the turn passes to green.
        Assert.Contains("Lit: green frame", session.Roll(5));
        Session.Place("green1", 53);
        // Green1 cannot use a 4 from box 53, so the turn goes back to blue.
        Assert.Contains("Lit: blue frame", session.Roll(4));
        Session.Place("blue1", 10);
        Session.Place("blue2", 20);
        // Only the tokens already on the path are lit, and the yard tokens stay unlit.
        Assert.EndsWith("Buttons: Hide Ads, Show Ads, blue1, blue2\n", session.Roll(3));
    }

    [Fact]
    public void SixGivesAnotherRollEvenOnAStarButAStarPassesTheTurn()
    {
        Session.Place("blue1", 3);
        session.Roll(6);
        // Bringing a token out on a six keeps the turn with blue.
        Assert.Contains("Lit: blue frame\nblue tokens: box 3, box 0,", session.Run("click blue2"));
        session.Roll(5);
        // Box 8 is a star, and landing there on a 5 passes the turn.
        Assert.Contains("Lit: green frame\nblue tokens: box 8, box 0,", session.Run("click blue1"));
        Session.Place("green1", 2);
        session.Roll(6);
        // Green's six gives another roll even though it lands on a star.
        Assert.Contains("Lit: green frame\nblue tokens: box 8, box 0, yard, yard\ngreen tokens: box 8,", session.Run("click green1"));
    }

    [Fact]
    public void LoneOpponentIsCutUnlessOnAStar()
    {
        Session.Place("blue1", 10);
        Session.Place("green1", 40);
        string screen = session.Roll(4);
        Assert.Contains("Sound: TOKEN_CUT", screen);
        // Blue's box 14 is green's box 40, so the lone green1 goes back to the yard and blue rolls
        // again.
        Assert.Contains("Lit: blue frame\nblue tokens: box 14, yard, yard, yard\ngreen tokens: yard, yard, yard, yard", screen);
        Assert.DoesNotContain(Session.Token("green1"), Session.Game.currentPlayerPath(BoardTokenColor.GREEN)[40].boardTokens);
        Session.Place("green2", 47);
        screen = session.Roll(7);
        Assert.DoesNotContain("TOKEN_CUT", screen);
        // Green's box 47 is blue's 21, a star, so green2 survives.
        Assert.Contains("Lit: green frame\nblue tokens: box 21, yard, yard, yard\ngreen tokens: yard, box 47,", screen);
        // A cut on a 6 gives one more roll, not two.
        Session.Place("blue3", 35);
        Session.Place("green3", 3);
        session.Roll(6);
        // Green's box 9 is the same board box as blue's 35, so blue3 is cut and green gets only
        // one extra roll.
        Assert.Contains("Lit: green frame\nblue tokens: box 21, yard, yard, yard\ngreen tokens: yard, box 47, box 9,", session.Run("click green3"));
        session.Roll(1);
        // The next cut-free roll passes the turn.
        Assert.Contains("Lit: blue frame", session.Run("click green3"));
    }

    [Fact]
    public void TokenReachingHomeGivesAnotherRoll()
    {
        Session.Place("blue1", 52);
        string screen = session.Roll(4);
        Assert.Contains("Sound: TOKEN_WIN", screen);
        // A 4 from box 52 brings blue1 home, and blue rolls again.
        Assert.Contains("Lit: blue frame\nblue tokens: home, yard", screen);
    }
}
