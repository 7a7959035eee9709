/*
 * Holds the music and sound toggles, applies them to two audio mixers and stores them in
 * PlayerPrefs, then starts the music once the saved values are applied.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Audio;

public class Setting : MonoBehaviour
{
    private static Setting mInstance;
    public AudioMixer SFXMixer;
    public AudioMixer MusicMixer;
    private bool mMusic = true;
    private bool mSound = true;

    public static Setting Instance => mInstance;

    private void Awake()
    {
        mInstance = this;
    }

    public bool Music => mMusic;

    public bool Sound => mSound;
    

    public void ChangeMusic(bool On)
    {
        mMusic = On;
        // Sets the exposed mixer parameter in dB: -2 when on, -80 to mute.
        MusicMixer.SetFloat("Volume", On? -2 : -80);
        PlayerPrefs.SetInt("Music", On ? 1 : 0);
        PlayerPrefs.Save();
    }
    public void ChangeSound(bool On)
    {
        mSound = On;
        SFXMixer.SetFloat("Volume", On? 0: -80);
        PlayerPrefs.SetInt("Sound", On ? 1 : 0);
        PlayerPrefs.Save();
    }

    private void Start()
    {
        // On first run both flags default to true and are written out; later runs read 1 or 0
        // back.
        if (PlayerPrefs.GetInt("SettingSet")==0)
        {
            ChangeSound(mSound);
            ChangeMusic(mMusic);
            PlayerPrefs.SetInt("SettingSet", 1);
        }
        else
        {
            ChangeSound(PlayerPrefs.GetInt("Sound") != 0);
            ChangeMusic(PlayerPrefs.GetInt("Music") != 0);
        }
        MusicManager.Instance.StartMusic();
    }
}
