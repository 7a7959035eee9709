/*
 * Drives the loading screen and survives scene loads. Its Start coroutine fills the slider to 0.6
 * and waits until GameManager.OnGameStarted sets IsStarted. It then loads the Game scene
 * asynchronously while nudging the slider, plays the cloud exit, fades the slider out and hands
 * the logo to GUIManager. CreateDialogBox forwards dialog requests to DialogManager.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    private static UIManager mInstance;
    public Slider loadingSlider;
    public Text VersionText;
    public UIDialogBoxManager DialogManager;
    public GameObject Login;
    public GameObject Logo;
    public Animator CloudAnimator;
    CanvasGroup mSliderGroup;
    bool IsStarted = false;
    public static UIManager Instance => mInstance;

    void Awake()
    {
        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void CreateDialogBox(DialogType type, string FaDialog, System.Action okClickAction = null, System.Action noAction = null)
    {
        DialogManager.Show(type, FaDialog, okClickAction, noAction);
    }

    IEnumerator Start()
    {
        mSliderGroup = loadingSlider.gameObject.GetComponent<CanvasGroup>();
        VersionText.text = "Ver " + Application.version;
        GameManager.OnGameStarted += OnGameStarted;

        loadingSlider.value = 0;

        // Advances 0.01 per frame, so reaching 0.6 takes about 60 frames.
        while (loadingSlider.value < 0.6f)
        {
            loadingSlider.value += 0.01f;
            yield return new WaitForEndOfFrame();
        }
        
        // Waits here until OnGameStarted runs, however long the first stage took.
        while (!IsStarted)
        {
            yield return null;
        }

        AsyncOperation opration = Scenes.Game.Load(true);

        // Progress rises by 0.01 per frame rather than being read from the operation, and is
        // snapped to 1 once the load is done.
        while (!opration.isDone)
        {
            loadingSlider.value += 0.01f;
            yield return new WaitForEndOfFrame();
        }
        loadingSlider.value = 1;

        CloudAnimator.SetTrigger("Out");

        // Fades by 0.1 per frame, about 10 frames from full alpha.
        while (mSliderGroup.alpha > 0)
        {
            mSliderGroup.alpha -= 0.1f;
            yield return new WaitForEndOfFrame();
        }
        VersionText.gameObject.SetActive(false);
        // This wait uses scaled time, so it stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(0.5f);
        Login.SetActive(false);
        GUIManager.Instance.SetLogo(Logo, Logo.transform.localPosition);


    }

    private void OnGameStarted()
    {
        IsStarted = true;

        
    }
}
