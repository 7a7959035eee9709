/*
 * Holds the player's persistent state: coins, unlocked level, play count, no-ads flag, score and
 * the progress of the last selected level. Coin changes go through ChangeCoin, which notifies
 * listeners and saves; load and Save map the persisted fields to DataStore keys, storing lists as
 * a count key plus indexed item keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player : DataClient
{
    private static Player mInstance;
    public static Player Instance { get { return mInstance; } }
    public delegate void CoinChangeCallBack(int currentCoin, int lastCoin);
    public delegate void ScoreChangeCallBack(int score);
    public delegate void UnlockLevelChanged(int level);
    public static event CoinChangeCallBack OnCoinChanged;
    public static event ScoreChangeCallBack OnScoreChanged;
    public static event UnlockLevelChanged OnLevelUnlocked;
    private int mEncryptCoin = 0;
    private int mUnlockedLevel = 0;
    /// <summary>
    /// Upper bound for level numbers; SetLastLevelData and LevelManager clamp to it.
    /// </summary>
    private int mMaxLevel = 1460;
    private int mCurrentStage = 0;
    private int mNumberOfPlay = 0;
    private int mScore = 0;
    private bool mIsNoAds;
    private LastLevelData mLastSelectedLevel = new LastLevelData();
    void Awake()
    {
        mInstance = this;
    }

    public int Coin
    {
        get
        {
            return SecureInt.Decrypt(mEncryptCoin);
        }
        set
        {
            mEncryptCoin = SecureInt.Encrypt(value);
        }
    }

    public int UnlockedLevel
    {
        get
        {
            return mUnlockedLevel;

        }

        set
        {
            mUnlockedLevel = value;

        }
    }

    public int MaxLevel { get { return mMaxLevel; } }
    public int CurrentStage { get { return mCurrentStage; } }
    public int NumberOfPlay { get { return mNumberOfPlay; } }
    public LastLevelData LastSelectedLevel { get { return mLastSelectedLevel; } }
    public bool IsMaxLevel { get { return mMaxLevel <= mLastSelectedLevel.Number; } }
    public int Score { get { return mScore; } }
    public bool IsNoAds { get => mIsNoAds; }

    /// <summary>
    /// Coin isn't changed here; the amount and start position are passed to the drop manager.
    /// </summary>
    public void AddCoinWithDrop(int coin, Vector3 pos)
    {
        if (coin <= 0)
        {
            return;
        }
        UIItemDropedManager.Instance.DropCoin(pos, coin);
    }

    public void AddCoin(int coin)
    {
        SoundManager.Instance.CoinPlay(false);
        if (coin <= 0)
        {
            return;
        }
        ChangeCoin(coin + Coin);
    }
    
    /// <summary>
    /// An exact balance is enough: 10 coins pays 10, leaving 0. When short, nothing is deducted, a
    /// question dialog offers to open the shop, and false is returned.
    /// </summary>
    public bool Pay(int amount)
    {
        if (Coin >= amount)
        {
            ChangeCoin(Coin - amount);
            return true;
        }
        else
        {
            UIManager.Instance.CreateDialogBox(DialogType.Question, "سکه شما کافی نیست،آیا مایل هستید از فروشگاه ما دیدن کنید؟", () => { GUIManager.Instance.OpenShopWindow(); });
            return false;
        }
    }
    public void SetNoAds(bool noAds)
    {
        mIsNoAds = noAds;
    }
    void ChangeCoin(int amount)
    {
        // The old value is read before the write so listeners get both the new and previous
        // balance; each change saves all data.
        var last = Coin;
        Coin = amount;
        OnCoinChanged?.Invoke(Coin, last);
        DataStore.Instance.SaveDatas();
    }
    public void AddScore(int score)
    {
        mScore += score;
        OnScoreChanged?.Invoke(mScore);
    }
    /// <summary>
    /// Resets last-level progress to this level with null lists, and UnlockedLevel only grows: with
    /// 7 unlocked, 5 keeps 7 and 9 sets 9. The event fires with the given number either way.
    /// </summary>
    public void ChangeUnlockLevel(int levelNumber)
    {
        SetLastLevelData(levelNumber, null, null, null);
        UnlockedLevel = UnlockedLevel <= levelNumber ? levelNumber : UnlockedLevel;

        OnLevelUnlocked?.Invoke(levelNumber);
        DataStore.Instance.SaveDatas();
    }

    public void SetLastLevelData(int levelNumber, List<string> bonusWords, List<int> solvedWords, List<Vector2> hitedCells)
    {
        // Clamped, so 1500 is stored as 1460.
        mLastSelectedLevel.SetData(Mathf.Min(mMaxLevel, levelNumber), bonusWords, solvedWords, hitedCells);
    }

    void Start()
    {
        GameManager.OnGameStarted += OnGameStarted;
    }
    void OnGameStarted()
    {
        LastSelectedLevel.Populate(LevelType.Normal);
    }

    protected override bool load()
    {
        mIsNoAds = (bool)DataStore.Load("NoAds", false);
        // Each load adds one to the stored play count, which Save writes back.
        mNumberOfPlay = ((int)DataStore.Load("play", 0)) + 1;
        Coin = (int)DataStore.Load("coin", 0);
        // A negative stored balance is turned positive, e.g. -30 loads as 30.
        Coin = Coin < 0 ? -Coin : Coin;
        UnlockedLevel = Mathf.Max(1, (int)DataStore.Load("unlock", 1));
        mLastSelectedLevel = new LastLevelData();

        // The stored last level only decides whether saved progress applies: the level restored is
        // UnlockedLevel, and bonuses, solved words and hints are kept only when the stored last
        // equals it. Last 12 with 12 unlocked restores them; last 10 with 12 unlocked loads 12
        // with null lists.
        int lastLevel = (int)DataStore.Load("last", 1);
        var useCash = lastLevel == UnlockedLevel;
        lastLevel = UnlockedLevel;
        int bonusCount = (int)DataStore.Load("bonusCount", 0);
        int solvedCount = (int)DataStore.Load("solvedCount", 0);
        int hintCount = (int)DataStore.Load("hintCount", 0);
        List<string> bonuses = new List<string>();
        for (int i = 0; i < bonusCount; i++)
        {
            bonuses.Add((string)DataStore.Load("bonus" + i, string.Empty));
        }
        List<int> solved = new List<int>();
        for (int i = 0; i < solvedCount; i++)
        {
            solved.Add((int)DataStore.Load("solve" + i, 0));
        }
        List<Vector2> hints = new List<Vector2>();
        for (int i = 0; i < hintCount; i++)
        {
            // Hinted cells are stored as cell numbers and turned back into positions; Save uses
            // the reverse conversion.
            hints.Add(CellConvertor.ConverCellNumberToCellPosition((int)DataStore.Load("hint" + i, 0)));
        }
        SetLastLevelData(lastLevel, useCash?bonuses : null, useCash? solved : null, useCash ? hints : null);
        return true;
    }

    protected override void Save()
    {
        DataStore.Save("NoAds", mIsNoAds);
        DataStore.Save("play", mNumberOfPlay);
        DataStore.Save("coin", Coin);
        DataStore.Save("unlock", UnlockedLevel);
        // Runs before the last-level fields are written, so anything it changes in
        // LastSelectedLevel is part of this save.
        GameManager.Instance.SaveCurrentPuzzle();
        DataStore.Save("last", LastSelectedLevel.Number);
        // Counts are written next to the indexed items so load knows how many bonus, solve and
        // hint keys to read; keys beyond a count are not read.
        DataStore.Save("bonusCount", LastSelectedLevel.BonusWords.Count);
        DataStore.Save("solvedCount", LastSelectedLevel.SolvedWordsIndex.Count);
        DataStore.Save("hintCount", LastSelectedLevel.HintedCells.Count);
        for (int i = 0; i < mLastSelectedLevel.SolvedWordsIndex.Count; i++)
        {
            DataStore.Save("solve" + i, LastSelectedLevel.SolvedWordsIndex[i]);
        }
        for (int i = 0; i < mLastSelectedLevel.BonusWords.Count; i++)
        {
            DataStore.Save("bonus" + i, LastSelectedLevel.BonusWords[i]);
        }
        for (int i = 0; i < mLastSelectedLevel.HintedCells.Count; i++)
        {
            DataStore.Save("hint" + i, CellConvertor.ConverVectorToIntCellNumber(LastSelectedLevel.HintedCells[i]));
        }
    }


}
