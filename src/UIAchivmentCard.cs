/*
 * Shows one achievement. SetData sets the icon and name once, and Refresh redraws the progress,
 * description, reward, claim button and stars from the current phase. Claiming calls the
 * achievement's Claim and then redraws the card.
 */
using UnityEngine;

public class UIAchivmentCard : UIButton
{

	public UnityEngine.UI.Image Icon;

	public UnityEngine.UI.Text TitleText;

	public UnityEngine.UI.Slider ProgressSlider;

	public UnityEngine.UI.Text DescriptionText;

	public UnityEngine.UI.Text RewardText;

	public UnityEngine.UI.Text ProgressNumber;

	public GameObject ClaimButton;

	public GameObject CompleteLayout;

	public GameObject [] Stars;

	Achivment mAchivment;

	public Achivment Achivment
	{
		get
		{
			return mAchivment;
		}
	}

	public void Claim_OnClick()
	{
		mAchivment.Claim();
		Refresh();
	}

	public void SetData(Achivment achivment)
	{
		mAchivment = achivment;

		Icon.sprite = achivment.Icon;
		TitleText.text = achivment.Name;

		Refresh();
	}

	public void Refresh()
	{
		// The progress bar is hidden once the current phase has been claimed.
		ProgressSlider.gameObject.SetActive(!mAchivment.CurrentPhase().Claimed);
		DescriptionText.text = mAchivment.Description();
		ProgressSlider.value = mAchivment.Progress;
		ProgressNumber.text = mAchivment.ProgressAmount;
		// The claim button shows only when the goal has been reached and the phase is still
		// unclaimed. For example, goal 10, number 12 and unclaimed shows the button.
		ClaimButton.SetActive(mAchivment.CurrentPhase().Goal <= mAchivment.Number && !mAchivment.CurrentPhase().Claimed);
		CompleteLayout.SetActive(mAchivment.IsCompleted());

		// Stars 0, 1 and 2 map to the three phases, so the array needs at least three entries.
		Stars[0].SetActive(mAchivment.FirstPhase.Claimed);
		Stars[1].SetActive(mAchivment.SecondPhase.Claimed);
		Stars[2].SetActive(mAchivment.ThirdPhase.Claimed);

		RewardText.text = mAchivment.CurrentPhase().Reward.ToString();
	}
}
