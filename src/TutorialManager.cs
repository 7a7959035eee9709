/*
 * Starts the tutorial windows found among this object's children and records each completion
 * through TutorialSaveManager. A tutorial starts only while its saved flag says it isn't finished.
 * The bonus-words tutorial is triggered by a non-empty bonus word list, and the listener is
 * attached only if that tutorial was unfinished when Start ran.
 */
using System.Linq;
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    static TutorialManager mInstance;
    public static TutorialManager Instance { get { return mInstance; } }

    Tutorial mInProgresTutorial;

    Tutorial[] mTutorials;

    void Awake()
    {
        mInstance = this;
    }

    public void TutorialFinish(Tutorial tutorial)
    {
        ChangeTutorialState(tutorial.TutorialType, true);
    }

    public void ChangeTutorialState(Tutorials tutorial, bool isFinished)
    {
        TutorialSaveManager.Instance.ChangeTutorialState(tutorial, isFinished);
    }

    private void Start()
    {
        // This runs in Start, after the scene's Awake calls have set TutorialSaveManager.Instance.
        if(!TutorialSaveManager.Instance.GetTutorialData(Tutorials.BonusWordsTut))
        {
            GamePlayManager.OnBonusWordChanged += OnBonusWordChanged;
        }
    }

    private void OnDestroy()
    {
        GamePlayManager.OnBonusWordChanged -= OnBonusWordChanged;
    }

    private void OnBonusWordChanged(System.Collections.Generic.List<string> words)
    {
        // An empty list doesn't trigger the tutorial. Once it is finished, later calls are stopped
        // by the saved-flag check in StartATutorial.
        if (words.Count > 0)
        {
            StartATutorial(Tutorials.BonusWordsTut);
        }
    }


    public void StartATutorial(Tutorials tutorial)
    {
        if(mTutorials == null)
        {
            // Children are collected once, on first use, and inactive ones are included so that
            // closed tutorial windows are found.
            mTutorials = gameObject.GetComponentsInChildren<Tutorial>(true);
        }

        if (!TutorialSaveManager.Instance.GetTutorialData(tutorial))
        {
            // Precondition: a child Tutorial with this type must exist, or First throws.
            var tutorialToStart = mTutorials.First(x => x.TutorialType == tutorial);
            tutorialToStart.StartTutorial();
            mInProgresTutorial = tutorialToStart;
        }
    }
}
