/*
 * Shows the word the player is building and animates the result of checking it. SetBasicsAndColor
 * must run first, because its lazy Init caches the Animator and RectTransform and subscribes
 * SetWord and OnCreatedWordChecked to GamePlayManager's static events; OnDestroy removes those
 * handlers. Each check result starts the Checking coroutine. It shows the dictionary form of the
 * word, plays a sound and fires an animator trigger. For a puzzle or bonus hit it drops letters or
 * the whole word through UIItemDropedManager, then clears the created word.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UICurrentWord : MonoBehaviour
{
    public Text Word;
  
    private RectTransform mRectTransform;
    private float mDefaultWidth;
    private List<AlphabetLetters> mCurrentWord = new List<AlphabetLetters>();
    private bool mIsInit;
    private Animator mAnimator;
    private string mWord;

    private void Init()
    {
        mAnimator = GetComponent<Animator>();
        mRectTransform = GetComponent<RectTransform>();
        // The width set in the editor is kept as the base for SetWord's resizing formula.
        mDefaultWidth = mRectTransform.sizeDelta.x;
        GamePlayManager.OnCreatedWordChanged += SetWord;
        GamePlayManager.OnCreatedWordChecked += OnCreatedWordChecked;
        mIsInit = true;
    }

    private void OnDestroy()
    {
        GamePlayManager.OnCreatedWordChanged -= SetWord;
        GamePlayManager.OnCreatedWordChecked -= OnCreatedWordChecked;
    }
    
    private void OnCreatedWordChecked(WordCheckResault checkResult,Word word, string dictonryWord)
    {
        StartCoroutine(Checking(checkResult, word, dictonryWord));
    }
    
    private IEnumerator Checking(WordCheckResault checkResult, Word word, string dictonryWord)
    {
        SetWord(dictonryWord);

        // mWord was just set by SetWord above, so a word of one letter or none plays the cancel
        // sound instead of the check sound.
        if (mWord.Length > 1) {
            SoundManager.Instance.CheckWordSoundPlay(checkResult);
        }
        else {
            SoundManager.Instance.PlayLetterCanceld();
        }
            switch (checkResult)
        {
            case WordCheckResault.False:
                mAnimator.SetTrigger("False");
                break;
            case WordCheckResault.CorrectPuzzle:
                mAnimator.SetTrigger("Correct");
                // The short unscaled wait lets the Correct animation start before the letters fly
                // off; WaitForSecondsRealtime keeps counting even when timeScale is zero.
                yield return new WaitForSecondsRealtime(0.15f);
                StartCoroutine(Solve(word));
                break;
            case WordCheckResault.FindInPuzzle:
                mAnimator.SetTrigger("Correct");
                break;
            case WordCheckResault.CorrectBonus:
                mAnimator.SetTrigger("Correct");
                yield return new WaitForSecondsRealtime(0.15f);
                UIItemDropedManager.Instance.DropWord(transform.position, mWord);
                break;
            case WordCheckResault.FindInBonus:
                mAnimator.SetTrigger("Correct");
                break;
        }

        // After a final 0.25 s unscaled pause the created word is reset to empty through
        // GamePlayManager.
        yield return new WaitForSecondsRealtime(0.25f);
        GamePlayManager.Instance.SetCreateWord(string.Empty);
      
    }

    public void SetWord(string word)
    {
        foreach (char letter in word)
        {
            mCurrentWord.Add(letter.ChangeLetterToEnum());
        }
        mWord = word;
            Word.text = word;
            // For a non-empty word this reduces to length times half the default width plus half
            // the default width. With a default of 200 and 4 letters that is 4*100 + 100 = 500.
            // For the empty word the guard divides by 1 and the width becomes 0.
            mRectTransform.sizeDelta = new Vector2(word.Length * (mDefaultWidth / 2 + mDefaultWidth / 2 / (word.Length == 0 ? 1 : word.Length)), mRectTransform.sizeDelta.y);
      
    }
    
    public void SetBasicsAndColor(Theme theme)
    {
        if (!mIsInit)
        {
            Init();
        }
        GetComponentInChildren<Image>().color = theme.ThemeColor;
        Word.color = theme.SelectetTextColor;
        SetWord(string.Empty);
    }
    
    
    /// <summary>
    /// Drops one flying letter per cell of the word, spaced around this box, with 0.1 s of unscaled
    /// time between drops.
    /// </summary>
    private IEnumerator Solve(Word word)
    {
        for (int i = 0; i < word.length(); i++)
        {
            // The offset is the lossy scale vector times 30 times (length/2 - i), so the letters
            // step from one side of the box's position to the other as i grows.
            Vector3 destination = transform.position + 30f * transform.lossyScale * (word.length() / 2 - i);
            UIItemDropedManager.Instance.DropLetter(destination, word.CellLetters[i]);
            yield return new WaitForSecondsRealtime(0.1f);

        }
        
    }
}
