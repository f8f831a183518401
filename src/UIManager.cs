/*
 * The replay and home buttons reset Constants' per-game values, then load the board or the main
 * menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    public void Replay()
    {
        Constants.Reset();
        SceneManager.LoadScene("Ludo");
    }

    public void OnHomeClick()
    {
        Constants.Reset();
        SceneManager.LoadScene("Main Menu");
    }

    public void OnExitClick()
    {
    }

    public void OnYesClick()
    {
    }
}
