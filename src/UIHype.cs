/*
 * Shows one pooled hype label with a random word for one second, then hands itself back to
 * UIHypeManager's pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIHype : MonoBehaviour
{
    public Text HypeText;

    public void Show()
    {
        // Activated before StartCoroutine, since Unity can't start a coroutine on an inactive
        // object.
        gameObject.SetActive(true); 
        SetHypeText(GetWord());
        StartCoroutine(Showing());
    }

    IEnumerator Showing()
    {
        yield return new WaitForSecondsRealtime(1.0f);
        gameObject.SetActive(false);
        UIHypeManager.Instance.BackToPool(this);
    }

    private string GetWord()
    {
        // The int Range excludes 3, so only HypeType values 0, 1 and 2 are used, shown by their
        // enum names.
        return ((HypeType)UnityEngine.Random.Range(0, 3)).ToString();
    }

    private void SetHypeText(string text)
    {
        HypeText.text = text;
    }
}
