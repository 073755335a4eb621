/*
 * Holds the game's sound clips and one AudioSource. The first instance to wake is exposed through
 * the static mInstance so other code can call PlayOneShot on it, and OnDestroy clears that
 * reference only when the registered instance goes away.
 */
using UnityEngine;
public class AudioManager : MonoBehaviour
{
    //用于防止出现两个Audio
    public static AudioManager mInstance;
    public AudioSource audioSource;
    public AudioClip eat;
    public AudioClip walk;
    public AudioClip getProp;
    public AudioClip attackBase;
    public AudioClip addCoin;
    public AudioClip subCoin;
    public AudioClip beAttack;

    private void Awake()
    {
        // A later instance leaves mInstance pointing at the first one, so its clips are not
        // reached through the static field.
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    /// <summary>
    /// Only the registered instance clears mInstance when it is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }


    public void PlayOneShot(AudioClip  clipArg)
    {
        // A missing source or a null clip makes the call do nothing.
        if (audioSource != null && clipArg != null)
            audioSource.PlayOneShot(clipArg);
    }
}
