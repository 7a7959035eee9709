/*
 * Singleton that plays game sound effects as one-shots on the AudioSource of its own GameObject.
 * Named methods pick the clip for an event, and Play skips null clips, so an unassigned clip stays
 * silent.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    private static SoundManager mInstance;
    public AudioClip RegularButtons;
    public AudioClip OpenWindow;
    public AudioClip CancelLetter;
    public AudioClip CorrectWord;
    public AudioClip CorrectBonusWord;
    public AudioClip Shuffle;
    public AudioClip FindedWord;
    public AudioClip WrongeWord;
    public AudioClip GetStar;
    public AudioClip CoinDroped;
    public AudioClip CoinClaimed;
    public AudioClip[] LetterSounds;
    public AudioClip HintSound;
    public AudioClip FireworkSound;
    public AudioClip BullseyeSound;
    public AudioClip Intro;
    public AudioClip EndLevel;
    public AudioClip FillRainbow;
    public AudioClip ProgresCountChange;
    public AudioClip ShowNextLevel;
    public AudioClip ShowReward;
    private AudioSource mAudioSource;

    public static SoundManager Instance => mInstance;
    
    private void Awake()
    {
        mInstance = this;
    }
    private void Start()
    {
        // The source is fetched in Start, so any Play call must come after this component's Start.
        mAudioSource = GetComponent<AudioSource>();
    }
    public void PlayShowReward()
    {
        Play(ShowReward);
    }
    public void PlayShowNext()
    {
        Play(ShowNextLevel);
    }
    public void Play(AudioClip audioClip)
    {
        if(audioClip!=null)
        mAudioSource.PlayOneShot(audioClip);
    }

    public void PlayRainbowFill()
    {
        Play(FillRainbow);
    }

    public void PlayProgressNumberChange()
    {
        Play(ProgresCountChange);
    }

    public void RegularButtonPlay()
    {
        Play(RegularButtons);
    }

    public void PlayEndLevel()
    {
        Play(EndLevel);
    }

    public void PlayWindow()
    {
        Play(OpenWindow);
    }

    public void PlayLetterSound(int letterNumber)
    {
        // Letters cycle through seven clips: letter 9 uses index 2. So LetterSounds needs at least
        // seven entries, and letterNumber must not be negative.
        int soundIndex = letterNumber % 7;
        Play(LetterSounds[soundIndex]);
    }

    public void PlayLetterCanceld()
    {
        Play(CancelLetter);
    }

    public void PlayIntro()
    {
        Play(Intro);
    }

    public void CheckWordSoundPlay(WordCheckResault resault)
    {
        // Both Find results share one clip; any result without a case, including unknown values,
        // plays the wrong-word clip.
        switch (resault)
        {
            case WordCheckResault.CorrectPuzzle:
                Play(CorrectWord);
                break;
            case WordCheckResault.CorrectBonus:
                Play(CorrectBonusWord);
                break;
            case WordCheckResault.FindInPuzzle:
            case WordCheckResault.FindInBonus:
                Play(FindedWord);
                break;
            default:
                Play(WrongeWord);
                break;
        }
    }

    public void PlayGetStar()
    {
        Play(GetStar);
    }

    public void PlayShuffle()
    {
        Play(Shuffle);
    }

    public void CoinPlay(bool isDrop)
    {
        // One flag selects between the two coin clips: true for a coin dropping, false for a
        // claimed coin.
        Play(isDrop? CoinDroped:CoinClaimed);
    }
    
    public void PlayPerkSound(PerksType type)
    {
        AudioClip audioclip;
        // Any perk other than BullsEye or Hint, FireWork included, plays the firework clip.
        switch (type)
        {
            case PerksType.BullsEye:
                audioclip = BullseyeSound;
                break;
            case PerksType.Hint:
                audioclip = HintSound;
                break;
            default:
                audioclip = FireworkSound;
                break;
        }
        Play(audioclip);
    }

}
