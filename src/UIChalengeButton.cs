/*
 * One level button in a challenge grid. Show fills in the number, colour and lock, done and
 * progress marks from the level. Tapping shows an alert for a locked or passed level; otherwise it
 * selects the level and starts play.
 */
using UnityEngine;

public class UIChalengeButton : MonoBehaviour
{

	public UnityEngine.UI.Text Number;

	public GameObject GeneralLock;

	public UnityEngine.UI.Image DoneImage;

	public UnityEngine.UI.Image LockImage;

	public UnityEngine.UI.Image ProgressAmount;

	public UnityEngine.UI.Image FillImage;

	Level mLevel;

	public void Show(Level level, Color color, int number)
	{
		Number.text = number.ToString();
		mLevel = level;
		gameObject.SetActive(true);
		ProgressAmount.fillAmount = level.ProgressAmount;
		// The general overlay covers locked levels, passed levels and partly played ones, meaning
		// progress strictly between 0 and 1.
		GeneralLock.SetActive(mLevel.IsLock || mLevel.IsPassed || (level.ProgressAmount > 0 && level.ProgressAmount < 1));
		LockImage.gameObject.SetActive(mLevel.IsLock);
		DoneImage.gameObject.SetActive(mLevel.IsPassed && !mLevel.IsLock);
		// The progress fill shows only for an open, unpassed level with partial progress.
		ProgressAmount.gameObject.SetActive(!level.IsPassed && !level.IsLock && (level.ProgressAmount > 0 && level.ProgressAmount < 1));
		ProgressAmount.color = DoneImage.color = LockImage.color = FillImage.color = color;
	}

	public void DontShow()
	{
		gameObject.SetActive(false);
	}

	public void Onclick()
	{
		SoundManager.Instance.RegularButtonPlay();
		if (mLevel.IsLock)
		{
			// The alert wording differs between Daily levels and all others.
			UIAlertManager.Show(mLevel.TypeOfLevel == LevelType.Daily ? "این مرحله هنوز باز نشده است" : "این مرحله دیگر در دسترس نیست");
			return;
		}
		if (mLevel.IsPassed)
		{
			UIAlertManager.Show("شما این مرحله را به پایان رسانده اید");
			return;
		}

		// The level is selected before the game is started.
		GameManager.Instance.SetSelectedLevel(mLevel);
		GamePlayManager.Instance.StartTheGame();
	}
}
