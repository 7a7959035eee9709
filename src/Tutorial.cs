/*
 * Base for tutorial windows. Starting opens the window and then runs the subclass's Active step;
 * finishing closes it and reports back to TutorialManager.
 */
using UnityEngine;

public abstract class Tutorial : UIWindow
{
    public Tutorials TutorialType;

    protected abstract void Active();

    public void StartTutorial()
    {
        Open();
        Active();
    }

    public void FinishTutorial()
    {
        Close();
        TutorialManager.Instance.TutorialFinish(this);
    }
}
