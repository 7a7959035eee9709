/*
 * Guides the player to spell ع-م-ل from the letter buttons and finishes once that word is checked.
 * Active finds the three buttons, draws guide lines between them, subscribes to the static
 * word-check event and starts a looping hand animation. The event handler sets the flag that ends
 * the loop, and OnDisable drops the subscription.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class AmalTutorial : Tutorial
{
    public GameObject Pointer;
    public TutorialLine LinePrefab;
    public GameObject Hand;
    public GameObject Parrent;

    private List<GUILetter> mLetters;
    GUILetter e;
    GUILetter l;
    GUILetter m;
    /// <summary>
    /// Animate reads this only at the top of each cycle, so a cycle that is already running still
    /// completes.
    /// </summary>
    private bool mIsFinished;

    protected override void Active()
    {
        Pointer.transform.position = GUILetterManager.Instance.transform.position;
        mLetters = GUILetterManager.Instance.mLetterButtons;
        // First throws if no button has the letter, so all three letters must be on the board.
        e = mLetters.Where(x => x.Letter == AlphabetLetters.ع).First();
        l = mLetters.Where(x => x.Letter == AlphabetLetters.ل).First();
        m = mLetters.Where(x => x.Letter == AlphabetLetters.م).First();
        Instantiate(LinePrefab, Parrent.transform).Draw(e, m);
        Instantiate(LinePrefab, Parrent.transform).Draw(m, l);
        GamePlayManager.OnCreatedWordChecked += OnCreatedWordChecked;
        StartCoroutine(Animate());
    }

    private void OnCreatedWordChecked(WordCheckResault checkResult, Word word, string dictonryWord)
    {
        if(word!=null && word.ToText()=="عمل")
        {
            FinishTutorial();
            mIsFinished = true;
        }
    }

    IEnumerator Animate()
    {
        while (!mIsFinished)
        {
            ShowIntractions(true);
            float firstElapsedTime = 0;
            Vector3 firstDistance = e.transform.position - m.transform.position;
            Hand.transform.position = e.transform.position;
            while (firstElapsedTime < 1.5f)
            {
                // The hand moves linearly: at 0 s it is on e, at 0.75 s halfway, and at 1.5 s on
                // m. The offset is fixed for each leg, while e's position is re-read every frame.
                Hand.transform.position = e.transform.position - firstElapsedTime / 1.5f * firstDistance;
                firstElapsedTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }
            // Snaps to the end point, since the last frame usually stops short of 1.5 s.
            Hand.transform.position = m.transform.position;
            Vector3 secondDistance = m.transform.position - l.transform.position;
            float secondElapsedTime = 0;
            while (secondElapsedTime < 1.5f)
            {
                Hand.transform.position = m.transform.position - secondElapsedTime / 1.5f * secondDistance;
                secondElapsedTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }
            Hand.transform.position = l.transform.position;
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
