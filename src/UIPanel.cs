using System.Collections;
using UnityEngine;

/// <summary>
/// Full-screen panel that GUIManager switches; Closing deactivates the panel at its end, which is
/// what GUIManager waits for through IsActive.
/// </summary>
public abstract class UIPanel : MonoBehaviour
{
    public bool IsActive => gameObject.activeSelf;

    public void Open()
    {
        gameObject.SetActive(true);
        StartCoroutine(Opening());
    }

    public void Close(bool instantly)
    {
        if (instantly)
        {
            gameObject.SetActive(false);
            return;
        }
        StartCoroutine(Closing());
    }

    protected virtual IEnumerator Opening()
    {
        yield break;
    }

    protected virtual IEnumerator Closing()
    {
        yield return new WaitForSecondsRealtime(0.02f);
        gameObject.SetActive(false);
    }
}
