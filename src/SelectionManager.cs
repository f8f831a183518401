/*
 * Name-entry panel shown after a player count is picked. Each time it is enabled, it hides every
 * field in allPlayers, shows the group for Constants.MAX_PLAYER_NUMBER and fills it from
 * PlayerPrefs, with "Player n" as the default. StartGame writes the fields back to the keys
 * PlayerName1..PlayerName4, which GameManager reads on the board, and then loads the Ludo scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectionManager : MonoBehaviour
{
    public Text headerText;

    /// <summary>
    /// OnEnable hides allPlayers before showing one group, so a field that is not in allPlayers
    /// keeps whatever active state it had.
    /// </summary>
    public InputField[] singlePlayer,twoPlayers, threePlayers, fourPlayers,allPlayers;

    private void OnEnable()
    {
        foreach (var go in allPlayers)
        {
            go.gameObject.SetActive(false);
        }
        // Single mode arrives here as 2, because MenuManager.GameMode rewrites 1 to 2, so the
        // two-player fields are shown.
        switch (Constants.MAX_PLAYER_NUMBER)
        {
            case 1:
                foreach (var go in singlePlayer)
                {
                    go.gameObject.SetActive(true);
                }
                singlePlayer[0].text = PlayerPrefs.GetString("PlayerName1", "Player 1");
                break;
            case 2:
                foreach (var go in twoPlayers)
                {
                    go.gameObject.SetActive(true);
                }
                twoPlayers[0].text = PlayerPrefs.GetString("PlayerName1", "Player 1");
                twoPlayers[1].text = PlayerPrefs.GetString("PlayerName2", "Player 2");
                break;
            case 3:
                foreach (var go in threePlayers)
                {
                    go.gameObject.SetActive(true);
                }
                threePlayers[0].text = PlayerPrefs.GetString("PlayerName1", "Player 1");
                threePlayers[1].text = PlayerPrefs.GetString("PlayerName2", "Player 2");
                threePlayers[2].text = PlayerPrefs.GetString("PlayerName3", "Player 3");
                break;
            case 4:
                foreach (var go in fourPlayers)
                {
                    go.gameObject.SetActive(true);
                }
                fourPlayers[0].text = PlayerPrefs.GetString("PlayerName1", "Player 1");
                fourPlayers[1].text = PlayerPrefs.GetString("PlayerName2", "Player 2");
                fourPlayers[2].text = PlayerPrefs.GetString("PlayerName3", "Player 3");
                fourPlayers[3].text = PlayerPrefs.GetString("PlayerName4", "Player 4");
                break;
            default:
                break;
        }
    }

    public void StartGame()
    {
        // For counts other than 2, 3 or 4 nothing is saved, and the names already in PlayerPrefs
        // stay as they were.
        switch (Constants.MAX_PLAYER_NUMBER)
        {
            case 2:
                PlayerPrefs.SetString("PlayerName1", twoPlayers[0].text);
                PlayerPrefs.SetString("PlayerName2", twoPlayers[1].text);
                break;
            case 3:
                PlayerPrefs.SetString("PlayerName1", threePlayers[0].text);
                PlayerPrefs.SetString("PlayerName2", threePlayers[1].text);
                PlayerPrefs.SetString("PlayerName3", threePlayers[2].text);
                break;
            case 4:
                PlayerPrefs.SetString("PlayerName1", fourPlayers[0].text);
                PlayerPrefs.SetString("PlayerName2", fourPlayers[1].text);
                PlayerPrefs.SetString("PlayerName3", fourPlayers[2].text);
                PlayerPrefs.SetString("PlayerName4", fourPlayers[3].text);
                break;
            default:
                break;
        }

        SceneManager.LoadScene("Ludo");
    }

    /// <summary>
    /// Hides the panel without saving any names.
    /// </summary>
    public void CloseWindow()
    {
        gameObject.SetActive(false);
    }
}
