/*
 * Shows one screen of a cycle at a time and fades the splash canvas group out on start. An ad is
 * shown on some forward steps.
 */
using UnityEngine;

public class UIHandler : MonoBehaviour
{
    public GameObject[] allScreen;
    public CanvasGroup canvasGroup;

    private int count = -1;
    private float value = 1;

    public void Start()
    {
        NextScreen();
        // After 0.5 seconds, alpha drops by 0.01 every 0.05 seconds, so the fade from 1 to 0 takes
        // about 100 steps, roughly 5 seconds.
        InvokeRepeating("DisableSplash", 0.5f, 0.05f);
    }

    private void DisableSplash()
    {
        value -= 0.01f;
        if (value <= 0)
        {
            CancelInvoke("DisableSplash");
        }

        canvasGroup.alpha = value;
    }

    public void NextScreen()
    {
        count++;
        count = count % allScreen.Length;

        // The ad shows on even indexes from 2 upward, for example counts 2 and 4.
        if (count > 1 && count % 2 == 0)
        {
            FindObjectOfType<AdsHandler>().ShowInterstitialAd();
        }
        for (int i = 0; i < allScreen.Length; i++)
        {
            allScreen[i].SetActive(false);
        }
        allScreen[count].SetActive(true);
    }

    public void PreviousScreen()
    {
        count--;
        // In C# the remainder of -1 is -1, so a step back from screen 0 is reset to 0 and returns
        // without changing screens.
        count = count % allScreen.Length;

        if (count < 0)
        {
            count = 0;
            return;
        }

        for (int i = 0; i < allScreen.Length; i++)
        {
            allScreen[i].SetActive(false);
        }
        allScreen[count].SetActive(true);
    }
}
