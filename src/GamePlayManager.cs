/*
 * Holds the rules of a round: it restores saved solved and bonus words when a level starts, checks
 * each word the player builds against the level's words and the dictionary, and switches the game
 * state. Other parts follow it through four static events. ChangeGameState(Initialize) runs
 * Initialize, which itself moves to Game, so listeners see both states in turn; Complete is
 * reached from CheckForComplete once the puzzle reports every cell solved. Instance stays unset
 * when no GameManager exists, as Awake then loads the login scene instead.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
    private static GamePlayManager mInstance;
    private WordDictonry mWordDictonry;
    private List<string> mAvailableBonusWords = new List<string>();
    private List<Word> mSolvedWord = new List<Word>();
    private string mCreatedWord;
    private float mLastWordFindedTime;
    private StateOfGame mGameState;

    public static GamePlayManager Instance => mInstance;

    private void Awake()
    {
        if (GameManager.Instance == null)
        {
            Scenes.Login.Load();
            return;
        }
        mInstance = this;
    }

    public string CreatedWord => mCreatedWord;
    public List<string> AvailableBonusWords => mAvailableBonusWords;
    public List<Word> SolvedWords => mSolvedWord;
    public float lastWordFindedTime => mLastWordFindedTime;
    public StateOfGame GameState => mGameState;

    public static event GameStateChangeCallBack OnGameStateChanged;
    public static event BonusWordsChangecallBack OnBonusWordChanged;
    public static event CreatedWordChange OnCreatedWordChanged;
    public static event CreatedWordCheck OnCreatedWordChecked;

    private void Start()
    {
        mWordDictonry = FindObjectOfType<WordDictonry>();
    }

    public void StartTheGame()
    {
        ChangeGameState(StateOfGame.Initialize);
    }

    public void ChangeGameState(StateOfGame state)
    {
        // State is stored and the event raised before the state's handler runs, so Initialize
        // listeners fire before saved words are restored.
        mGameState = state;
        OnGameStateChanged?.Invoke(state);
        switch (state)
        {
            case StateOfGame.Initialize:
                Initialize();
                break;
            case StateOfGame.Complete:
                Complete();
                break;
            case StateOfGame.Game:
                break;
        }
    }

    private void Complete()
    {
        UIHypeManager.Instance.Show();
    }

    private void Initialize()
    {
        mLastWordFindedTime = Time.time;
        LastLevelData savedData = Player.Instance.LastSelectedLevel;
        Level currentLevel = GameManager.Instance.SelectedLevel;
        switch (currentLevel.TypeOfLevel)
        {
            case LevelType.Normal:
                {
                    // A normal level uses the player's record only when its number matches;
                    // otherwise it starts fresh.
                    if (currentLevel.LevelNumber != savedData.Number)
                        savedData = null;
                    else
                        savedData = Player.Instance.LastSelectedLevel;

                    break;
                }
            case LevelType.Daily:
                {
                    savedData = ((DailyLevel)currentLevel).SavedData;
                    break;
                }
            case LevelType.Event:
                {
                    savedData = ((EventLevel)currentLevel).SavedData;
                    break;
                }
        }

        // Clearing raises OnBonusWordChanged and saves, and each restored bonus word below does so
        // again.
        ResetBonusWords();
        mSolvedWord.Clear();
        if (savedData != null)
        {
            if (savedData.SolvedWordsIndex != null)
            {
                foreach (var index in savedData.SolvedWordsIndex)
                {
                    // Saved indexes point into level.Words, as GUICrossPuzzle.SaveCells writes
                    // them.
                    mSolvedWord.Add(GameManager.Instance.SelectedLevel.Words[index]);
                }
            }
            if (savedData.BonusWords != null)
            {
                foreach (var word in savedData.BonusWords)
                {
                    AddBonusWord(word);
                }
            }
        }

        ChangeGameState(StateOfGame.Game);
    }

    public void SetCreateWord(string word)
    {
        mCreatedWord = word;
        OnCreatedWordChanged?.Invoke(word);
    }

    public void CheckCreatedWord()
    {
        WordCheckResault resault = WordCheckResault.False;
        Word foundWord = null;
        // The dictionary form is taken before the length test and reaches listeners even for words
        // too short to check.
        string dicWord = mWordDictonry.CheckSpell(mCreatedWord);

        // Words of two letters or fewer always give False.
        if (mCreatedWord.Length > 2)
        {
            foreach (Word word in GameManager.Instance.SelectedLevel.Words)
            {
                if (!mSolvedWord.Exists(x => x == word))
                {
                    if (word.Check(mCreatedWord))
                    {
                        // A matching unsolved word whose cells crossing words already filled is
                        // FindInPuzzle and flashed; otherwise it is CorrectPuzzle with a hype
                        // check and a new find time. Either way it joins the solved list.
                        if (GUICrossPuzzle.Instance.CheckIsSolved(word))
                        {
                            resault = WordCheckResault.FindInPuzzle;
                            GUICrossPuzzle.Instance.ShowSolved(word);
                        }
                        else
                        {
                            resault = WordCheckResault.CorrectPuzzle;
                            HypeExtention.CheckForHype(word);
                            mLastWordFindedTime = Time.time;
                        }
                        foundWord = word;
                        mSolvedWord.Add(word);
                        GUICrossPuzzle.Instance.SolveAWord(word);
                        CheckForComplete();
                    }
                }
                else if (word.ToText() == mCreatedWord)
                {
                    // An already solved word typed again is FindInPuzzle and flashed again.
                    foundWord = word;
                    resault = WordCheckResault.FindInPuzzle;
                    GUICrossPuzzle.Instance.ShowSolved(word);
                }
            }

            // The bonus path runs only when the text matches no solved word, including one solved
            // just above. Duplicates are compared by dictionary form; a new valid word gives
            // CorrectBonus but is not added to the list here.
            if (!mSolvedWord.Exists(x => x.ToText() == mCreatedWord))
            {
                if (!AvailableBonusWords.Exists(x => x == dicWord))
                {
                    if (mWordDictonry.Check(mCreatedWord))
                    {
                        resault = WordCheckResault.CorrectBonus;
                    }
                }
                else
                {
                    resault = WordCheckResault.FindInBonus;
                    UIAlertManager.Show("این کلمه قبلا اضافه شده");
                }
            }
        }

        // Listeners always get the result, even False with a null word, and data is saved after
        // every check.
        OnCreatedWordChecked?.Invoke(resault, foundWord, dicWord);
        DataStore.Instance.SaveDatas();
    }

    public void AddBonusWord(string word)
    {
        mAvailableBonusWords.Add(word);
        ChangeBonusWord();
    }

    private void ChangeBonusWord()
    {
        DataStore.Instance.SaveDatas();
        OnBonusWordChanged?.Invoke(mAvailableBonusWords);
    }

    private void ResetBonusWords()
    {
        mAvailableBonusWords.Clear();
        ChangeBonusWord();
    }

    public void CheckForComplete()
    {
        // With every cell solved the game completes; otherwise, when one word is left by count,
        // its letters are revealed.
        if (GUICrossPuzzle.Instance.CheckForComplete())
        {
            ChangeGameState(StateOfGame.Complete);
        }
        else if (mSolvedWord.Count == GameManager.Instance.SelectedLevel.Words.Count - 1)
        {
            ShowLastRemainLetters();
        }
    }

    private void ShowLastRemainLetters()
    {
        List<Word> availableWords = new List<Word>();
        List<Word> unSolvedWrods = new List<Word>();
        Word remainWord = null;
        foreach (var word in GameManager.Instance.SelectedLevel.Words)
        {
            availableWords.Add(word);   
        }

        unSolvedWrods = availableWords.Except(mSolvedWord).ToList();

        // Confirms by set difference that exactly one word remains, since the count test does not
        // check which words were solved.
        if (unSolvedWrods.Count != 1)
            return;

        foreach (var item in GameManager.Instance.SelectedLevel.Words)
        {
            if(item == unSolvedWrods[0]) 
                remainWord = item;
        }

        GUICrossPuzzle.Instance.ShowRemain(remainWord);
    }

    public delegate void GameStateChangeCallBack(StateOfGame stateOfGame);
    public delegate void BonusWordsChangecallBack(List<string> words);
    public delegate void CreatedWordChange(string word);
    public delegate void CreatedWordCheck(WordCheckResault checkResult, Word word, string dictonryWord);
}
