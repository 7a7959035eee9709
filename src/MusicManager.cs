/*
 * Plays background music through this object's AudioSource; the parameterless StartMusic fetches
 * that source and starts MenuMusic, so it must run before the clip overload is used.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    private static MusicManager mInstance;

    public static MusicManager Instance { get { return mInstance; } }

    public AudioClip MenuMusic;

    private bool mIsStarted;

    AudioSource mAudioSource;

    void Awake()
    {
        mInstance = this;
    }

    public void StartMusic()
    {
        mAudioSource = GetComponent<AudioSource>();

        mIsStarted = false;
        StartMusic(MenuMusic);
    }

    public void StartMusic(AudioClip clip)
    {
        if (mIsStarted)
        {
            mAudioSource.Stop();
        }
        mAudioSource.clip = clip;
        mAudioSource.Play();
    }

}
