/*
 * Animates a number on a Text. Change either sets the number directly or counts toward the target,
 * one step every 0.02 real seconds, with an optional colour flash and scale pulse. A call made
 * during a count only changes the target and step.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UICounter : MonoBehaviour
{

	Text mText;

	int mCurrentNumber;

	int mLastNumber;

	bool mCounting;

	public string TypeText;

	public bool ColorAnimation = true;

	public bool BoldingAnimation;

	int mAmountPerCount = 1;

	public void Change(int amount, bool counting = true)
	{
		if (mText == null) mText = GetComponent<Text>();
		if (counting)
			Count(amount);
		else
		{
			mCurrentNumber = amount;
			mText.text = TypeText + mCurrentNumber.ToString();
		}
	}

	void Count(int amount)
	{
		mLastNumber = amount;
		// The step is a fifth of the gap, at least 1, with the sign of the gap. For example, 0→100
		// steps by 20, 0→3 steps by 1, and 10→0 gives -1.
		mAmountPerCount = (int)Mathf.Sign(mLastNumber - mCurrentNumber) * Mathf.Max(1, (mLastNumber - mCurrentNumber) / 5);

		// A count that is already running simply picks up the new target and step.
		if (!mCounting) StartCoroutine(Counting());
	}

	IEnumerator Counting()
	{
		if (ColorAnimation)
		{
			// Green when counting up; red when the target is equal or lower.
			var color = mCurrentNumber < mLastNumber ? Color.green : Color.red;
			StartCoroutine(Coloring(color));
		}
		mCounting = true;
		// The loop runs only while the value is below the target, so a lower target is applied
		// directly after it.
		while (mCurrentNumber < mLastNumber)
		{
			mCurrentNumber += mAmountPerCount;
			mText.text = TypeText + mCurrentNumber.ToString();
			if (BoldingAnimation) StartCoroutine(Bolding(1.5f));
			yield return new WaitForSecondsRealtime(0.02f);
		}
		// Snaps to the target, undoing any overshoot. For example, 0→99 steps by 19 up to 114 and
		// then shows 99.
		mCurrentNumber = mLastNumber;
		mText.text = TypeText + mCurrentNumber.ToString();
		if (BoldingAnimation) StartCoroutine(Bolding(3));
		mCounting = false;
		transform.localScale = Vector3.one;
	}

	IEnumerator Bolding(float size)
	{
		transform.localScale = Vector3.one * size;
		yield return new WaitForSecondsRealtime(0.05f);
		transform.localScale = Vector3.one;
	}

	IEnumerator Coloring(Color color)
	{
		mText.color = color;
		yield return new WaitForSecondsRealtime(0.1f);
		mText.color = Color.white;
	}

	private void OnDisable()
	{
		// Disabling kills a running count, so the flag is cleared; otherwise later calls to Count
		// would never restart the coroutine.
		mCounting = false;
		StopAllCoroutines();
	}
}
