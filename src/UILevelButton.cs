/*
 * Shows one level in the stage's level grid. Show fills in the number, colors and the lock, passed
 * and selected states, and places the level's letters around a circle. Onclick starts the level
 * unless it is locked or already passed, in which case it shows an alert instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILevelButton : MonoBehaviour
{
    public Text Number;
    public GameObject MiniCircle;
    public GameObject SelectLayout;
    public GameObject GeneralLock;
    public GameObject LockLayout;
    public GameObject PassedLayout;
    public Transform LetterPos;
    public Transform LetterPoser;

    private CrossLevel mLevel;
    private UILevelLetter[] mLetters;

    public void Show(CrossLevel level)
    {
        
        // Child letter slots are collected once, including inactive ones, and reused across Show
        // calls.
        if(mLetters==null)
            mLetters = GetComponentsInChildren<UILevelLetter>(true);

        Quaternion rot = LetterPoser.rotation;
        mLevel = level;
        Number.text = mLevel.LevelNumber.ToString();
        
        gameObject.SetActive(true);

        Image MiniCircle_Image = MiniCircle.GetComponent<Image>();
        Image SelectLayout_Image = SelectLayout.GetComponent<Image>();

        // The chained assignment gives the lock and passed layouts the stage theme color, then
        // reuses that color for the select and mini-circle images.
        Color color = LockLayout.GetComponent<Image>().color = PassedLayout.GetComponent<Image>().color = level.Stage.StageThem.ThemeColor;
        SelectLayout_Image.color = color;
        MiniCircle_Image.color = color;

        SelectLayout.SetActive(LevelManager.Instance.CurrentLevel == mLevel);
        GeneralLock.SetActive(mLevel.IsLock || mLevel.IsPassed);
        PassedLayout.SetActive(mLevel.IsPassed);
        LockLayout.SetActive(mLevel.IsLock);

        // Letters are spread evenly: with 4 letters, each step turns LetterPoser by 90 degrees.
        float turnPivot = 360f/level.Letters.Count;

        for (int i = 0; i < mLetters.Length; i++)
        {
            if (level.Letters.Count > i)
            {
                // Each letter takes LetterPos's position at the current turn of LetterPoser; slots
                // beyond the letter count are hidden.
                mLetters[i].Show(level.Letters[i], level.Stage.StageThem.SelectetTextColor, LetterPos.position);
                LetterPoser.Rotate(new Vector3(0,0,turnPivot));

            }
            else
                mLetters[i].DontShow();
        }

            
       // Restoring the saved rotation lets the next Show start from the same angle.
       LetterPoser.rotation = rot;

            
    }

    public void DontShow()
    {
        gameObject.SetActive(false);
    }

    public void Onclick() {
        SoundManager.Instance.RegularButtonPlay();
        if (mLevel.IsLock) {
            UIAlertManager.Show("این مرحله هنوز باز نشده است");
            return;
        }
        if (mLevel.IsPassed)
        {
            UIAlertManager.Show("شما این مرحله را به پایان رسانده اید");
            return;
        }
        // Loads the level, then passes LevelManager's current level to GameManager before starting
        // play.
        LevelManager.Instance.LoadLevel(mLevel.LevelNumber);
        GameManager.Instance.SetSelectedLevel(LevelManager.Instance.CurrentLevel);
        GamePlayManager.Instance.StartTheGame();
    }
}
