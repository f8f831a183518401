/*
 * Covers three cases: a finished player in a game that goes on, the order of winners, and resuming
 * a paused video.
 */
using Xunit;

// The three slips of issue 4, each failing before its mend.
public class SlipTests
{
    readonly Session session = new Session();

    [Fact]
    public void FinishedPlayerHandsTheTurnOnWhenTheGameGoesOn()
    {
        session.Board("Three Players");
        string screen = session.Finish("blue");
        Assert.DoesNotContain("Winner1", screen);
        // With a third player left the game goes on, and the turn passes to yellow.
        Assert.Contains("border yellow\nLit: yellow frame", screen);
        Assert.EndsWith(", Dice\n", screen);
    }

    [Fact]
    public void WinnerScreenListsTheWinnersFirst()
    {
        session.Board("Two Players", "Ann", "Bob");
        // Blue has nothing to move on a 1, so green finishes first and is listed first.
        session.Roll(1);
        Assert.Contains("Winner1: [Bob]\nWinner2: [Ann]\n", session.Finish("green"));
    }

    [Fact]
    public void ResumePlaysAPausedVideo()
    {
        session.Run("click Pause");
        Assert.Contains("Video: Clip 1, playing", session.Run("click Resume"));
    }
}
