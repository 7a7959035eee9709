/*
 * Shows reward popups one at a time from a queue. Achievement claims and store purchases enqueue
 * rewards, and a coroutine fades each popup in, holds it for up to 1.5 seconds or until tapped,
 * fades it out and starts the next. The canvas group blocks input while anything is queued or
 * showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBigReward : MonoBehaviour
{
	static UIBigReward mInstance;

	public static UIBigReward Instance { get { return mInstance; } }

	public UnityEngine.UI.Text CoinText;

	public UnityEngine.UI.Image RewardIcone;

	public GameObject CoinLayout;

	public UnityEngine.UI.Text OtherText;

	public GameObject Parrent;

	public UnityEngine.UI.Image AmountFrame;

	CanvasGroup mCanvasGroup;

	bool mInProgress;

	bool mIsSkipped;

	bool mInitialized;

	void Awake()
	{
		mInstance = this;
	}

	private void Start()
	{
		ShopManager.OnIAPClaimed += OnIAPClaimed;
		AchivmentManager.OnAchivementClaimed += OnAchivementClaimed;

		mCanvasGroup = Parrent.GetComponent<CanvasGroup>();
		Parrent.SetActive(false);
		// The popup starts hidden, and clicks pass through it until a reward arrives.
		mCanvasGroup.blocksRaycasts = mCanvasGroup.interactable = false;
		mInitialized = true;
	}

	private void OnDestroy()
	{
		ShopManager.OnIAPClaimed -= OnIAPClaimed;
		AchivmentManager.OnAchivementClaimed -= OnAchivementClaimed;
	}

	private void OnAchivementClaimed(Achivment achivment, AchivmentPhase phase)
	{
		ShowReward(phase.Reward, RewardType.Coin);
	}

	private void OnIAPClaimed(IAP iap)
	{
		// One purchase can enqueue several popups: no-ads, coins and, for packs that aren't coin
		// packs, each power-up with a positive amount.
		if (iap.IsNoAds) ShowReward(0, RewardType.NoAds);
		if (iap.GetRewardAmount(RewardType.Coin) > 0) ShowReward(iap.GetRewardAmount(RewardType.Coin), RewardType.Coin);
		if (!iap.IsCoin)
		{
			if (iap.GetRewardAmount(RewardType.Firework) > 0) ShowReward(iap.GetRewardAmount(RewardType.Firework), RewardType.Firework);
			if (iap.GetRewardAmount(RewardType.BullsEye) > 0) ShowReward(iap.GetRewardAmount(RewardType.BullsEye), RewardType.BullsEye);
			if (iap.GetRewardAmount(RewardType.Hint) > 0) ShowReward(iap.GetRewardAmount(RewardType.Hint), RewardType.Hint);
		}
	}


	public void ShowReward(int intAmount, RewardType type)
	{
		// Input is blocked at once, even while another popup is showing. It is released only when
		// the queue empties.
		mCanvasGroup.blocksRaycasts = mCanvasGroup.interactable = true;
		mQueue.Enqueue(new Reward(type, intAmount));
		CheckForNextReward();
	}

	/// <summary>
	/// Pending rewards; each run of ShowNext dequeues one of them.
	/// </summary>
	Queue<Reward > mQueue = new Queue<Reward > ();

	IEnumerator ShowNext()
	{
		SoundManager.Instance.PlayShowReward();
		Parrent.SetActive(true);
		mIsSkipped = false;
		// While this is set, CheckForNextReward won't start a second coroutine.
		mInProgress = true;
		var timeElapesed = 0f;


		var info = mQueue.Dequeue();
		SetRewardInfo(info);
		// Alpha rises by 0.1 every 0.05 real seconds, so from 0 it takes about ten steps, roughly
		// half a second.
		while (mCanvasGroup.alpha < 1)
		{
			mCanvasGroup.alpha += 0.1f;
			yield return new WaitForSecondsRealtime(0.05f);
		}

		// Holds until 1.5 seconds of scaled Time.deltaTime have passed or Reward_OnClick sets
		// mIsSkipped.
		while (!mIsSkipped && timeElapesed < 1.5f)
		{
			timeElapesed += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		// Alpha falls by 0.1 each fixed update.
		while (mCanvasGroup.alpha > 0)
		{
			mCanvasGroup.alpha -= 0.1f;
			yield return new WaitForFixedUpdate();
		}
		mInProgress = false;
		// Input is released only when nothing else is waiting, so a queued popup keeps input
		// blocked without a gap.
		if (mQueue.Count <= 0) mCanvasGroup.blocksRaycasts = mCanvasGroup.interactable = false;
		Parrent.SetActive(false);

		// Moves on to the next queued reward, if there is one.
		CheckForNextReward();
	}

	void SetRewardInfo(Reward info)
	{
		var col = GUIManager.Instance.ButtonColor;
		// The frame uses the button colour at 60% opacity.
		col = new Color(col.r, col.g, col.b, 0.6f);
		AmountFrame.color = col;

		// Coins show the coin layout with the count. Other rewards show text built from the amount
		// and name, with a fixed label for no-ads.
		CoinLayout.SetActive(info.TypeOfGift == RewardType.Coin);

		RewardIcone.sprite = info.Icon;
		CoinText.text = info.Amount.ToString();
		OtherText.text = (info.TypeOfGift == RewardType.NoAds ? "بدون تبلیغ" : (info.Amount.ToString() + " " + info.Name));
		OtherText.gameObject.SetActive(info.TypeOfGift != RewardType.Coin);
	}

	void CheckForNextReward()
	{
		if (!mInProgress && mQueue.Count > 0)
			StartCoroutine(ShowNext());
	}

	public void Reward_OnClick()
	{
		mIsSkipped = true;
	}
}
