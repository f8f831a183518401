/*
 * A single sound player kept across scene loads: the first instance to wake becomes Instance and
 * is kept by DontDestroyOnLoad, later copies destroy their own object, and PlaySFX plays the clip
 * at the effect's index.
 */
using UnityEngine;

public enum SFX
{
    BUTTON_CLICK,
    DICE_SHUFFLE,
    TOKEN_OUT_OF_HOME,
    TOKEN_CUT,
    TOKEN_WIN
}

public class AudioHandler : MonoBehaviour
{
    public AudioSource audioSource;

    //One clip for each sound effect, in the order of SFX
    public AudioClip[] clips;

    private static AudioHandler _instance = null;

    public static AudioHandler Instance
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
            Destroy(this.gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    public void PlaySFX(SFX sfx)
    {
        audioSource.PlayOneShot(clips[(int)sfx]);
    }
}
