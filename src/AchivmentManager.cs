/*
 * Keeps the scene's achievement list and drives it from game events. Awake publishes the
 * singleton, and Start subscribes handlers that find an achievement by its Type and call Add for
 * increments or Change for absolute values. Achivment calls back into AchivmentAvailable and
 * AchivmentClaim, which pass the calls on as static events. The counts and claim flags are saved
 * and loaded through the DataClient overrides, under keys built from each Type name. Every lookup
 * uses First, so each Type used below must appear in Achivments, or First throws.
 */
using UnityEngine;
using System.Linq;

public class AchivmentManager :DataClient {

	static AchivmentManager mInstance;
	public Achivment[] Achivments;

	public static AchivmentManager Instance {
		get {
			return mInstance;
		}
	}

	/// <summary>
	/// The instance is set in Awake so that it exists before any Start handler or Achivment call
	/// uses Instance.
	/// </summary>
	void Awake()
	{
		mInstance = this;
	}

	/// <summary>
	/// Uses the same test as Achivment.Change: goal met and some tier still unclaimed.
	/// </summary>
	public bool AnyAchimentAvalable()
	{
		foreach (var item in Achivments)
		{
			if (!item.IsCompleted () && item.Progress >= 1)
				return true;
		}
		return false;
	}

	public void Start()
	{
		GameManager.OnGameStarted += OnGameStarted;
		GamePlayManager.OnCreatedWordChecked += GamePlayManager_OnCreatedWordChecked;
		PerkManager.OnPerkActived += OnPerkActived;
		Player.OnLevelUnlocked += OnLevelUnlocked;
		Player.OnCoinChanged += OnCoinChanged;
		DailyGiftManager.OnDailyGiftClaimed += OnDailyGiftClaimed;
		DailyChalengeManager.OnDailyLevelFinished += OnDailyLevelFinished;
	}

	/// <summary>
	/// The daily count goes up by one for each finished level. The monthly count is set to the
	/// number of finished challenges only when that number is higher, so it never goes down: a
	/// stored 3 with 2 finished stays 3.
	/// </summary>
	void OnDailyLevelFinished (DailyLevel daily)
	{
		Achivments.First(x => x.Type == AchivmnetType.CompleteDailyLevel).Add(1);
		var montlyCount = DailyChalengeManager.Instance.Challenges.Count(x => x.IsFinished ());
		var montly = Achivments.First(x => x.Type == AchivmnetType.CompeletDailyMonth);
		if (montly.Number < montlyCount)
			montly.Change (montlyCount);
	}

	public delegate void AchivmentAvailbleCallBack(Achivment achivment);
	public static event AchivmentAvailbleCallBack OnAchimentAvailable;

	public delegate void AchivementClaimCallCack(Achivment achivment,AchivmentPhase phase);
	public static event AchivementClaimCallCack OnAchivementClaimed;

	void OnDailyGiftClaimed (Reward reward)
	{
		Achivments.First (x => x.Type == AchivmnetType.ColloctDailyGift).Add (1);
	}

	/// <summary>
	/// Applies the current unlocked level at game start, so PassLevel matches the player even if no
	/// unlock event has fired yet.
	/// </summary>
	void OnGameStarted ()
	{
		OnLevelUnlocked(Player.Instance.UnlockedLevel);
	}

	/// <summary>
	/// Only gains are counted: going from 100 to 130 coins adds 30, while spending adds nothing.
	/// </summary>
	void OnCoinChanged (int currentCoin, int lastCoin)
	{
		if (currentCoin > lastCoin)
			Achivments.First (x => x.Type == AchivmnetType.GetCoin).Add (currentCoin - lastCoin);
	}

	void OnLevelUnlocked (int level)
	{
		Achivments.First (x => x.Type == AchivmnetType.PassLevel).Change (level);
	}

	public void AchivmentClaim(Achivment achivment,AchivmentPhase phase)
	{
		// The delegate is copied to a local before the null check, so the check and the call use
		// the same subscriber list.
		var handler = OnAchivementClaimed;
		if (handler != null)
			handler(achivment,phase);
	}

	/// <summary>
	/// Perk types without a case change nothing.
	/// </summary>
	void OnPerkActived (Perk perk)
	{
		switch (perk.Type) {
		case PerksType.Hint:
			Achivments.First (x => x.Type == AchivmnetType.HintUse).Add (1);
			break;
		case PerksType.BullsEye:
			Achivments.First (x => x.Type == AchivmnetType.BullsEyeUse).Add (1);
			break;
		case PerksType.FireWork:
			Achivments.First (x => x.Type == AchivmnetType.FireWorkUse).Add (1);
			break;
		
		}
	}

	public void AchivmentAvailable(Achivment achivment)
	{
		var handler = OnAchimentAvailable;
		if (handler != null)
			handler(achivment);
	}

	/// <summary>
	/// Bonus words are measured by the dictionary string, and puzzle words by Word.length().
	/// </summary>
	void GamePlayManager_OnCreatedWordChecked (WordCheckResault checkResult, Word word, string dictonryWord)
	{
		if (checkResult == WordCheckResault.CorrectBonus)
			AddBonusWord (dictonryWord);
		if (checkResult == WordCheckResault.CorrectPuzzle)
			AddPuzzleWord (word);
	}

	/// <summary>
	/// Every bonus word counts toward the total, but only lengths 3 to 8 have a per-length
	/// achievement.
	/// </summary>
	void AddBonusWord (string word)
	{
		Achivments.First (x => x.Type == AchivmnetType.BonusWordFound).Add (1);
		switch (word.Length) {
		case 3:
			Achivments.First (x => x.Type == AchivmnetType.Found3LettersBonusWord).Add (1);
			break;
		case 4:
			Achivments.First (x => x.Type == AchivmnetType.Found4LettersBonusWord).Add (1);
			break;
		case 5:
			Achivments.First (x => x.Type == AchivmnetType.Found5LettersBonusWord).Add (1);
			break;
		case 6:
			Achivments.First (x => x.Type == AchivmnetType.Found6LettersBonusWord).Add (1);
			break;
		case 7:
			Achivments.First (x => x.Type == AchivmnetType.Found7LettersBonusWord).Add (1);
			break;
		case 8:
			Achivments.First (x => x.Type == AchivmnetType.Found8LettersBonusWord).Add (1);
			break;
		}
	}

	/// <summary>
	/// Puzzle words have per-length achievements for lengths 3 to 9; other lengths count only
	/// toward the total.
	/// </summary>
	void AddPuzzleWord (Word word)
	{
		Achivments.First (x => x.Type == AchivmnetType.PuzzleWordsFound).Add (1);
		switch (word.length ()) {
		case 3:
			Achivments.First (x => x.Type == AchivmnetType.Found3LettersPuzzleWord).Add (1);
			break;
		case 4:
			Achivments.First (x => x.Type == AchivmnetType.Found4LettersPuzzleWord).Add (1);
			break;
		case 5:
			Achivments.First (x => x.Type == AchivmnetType.Found5LettersPuzzleWord).Add (1);
			break;
		case 6:
			Achivments.First (x => x.Type == AchivmnetType.Found6LettersPuzzleWord).Add (1);
			break;
		case 7:
			Achivments.First (x => x.Type == AchivmnetType.Found7LettersPuzzleWord).Add (1);
			break;
		case 8:
			Achivments.First (x => x.Type == AchivmnetType.Found8LettersPuzzleWord).Add (1);
			break;
		case 9:
			Achivments.First (x => x.Type == AchivmnetType.Found9LettersPuzzleWord).Add (1);
			break;
		}
	}

	protected override bool load ()
	{
		foreach (var item in Achivments) {
            // Keys are the enum member name plus P01 to P03, so renaming a member loses its saved
            // progress. The claim flags are read before the count, so Change's available check
            // sees the loaded claims.
			item.FirstPhase.ChangeClaim ((bool)DataStore.Load (item.Type+"P01", false)); 
			item.SecondPhase.ChangeClaim ((bool)DataStore.Load (item.Type+"P02", false)); 
			item.ThirdPhase.ChangeClaim ((bool)DataStore.Load (item.Type+"P03", false)); 
            item.Change((int)DataStore.Load(item.Type.ToString(), 0));
		}
		return true;
	}

	/// <summary>
	/// These keys and value types must match load, which casts the stored values back to int and
	/// bool.
	/// </summary>
	protected override void Save ()
	{
		foreach (var item in Achivments) {
			DataStore.Save (item.Type.ToString(), item.Number);
			DataStore.Save (item.Type+"P01",item.FirstPhase.Claimed);
			DataStore.Save (item.Type+"P02",item.SecondPhase.Claimed);
			DataStore.Save (item.Type+"P03",item.ThirdPhase.Claimed);
		}
	}
}
