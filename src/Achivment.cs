/*
 * Tracks one achievement as a running count against three tiers, each with its own goal, reward
 * and claim flag. CurrentPhase picks the tier in play from the count and the claim flags, and
 * Progress, ProgressAmount and Description all read from that tier. Add and Change update the
 * count and report the achievement to AchivmentManager when the goal is reached but not everything
 * is claimed. Claim pays the tier's reward, marks the tier claimed, which moves CurrentPhase on,
 * and then saves.
 */
using UnityEngine;

[System.Serializable]
public class Achivment {
	public string Name;
	public AchivmnetType Type;
	public Sprite Icon;
	public AchivmentPhase FirstPhase;
	public AchivmentPhase SecondPhase;
	public AchivmentPhase ThirdPhase;

	/// <summary>
	/// The count is private, so it is not serialized with the inspector fields; AchivmentManager
	/// stores and restores it.
	/// </summary>
	private int mNumber;
	/// <summary>
	/// A tier is left only once its goal is reached and it has been claimed. With goals 10, 50 and
	/// 100, a count of 60 and only the first tier claimed, this returns SecondPhase. ThirdPhase is
	/// returned whatever its state.
	/// </summary>
	public AchivmentPhase CurrentPhase()
	{
		if (mNumber < FirstPhase.Goal)
			return FirstPhase;
		if (!FirstPhase.Claimed)
			return FirstPhase;
		if (mNumber < SecondPhase.Goal)
			return SecondPhase;
		if (!SecondPhase.Claimed)
			return SecondPhase;
		return ThirdPhase;
	}

	public int Number {
		get {
			return mNumber;
		}
	}

	/// <summary>
	/// Claims whatever tier CurrentPhase gives, whether or not Progress has reached 1. The reward
	/// is read before ChangeClaim because claiming moves CurrentPhase to the next tier.
	/// </summary>
	public void Claim()
	{
		var phase = CurrentPhase ();
		Player.Instance.AddCoin (phase.Reward);
		phase.ChangeClaim (true);
		AchivmentManager.Instance.AchivmentClaim (this,phase);
		DataStore.Instance.SaveDatas ();
	}
	public float Progress
	{
		get
		{
			// The result is capped at 1: a count of 30 against goal 50 gives 0.6, and 70 gives 1.
			return Mathf.Min(1,(float)Number / (float)CurrentPhase().Goal);
		}
	}

	public string ProgressAmount
	{
		get
		{
			return Number+"/"+CurrentPhase().Goal;
		}
	}

	public void Add(int amount)
	{
		Change (mNumber + amount);
	}

	/// <summary>
	/// Sets the count to an absolute value. The available event is raised on every call while the
	/// goal is met and any tier is unclaimed, so repeated Adds after reaching a goal raise it
	/// again.
	/// </summary>
	public void Change(int amount)
	{
		mNumber = amount;
		if (Progress >= 1 && !IsCompleted())
		{
			AchivmentManager.Instance.AchivmentAvailable (this);
		}
	}

	public bool IsCompleted()
	{
		return FirstPhase.Claimed && SecondPhase.Claimed && ThirdPhase.Claimed;
	}

	public string Description()
	{
		switch (Type) {
		case AchivmnetType.Found3LettersPuzzleWord:
			return CurrentPhase ().Goal + " کلمه سه حرفي در جدول ها پیدا کن";
		case AchivmnetType.Found4LettersPuzzleWord:
			return CurrentPhase ().Goal + " کلمه چهار حرفي در جدول ها پیدا کن";
		case AchivmnetType.Found5LettersPuzzleWord:
			return CurrentPhase ().Goal + " کلمه پنج حرفي در جدول ها پیدا کن";
		case AchivmnetType.Found6LettersPuzzleWord:
			return CurrentPhase ().Goal + " کلمه شش حرفي در جدول ها پیدا کن";
		case AchivmnetType.Found7LettersPuzzleWord:
			return CurrentPhase ().Goal + " کلمه هفت حرفي در جدول ها پیدا کن";
		case AchivmnetType.Found8LettersPuzzleWord:
			return CurrentPhase ().Goal + " کلمه هشت حرفي در جدول ها پیدا کن";
		case AchivmnetType.Found9LettersPuzzleWord:
			return CurrentPhase ().Goal + " کلمه نه حرفي در جدول ها پیدا کن";
		case AchivmnetType.PassLevel:
			return "رسیدن به مرحله " + CurrentPhase ().Goal;
		case AchivmnetType.BonusWordFound:
			return CurrentPhase ().Goal + " کلمه اضافی پیدا کن";
		case AchivmnetType.GetCoin:
			return CurrentPhase ().Goal + " سکه بدست بیار";
		case AchivmnetType.FireWorkUse:
			return CurrentPhase ().Goal + " چوب جادو استفاده کن";
		case AchivmnetType.BullsEyeUse:
			return CurrentPhase ().Goal + " انتخاب استفاده کن";
		case AchivmnetType.HintUse:
			return CurrentPhase ().Goal + " راهنما استفاده کن";
		case AchivmnetType.PuzzleWordsFound:
			return CurrentPhase ().Goal + " کلمه در جدول ها پیدا کن";
		case AchivmnetType.Found3LettersBonusWord:
			return CurrentPhase ().Goal + " کلمه سه حرفي اضافه پیدا کن";
		case AchivmnetType.Found4LettersBonusWord:
			return CurrentPhase ().Goal + " کلمه چهار حرفي اضافه پیدا کن";
		case AchivmnetType.Found5LettersBonusWord:
			return CurrentPhase ().Goal + " کلمه پنج حرفي اضافه پیدا کن";
		case AchivmnetType.Found6LettersBonusWord:
			return CurrentPhase ().Goal + " کلمه شش حرفي اضافه پیدا کن";
		case AchivmnetType.Found7LettersBonusWord:
			return CurrentPhase ().Goal + " کلمه هفت حرفي اضافه پیدا کن";
		case AchivmnetType.Found8LettersBonusWord:
			return CurrentPhase ().Goal + " کلمه هشت حرفي اضافه پیدا کن";
		case AchivmnetType.ColloctDailyGift:
			return CurrentPhase ().Goal + " هدیه روزانه دریافت کنید";
		case AchivmnetType.CompleteDailyLevel:
			return "تمام کردن "+ CurrentPhase().Goal+" روز از چالشها";
		case AchivmnetType.CompeletDailyMonth:
			return "تمام کردن "+ CurrentPhase().Goal+" ماه از چالشها";
		// Types without a case of their own get the same text as GetCoin.
		default:
			return CurrentPhase ().Goal + " سکه بدست بیار";
		}
		}
}
