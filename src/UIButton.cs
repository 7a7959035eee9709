/*
 * Animates a UI element in and out through Show. It appears by sliding in from its own side or by
 * growing from zero scale, and it shrinks to zero before being deactivated. Its rest position and
 * scale are captured on the first Show call and used as the animation targets.
 */
using System.Collections;
using UnityEngine;

public class UIButton : MonoBehaviour
{

	public enum Postion { Rigt, Left }

	public UnityEngine.UI.Image FillImage;

	public ButtonAnimationIn InitAnimation;

	Postion mPos;

	/// <summary>
	/// Local x distance the slide-in starts from, mirrored for buttons on the left.
	/// </summary>
	float Move = 700;

	float mInTime = 0.3f;

	float mOutTime = 0.05f;

	Vector3 mFirsPos;

	bool mIsInit;

	Vector3 mFirstScale;

	public void Show(bool show, bool withAnimation = true)
	{
		Show(show, GUIManager.Instance.ButtonColor, withAnimation);
	}

	public void Show(bool show, Color color, bool withAnimation = true)
	{
		// The rest transform is captured lazily, so the first Show must come while the element is
		// at its rest position and scale.
		if (!mIsInit) Init();

		// The colour is applied even when visibility doesn't change.
		if (FillImage != null) FillImage.color = color;
		if (show == gameObject.activeSelf) return;
		if (!withAnimation)
		{
			gameObject.SetActive(show);
			return;
		}
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);

			if (InitAnimation == ButtonAnimationIn.GetIn) StartCoroutine(GetIn());
			else StartCoroutine(ScaleIn());
		}
		else StartCoroutine(ScaleOut());
	}

	void Init()
	{
		mIsInit = true;
		// A negative local x counts as left; zero or positive counts as right.
		mPos = transform.GetComponent<RectTransform>().localPosition.x < 0 ? Postion.Left : Postion.Rigt;
		mFirsPos = transform.localPosition;
		mFirstScale = transform.localScale;
	}

	IEnumerator GetIn()
	{
		transform.localScale = mFirstScale;
		// Starts 700 units outside its own side, for example at x = -700 for a left button, then
		// moves distance/mInTime per second.
		transform.localPosition = new Vector3(mPos == Postion.Left ? -Move : Move, mFirsPos.y, mFirsPos.z);
		var elapsedTime = 0f;
		var distance = mFirsPos.x - transform.localPosition.x;
		while (elapsedTime < mInTime)
		{
			transform.localPosition += Vector3.right * distance / mInTime * Time.deltaTime;
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		// Snaps to the exact rest position, so leftover frame-step error doesn't remain.
		transform.localPosition = mFirsPos;
	}

	IEnumerator ScaleIn()
	{
		var elapsedTime = 0f;
		transform.localScale = Vector3.zero;
		while (elapsedTime < mInTime)
		{
			// Grows toward scale one at a rate of 1/mInTime per second, then snaps to the saved
			// scale.
			transform.localScale += Vector3.one / mInTime * Time.deltaTime;
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		transform.localScale = mFirstScale;
	}

	IEnumerator ScaleOut()
	{
		var elapsedTime = 0f;
		transform.localScale = mFirstScale;
		while (elapsedTime < mOutTime)
		{
			transform.localScale -= Vector3.one / mOutTime * Time.deltaTime;
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		// The object is deactivated only after the shrink, which lasts 0.05 seconds.
		transform.localScale = Vector3.zero;
		gameObject.SetActive(false);
	}

	public void OnClickSound()
	{
		SoundManager.Instance.RegularButtonPlay();
	}
}
