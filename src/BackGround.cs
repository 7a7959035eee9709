/*
 * Wraps a stage background so it can be toggled on or off and shaken through an Animator trigger.
 */
using UnityEngine;
public class BackGround : MonoBehaviour
{
    public string Name;
    private Animator mAnimator;
    public BackGround SetEnable(bool active)
    {
        gameObject.SetActive(active);
        return this;
    }

    public void Shake()
    {
        if (mAnimator == null)
        {
            // Looked up lazily and cached; with no Animator, Shake does nothing.
            mAnimator = GetComponent<Animator>();
        }

        if (mAnimator != null)
        {
            mAnimator.SetTrigger("shake");
        }
    }
}
