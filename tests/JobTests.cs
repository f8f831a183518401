/*
 * Drives the game through a Session with text commands such as click, type and wait, and checks
 * the screen text each command returns, along with saved PlayerPrefs and live objects. Each test
 * gets a new Session, which resets Constants, sets three players in Single mode and waits once so
 * that the first screen is already shown. Session's Board, Roll and Finish set up boards, fixed
 * dice faces and nearly finished colours without random rolls.
 */
using System.Linq;

using UnityEngine;
using Xunit;

using Object = UnityEngine.Object;

// One test a job of shared/jobs.md, driven as the start program drives the game.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from its own freshly started
    /// game.
    /// </summary>
    readonly Session session = new Session();

    [Fact]
    public void ModeChoiceOpensTheNameWindowWithTheSavedNames()
    {
        // The saved name has to be in place before the click, because the name window reads it
        // when it opens.
        PlayerPrefs.SetString("PlayerName1", "Ann");
        string screen = session.Run("click Three Players");
        Assert.Contains("Ad: interstitial shown", screen);
        Assert.Contains("Sound: BUTTON_CLICK", screen);
        // The Name2 check stops at the opening bracket, so any stored second name passes.
        Assert.Contains("Name1: [Ann]\nName2: [", screen);
        Assert.Contains("Name3: [Player 3]", screen);
        Assert.DoesNotContain("Name4", screen);
    }

    [Fact]
    public void NameWindowClosesOrStartsTheBoardWithTheNames()
    {
        session.Run("click Two Players");
        // Closing the window takes its name lines off the screen.
        Assert.DoesNotContain("Name1", session.Run("click Close"));
        session.Run("click Two Players");
        session.Run("type Name2 Bob");
        // Start saves the typed names to PlayerPrefs, and in two-player mode the second name sits
        // on the green seat.
        string board = session.Run("click Start");
        Assert.Equal("Bob", PlayerPrefs.GetString("PlayerName2"));
        Assert.Contains("green seat: Bob", board);
    }

    [Fact]
    public void PlayOpensTheBoardAsTheSettingsStand()
    {
        // The board follows the Session settings: three players gives blue, yellow and green, all
        // still in the yard.
        string board = session.Run("click Play");
        Assert.Contains("Sound: BUTTON_CLICK", board);
        Assert.Contains("blue tokens: yard, yard, yard, yard\nyellow tokens: yard, yard, yard, yard\ngreen tokens:", board);
        Assert.DoesNotContain("red tokens", board);
    }

    [Fact]
    public void BoardSeatsEveryPlayerAndLightsTheFirst()
    {
        // Only the first two names are typed, so seats three and four keep their default names.
        string board = session.Board("Four Players", "Ann", "Bob");
        Assert.Contains("blue seat: Ann\nyellow seat: Bob\ngreen seat: Player 3\nred seat: Player 4", board);
        Assert.Contains("Dice: -, at the bottom, border blue\nLit: blue frame\n", board);
        Assert.Contains("red tokens: yard, yard, yard, yard", board);
    }

    [Fact]
    public void DiceShowsItsFaceThenLightsTheTokensOrPassesTheTurn()
    {
        session.Board("Two Players");
        // This is a real random roll, so the expected screen depends on the face left in
        // Constants.diceNumber: a six lights all four yard tokens as buttons, and any other face
        // passes the turn to green.
        string screen = session.Run("click Dice");
        Assert.Contains("Sound: DICE_SHUFFLE", screen);
        Assert.Contains($"Dice: {Constants.diceNumber}, ", screen);
        Assert.Contains(Constants.diceNumber == 6 ? "Buttons: Hide Ads, Show Ads, blue1, blue2, blue3, blue4\n" : "at the top, border green\nLit: green frame", screen);
    }

    [Fact]
    public void TokenLeavesTheYardOnASixThenWalksTheDiceCount()
    {
        session.Board("Two Players");
        // Roll sets the face and calls onDiceRollOver directly, which skips the random shuffle.
        session.Roll(6);
        string screen = session.Run("click blue2");
        Assert.Contains("Sound: TOKEN_OUT_OF_HOME", screen);
        Assert.Contains("blue tokens: yard, box 0, yard, yard", screen);
        // With only blue2 out of the yard, the five moves it without a click.
        Assert.Contains("blue tokens: yard, box 5, yard, yard", session.Roll(5));
        // The box at index 5 of blue's path must hold only blue2, so the board's lists agree with
        // the token's position.
        Assert.Same(Session.Token("blue2"), Session.Game.currentPlayerPath(BoardTokenColor.BLUE)[5].boardTokens.Single());
    }

    [Fact]
    public void ComputerRollsAndMovesForItsSeat()
    {
        session.Board("Single Player");
        // Blue has no token out on a 1, so the turn passes to the computer seat, which rolls on
        // its own within the same wait and hands the turn back to blue.
        string screen = session.Roll(1);
        Assert.Contains("Sound: DICE_SHUFFLE", screen);
        Assert.Contains("border blue\nLit: blue frame", screen);
        Assert.EndsWith(", Dice\n", screen);
    }

    [Fact]
    public void FourthTokenHomeWinsTheGame()
    {
        session.Board("Two Players", "Ann", "Bob");
        // Finish puts three blue tokens home and the last one a step short, then rolls 1, which
        // ends a two-player game.
        string screen = session.Finish("blue");
        Assert.Contains("Sound: TOKEN_WIN\nAd: interstitial shown", screen);
        Assert.Contains("Winner1: [Ann]\nWinner2: [Bob]\n", screen);
        Assert.EndsWith("Buttons: Hide Ads, Show Ads, Replay, Home\n", screen);
    }

    [Fact]
    public void WinnerScreenReplaysOrGoesHome()
    {
        session.Board("Two Players", "Ann", "Bob");
        session.Finish("blue");
        // Replay starts a new board with the same names, all tokens in the yard and no winner
        // window.
        string board = session.Run("click Replay");
        Assert.Contains("blue seat: Ann\ngreen seat: Bob\nDice: -, at the bottom, border blue\nLit: blue frame\nblue tokens: yard, yard, yard, yard", board);
        Assert.DoesNotContain("Winner1", board);
        session.Finish("blue");
        // Home returns to the menu.
        Assert.Contains("Buttons: Play, Single Player", session.Run("click Home"));
    }

    [Fact]
    public void OneSoundPlayerIsKeptAcrossScenes()
    {
        // The handler is taken in the menu scene before the scene change.
        AudioHandler menuAudio = AudioHandler.Instance;
        Assert.Contains("Sound: BUTTON_CLICK", session.Run("click Play"));
        Assert.Same(menuAudio, Object.FindObjectsOfType<AudioHandler>().Single());
    }

    [Fact]
    public void BannersShowOnLoadAndTheBoardHidesOrShowsThem()
    {
        // Splitting on the text gives one more piece than there are matches, so this asks for
        // exactly two top-banner shows on load.
        Assert.Equal(2, session.firstScreen.Split("Ad: Top banner shown").Length - 1);
        session.Run("click Three Players");
        session.Run("click Close");
        Assert.Contains("Ad: interstitial shown", session.Run("click Two Players"));
        // Each scene's handlers destroy their banners as the next scene comes.
        Assert.Contains("Ad: Top banner destroyed\nAd: Bottom banner destroyed\nAd: Top banner destroyed\nAd: Bottom banner destroyed\nAd: Top banner shown\nAd: Bottom banner shown", session.Run("click Start"));
        // Hiding the ads hides both banners first and then shows an interstitial.
        Assert.StartsWith("Ad: Top banner hidden\nAd: Bottom banner hidden\nAd: interstitial shown", session.Run("click Hide Ads"));
        Assert.StartsWith("Ad: Top banner shown\nAd: Bottom banner shown", session.Run("click Show Ads"));
    }

    [Fact]
    public void SplashFadesAndTheScreensStep()
    {
        // The constructor's wait lets the splash run its fade, so game time has already moved on
        // by five to six seconds.
        Assert.InRange(Time.time - session.startTime, 5, 6);
        Assert.DoesNotContain("Splash", session.firstScreen);
        Assert.Contains("Screen1", session.Run("click Previous"));
        Assert.Contains("Screen2", session.Run("click Next"));
        // The third screen comes after an interstitial, and a further Next wraps round to the
        // first screen.
        Assert.StartsWith("Ad: interstitial shown\nScreen3", session.Run("click Next"));
        Assert.StartsWith("Screen1", session.Run("click Next"));
    }

    [Fact]
    public void VideosPlayStepPauseAndQuit()
    {
        Assert.Contains("Ad: interstitial shown\nScreen1: Screen 1\nVideo: Clip 1, playing", session.firstScreen);
        Assert.Contains("Video: Clip 2, playing", session.Run("click Next Video"));
        session.Run("click Next Video");
        // The third Next Video returns to Clip 1, and Previous Video on Clip 1 stays there.
        Assert.Contains("Video: Clip 1, playing", session.Run("click Next Video"));
        Assert.Contains("Video: Clip 1, playing", session.Run("click Previous Video"));
        Assert.Contains("Video: Clip 1, paused", session.Run("click Pause"));
        // Quit shows an interstitial and sets the player's quit flag.
        Assert.StartsWith("Ad: interstitial shown\n", session.Run("click Quit"));
        Assert.True(session.player.quit);
    }

    [Fact]
    public void RotatorTurnsEveryFrame()
    {
        Vector3 before = Object.FindObjectOfType<Rotator>().transform.eulerAngles;
        session.Run("wait 1");
        // One second of frames turns the object by 45 to 47 degrees about z.
        Assert.InRange(Object.FindObjectOfType<Rotator>().transform.eulerAngles.z - before.z, 45, 47);
    }
}
