/*
 * Plays a list of video clips in a cycle and shows an interstitial ad on each next, previous and
 * quit. The first clip starts 2 seconds after Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class VideoManager : MonoBehaviour
{
    public AdMobHandler adsHandler;
    public VideoClip[] videoClips;
    public VideoPlayer videoPlayer;

    private int counter = -1;

    private void Start()
    {
        Invoke("PlayNext", 2);
    }

    public void PlayNext()
    {
        adsHandler.ShowInterstitialAd();
        counter++;
        // Wraps around, so the step after the last clip goes back to index 0.
        counter = counter % videoClips.Length;
        Debug.Log("Counter + : " + counter);
        videoPlayer.clip = videoClips[counter % videoClips.Length];
        videoPlayer.Play();
    }

    public void PlayPrevious()
    {
        adsHandler.ShowInterstitialAd();
        // At the first clip, or before any has played, this returns after the ad request and the
        // clip is unchanged.
        if (counter <= 0)
        {
            return;
        }
        counter--;
        counter = counter % videoClips.Length;
        Debug.Log("Counter - : " + counter);
        videoPlayer.clip = videoClips[counter % videoClips.Length];
        videoPlayer.Play();
    }

    public void Pause()
    {
        if (videoPlayer.isPlaying)
        {
            videoPlayer.Pause();
        }
    }

    public void Resume()
    {
        if (!videoPlayer.isPlaying)
        {
            videoPlayer.Play();
        }
    }

    public void Quit()
    {
        adsHandler.ShowInterstitialAd();
        // The quit runs 3 seconds after the ad request.
        Invoke("QuitApp", 3);
    }

    private void QuitApp()
    {
        Application.Quit();
    }
}
