/*
 * Drives a loading overlay through its CanvasGroup: Show blocks input and starts a fade-in, the
 * overlay then stays until the given AsyncOperation finishes or, with none, until DoNotShow is
 * called, and then it fades out and releases input.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{

    private static Loading mInstance;

    public static Loading Instance { get { return mInstance; } }

    public Text LoadingText;

    private bool mActived;

    private CanvasGroup mCanvasGroup;

    void Awake()
    {
        mInstance = this;
    }
    public bool Actived { get { return mActived; } }
    public void Show(LoadingType type, AsyncOperation operation = null)
    {
        mActived = true;
        mCanvasGroup.blocksRaycasts = true;
        // One label is used for LoadingType.Connecting and the other for any other type.
        LoadingText.text = type == LoadingType.Connecting ? "دريافت اطلاعات" : "بارگذاري";
        // Stopping the previous run keeps two fades from changing alpha at once when Show is
        // called again.
        StopAllCoroutines();
        StartCoroutine(Showing(operation));
    }

    private IEnumerator Showing(AsyncOperation operation = null)
    {
        // Steps of 0.3 from zero give 0.3, 0.6, 0.9, 1.2 over four frames, so alpha is set to
        // exactly 1 after the loop.
        while (mCanvasGroup.alpha < 1  && mActived)
        {
            mCanvasGroup.alpha += 0.3f;
            yield return new WaitForEndOfFrame();
        }

        mCanvasGroup.alpha = 1f;

        if (operation != null)
        {
            while (!operation.isDone)
            {
                yield return new WaitForEndOfFrame();

            }

            mActived = false;

        }
        else
        {
            while (mActived)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        while (mCanvasGroup.alpha > 0f)
        {
            mCanvasGroup.alpha -= 0.1f;
            yield return new WaitForEndOfFrame();
        }
        mCanvasGroup.blocksRaycasts = false;
    }

    public void DoNotShow()
    {
        mActived = false;
    }

    void Start()
    {
        mCanvasGroup = GetComponent<CanvasGroup>();
    }
}
