/*
 * Guides the player to spell ع-ل-م with a looping hand animation over guide lines, then hands over
 * to the ع-م-ل tutorial. Active finds the three letter buttons, draws the lines, subscribes to the
 * static word-check event and starts the animation. The handler stops the loop and chooses the
 * follow-up, and OnDisable drops the subscription.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ElmTutorial : Tutorial
{
    public GameObject Pointer;
    public TutorialLine LinePrefab;
    public GameObject Hand;
    public GameObject Parrent;

    private List<GUILetter> mLetters;
    GUILetter e;
    GUILetter l;
    GUILetter m;
    private bool mIsFinished;

    protected override void Active()
    {
        Pointer.transform.position = GUILetterManager.Instance.transform.position;
        mLetters = GUILetterManager.Instance.mLetterButtons;
        // First throws if a letter is missing, so the level must offer ع, ل and م.
        e = mLetters.Where(x => x.Letter == AlphabetLetters.ع).First();
        l = mLetters.Where(x => x.Letter == AlphabetLetters.ل).First();
        m = mLetters.Where(x => x.Letter == AlphabetLetters.م).First();
        Instantiate(LinePrefab, Parrent.transform).Draw(e, l);
        Instantiate(LinePrefab, Parrent.transform).Draw(l, m);
        GamePlayManager.OnCreatedWordChecked += OnCreatedWordChecked;
        StartCoroutine(Animate());
    }

    private void OnCreatedWordChecked(WordCheckResault checkResult, Word word, string dictonryWord)
    {
        if (word != null && word.ToText() == "علم")
        {
            FinishTutorial();
            mIsFinished = true;
            // If ع-م-ل is already among the solved words, that tutorial's state is set to true
            // instead of starting it.
            if (!GamePlayManager.Instance.SolvedWords.Exists(x => x.ToText() == "عمل"))
            {
                TutorialManager.Instance.StartATutorial(Tutorials.AmalTut);
            }
            else
            {
                TutorialManager.Instance.ChangeTutorialState(Tutorials.AmalTut,true);
            }
        }
    }

    IEnumerator Animate()
    {
        // mIsFinished is checked only here, so finishing mid-cycle lets the current sweep end
        // first.
        while (!mIsFinished)
        {
            ShowIntractions(true);
            float firstElapsedTime = 0;
            Vector3 firstDistance= e.transform.position-l.transform.position;
            Hand.transform.position = e.transform.position;
            while (firstElapsedTime < 1.5f)
            {
                // The hand moves linearly: at 0 s it is on e, at 0.75 s halfway, and at 1.5 s on
                // l. The offset is fixed for each leg, while e is re-read every frame.
                Hand.transform.position = e.transform.position - firstElapsedTime/1.5f * firstDistance;
                firstElapsedTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }
            // Snaps to l, since the last frame usually stops short of 1.5 s.
            Hand.transform.position = l.transform.position;
            Vector3 secondDistance = l.transform.position - m.transform.position;
            float secondElapsedTime = 0;
            while (secondElapsedTime < 1.5f)
            {
                Hand.transform.position = l.transform.position - secondElapsedTime/1.5f * secondDistance;
                secondElapsedTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }
            Hand.transform.position = m.transform.position;
            ShowIntractions(false);
            yield return new WaitForSeconds(0.2f);
        }
        
    }

    private void ShowIntractions(bool Show)
    {
        Parrent.GetComponent<CanvasGroup>().alpha = Show ? 1 : 0;
    }   

    private void OnDisable()
    {
        GamePlayManager.OnCreatedWordChecked -= OnCreatedWordChecked;
    }
}
