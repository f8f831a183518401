/*
 * Results panel and singleton that keeps the finishers' names in order. When enabled, it shows an
 * ad, appends the players who have not finished from GameManager.listOfPlayers, and fills one
 * input field per name, hiding the unused fields.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class WinnerManagement : MonoBehaviour
{
    public InputField[] winnerList;
    private static WinnerManagement _instance = null;

    public List<string> playerNames = new List<string>();

    public static WinnerManagement Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        if (_instance != null && _instance != this)
        {
            // A duplicate, for example from a reloaded scene, destroys itself, and the first
            // instance stays.
            Destroy(this.gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    private void OnEnable()
    {
        var adhandler = FindObjectOfType<AdMobHandler>();
        if (adhandler)
        {
            adhandler.ShowInterstitialAd();
        }

        //The winners stand first, in finishing order, then the rest
        foreach (string player in GameManager.Instance.listOfPlayers)
        {
            // Players with the same name appear only once, because Contains compares the strings.
            if (!playerNames.Contains(player))
            {
                playerNames.Add(player);
            }
        }

        // winnerList needs at least as many fields as playerNames has names.
        for (int i = 0; i < playerNames.Count; i++)
        {
            winnerList[i].text = playerNames[i];
            winnerList[i].gameObject.SetActive(true);
        }

        for (int i = playerNames.Count; i < winnerList.Length; i++)
        {
            winnerList[i].gameObject.SetActive(false);
        }
    }
}
