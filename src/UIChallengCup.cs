/*
 * A cup graphic filled in proportion to passed levels over available levels. Show sets the
 * starting fill and texts. Count then animates the fill up by one level, updates the progress text
 * and finally tells GUIEndLevel to show its button.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIChallengCup : MonoBehaviour
{

	public Image CupFill;

	public UIDynamicText MonthName;

	public UIDynamicText ProgressText;

	float mMax;

	float mLast;

	GUIEndLevel mEndLevel;

	Image mBlackCupImage;

	float mProgressTime = 1f;

	string mName;

	public void Show(string name, Sprite cup, int availableLevel, int passedLevel)
	{
		if (!mBlackCupImage) mBlackCupImage = GetComponent<Image>();
		mName = name;
		mBlackCupImage.sprite = CupFill.sprite = cup;
		mMax = availableLevel;
		mLast = passedLevel;
		// The fields are floats, so this isn't integer division; for example, 3 of 10 gives 0.3.
		CupFill.fillAmount = mLast / mMax;
		if (ProgressText != null) ProgressText.Change(mLast + "/" + mMax, false);
		if (MonthName != null) MonthName.Change(name, false);
		gameObject.SetActive(true);
	}

	public void Count()
	{
		StartCoroutine(Counting());
	}

	IEnumerator Counting()
	{
		yield return new WaitForSeconds(0.2f);
		SoundManager.Instance.PlayProgressNumberChange();
		MonthName.Change(mName, true);

		yield return new WaitForSeconds(0.2f);
		// The GUIEndLevel is looked up once, on first use.
		if (mEndLevel == null) mEndLevel = GameObject.FindObjectOfType<GUIEndLevel>();

		var elapsedTime = 0f;
		SoundManager.Instance.PlayRainbowFill();
		while (elapsedTime < mProgressTime)
		{
			// The fill moves linearly from mLast/mMax to (mLast+1)/mMax over mProgressTime. With 3
			// of 10, it goes from 0.3 to 0.4 in one second.
			CupFill.fillAmount = mLast / mMax + (1 / mMax) * (elapsedTime / mProgressTime);
			yield return new WaitForEndOfFrame();
			elapsedTime += Time.deltaTime;
		}
		CupFill.fillAmount = (mLast + 1) / mMax;
		yield return new WaitForSeconds(0.2f);
		SoundManager.Instance.PlayProgressNumberChange();
		// When the new count reaches the maximum, a fixed completion text replaces the fraction.
		ProgressText.Change(mLast + 1 >= mMax ? "تمام شد" : ((mLast + 1) + "/" + mMax), true);
		yield return new WaitForSeconds(1f);
		mEndLevel.ShowButton(false);
	}
}
