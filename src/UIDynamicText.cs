/*
 * Sets a Text's string and can pulse its scale. Bolding grows the text by Scale over half of
 * BoldingTime and holds it for a fifth. It then shrinks the text back over the remaining time and
 * resets the scale to one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIDynamicText : MonoBehaviour
{
    private Text mText;
   
    public float BoldingTime = 0.5f;
    public float Scale = 0.2f;
    public void Change(string text, bool withBolding = true)
    {
        if (mText == null) {
            mText = GetComponent<Text>();
        }
        mText.text = text;
        if (withBolding) {
            StartCoroutine(Bolding());
        }
       
    }

    private IEnumerator Bolding()
    {
        float freezTime = BoldingTime / 5;
        float firstTime = BoldingTime / 2;
        // With BoldingTime 0.5 the phases are 0.25 s of growth, a 0.1 s hold and 0.15 s of
        // shrinking. With Scale 0.2 the peak scale is 1.2.
        float SecondTime = BoldingTime - firstTime - freezTime;
        for (float firstElapsedTime = 0; firstElapsedTime < firstTime; firstElapsedTime += Time.deltaTime)
        {
            transform.localScale = Vector3.one + Vector3.one * Scale * (firstElapsedTime / (firstTime));
            yield return new WaitForEndOfFrame();            
        }

        yield return new WaitForSecondsRealtime(freezTime);
        for (float seconElapsedTime = 0; seconElapsedTime < SecondTime; seconElapsedTime += Time.deltaTime)
        {
            transform.localScale = Vector3.one + Vector3.one* Scale * ((SecondTime - seconElapsedTime) / (SecondTime));
            yield return new WaitForEndOfFrame();            
        }
        // The loops stop before reaching their end values, so the exact scale of one is set here.
        transform.localScale = Vector3.one;
    }



   
}
