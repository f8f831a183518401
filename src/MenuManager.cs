/*
 * Main-menu buttons. Each player-count button plays a click and calls GameMode, which shows an ad,
 * records the mode and player count in Constants and opens the name panel. OnPlayClicked loads the
 * board scene directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public GameObject nameScreen;
    public SelectionManager selectionManager;

    public AdsHandler adsHandler;

    private void Start()
    {
    }

    public void OnPlayClicked()
    {
        AudioHandler.Instance.PlaySFX(SFX.BUTTON_CLICK);
        SceneManager.LoadScene("Ludo"); // Contain Ludo Board
    }

    public void GameMode(int playerCount)
    {
        adsHandler.ShowInterstitialAd();

        // Single mode is stored as two players. Seat 0 is the human, and
        // GameManager.CheckNextAction plays seat 1.
        if (playerCount == 1)
        {
            Constants.gameMode = GameModes.Single;
            playerCount = 2;
        }
        else
        {
            Constants.gameMode = GameModes.LocalMultiplayer;
        }
        Constants.MAX_PLAYER_NUMBER = playerCount;
        AudioHandler.Instance.PlaySFX(SFX.BUTTON_CLICK);
        selectionManager.gameObject.SetActive(true);
    }

    public void OnSinglePlayerClick()
    {
        AudioHandler.Instance.PlaySFX(SFX.BUTTON_CLICK);

        GameMode(1);
    }

    public void OnTwoPlayerClick()
    {
        AudioHandler.Instance.PlaySFX(SFX.BUTTON_CLICK);

        GameMode(2);
    }

    public void OnThreePlayerClick()
    {
        AudioHandler.Instance.PlaySFX(SFX.BUTTON_CLICK);
        GameMode(3);
    }

    public void OnFourPlayerClick()
    {
        AudioHandler.Instance.PlaySFX(SFX.BUTTON_CLICK);
        GameMode(4);
    }
}
