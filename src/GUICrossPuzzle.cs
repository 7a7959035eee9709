/*
 * Drives the crossword grid: it gives a fixed set of child letter cells their grid positions,
 * shows the current level's cells, sizes the layout to the level's bounds and tracks which cells
 * are solved. SetCellsData, started through Show(true), must run before the lookup and solving
 * methods, since it fills the positions, the available-cell list and the cached children. Solved
 * state lives in two lists, the level's cells in mAvailableCels and the counted ones in
 * mSolvedLetter; their set difference drives hint eligibility and completion. SaveCells writes
 * hints and solved words into the record that SetCellsData replays.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

public class GUICrossPuzzle : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one other classes reach through Instance.
    /// </summary>
    private static GUICrossPuzzle mInstance;
    public float[] SizeOCells;
    /// <summary>
    /// Cells counted as solved; every read goes through Except, a set difference, so a cell listed
    /// twice counts once.
    /// </summary>
    private List<UILetterCell> mSolvedLetter = new List<UILetterCell>();
    private List<UILetterCell> mAvailableCels = new List<UILetterCell>();
    private UILetterCell[] mLetters;
    private GridLayoutGroup mGridLayout;
    private float mMinCellSize;

    /// <summary>
    /// Lets SetBasics run only once, so later levels keep the child list and the first cell width
    /// cached at the first initialization.
    /// </summary>
    private bool IsBasicsSets;

    public static GUICrossPuzzle Instance => mInstance;

    private void Awake()
    {
        mInstance = this;
    }

    private void SetBasics()
    {
        mGridLayout = GetComponent<GridLayoutGroup>();
        mLetters = gameObject.GetComponentsInChildren<UILetterCell>(true);
        mMinCellSize = mGridLayout.cellSize.x;
        IsBasicsSets = true;
    }

    /// <summary>
    /// True while at least one level cell is neither solved nor hinted, the same filter NeedHint
    /// applies.
    /// </summary>
    public bool isHintAvailable => mAvailableCels.Except(mSolvedLetter).ToList().Exists(x => !x.Hinted);

    /// <summary>
    /// Picks up to number distinct cells at random from the unsolved, unhinted ones; an empty list
    /// comes back when none qualify.
    /// </summary>
    public List<UILetterCell> NeedHint(int number)
    {
        List<UILetterCell> cells = mAvailableCels.Except(mSolvedLetter).ToList();
        cells = cells.Where(x => !x.Hinted).ToList();

        List<UILetterCell> hintedCells = new List<UILetterCell>();
        int hintCount = cells.Count >= number ? number : cells.Count;
        for (int index = 0; index < hintCount; index++)
        {
            // The int overload of Random.Range excludes its max, and each pick is removed, so
            // indexes stay in range and no cell repeats.
            var cell = cells[UnityEngine.Random.Range(0, cells.Count)];
            hintedCells.Add(cell);
            cells.Remove(cell);
        }
        return hintedCells;
    }

    private void Initialize()
    {
        if (!IsBasicsSets)
        {
            SetBasics();
        }
        var position = Vector2.one;
        for (int index = 0; index < mLetters.Length; index++)
        {
            // Lays children out 15 per row with 1-based coordinates: index 14 gives (15, 1), index
            // 15 gives ((15 + 2) % 16, 2) = (1, 2), index 30 gives (1, 3). Level cells are found
            // by equality with these positions, so level data must use the same scheme.
            position = new Vector2(
                ((index + (index / 15 + 1)) % 16),
                index / 15 + 1);

            mLetters[index].SetBsices(position);
        }

        mAvailableCels.Clear();
        mSolvedLetter.Clear();
    }

    public IEnumerator SetCellsData()
    {
        Initialize();

        foreach (var item in mLetters)
        {
            item.ChangeActivation(false);
        }

        Level level = GameManager.Instance.SelectedLevel;

        LastLevelData data = Player.Instance.LastSelectedLevel;

        // Normal levels read the player's last-level record; daily and event levels carry their
        // own saved record.
        if (level.TypeOfLevel == LevelType.Daily)
        {
            data = ((DailyLevel)level).SavedData;
        }
        else if (level.TypeOfLevel == LevelType.Event)
        {
            data = ((EventLevel)level).SavedData;
        }

        // A normal level's record is replayed only when it belongs to this level number; daily and
        // event records are always treated as matching.
        var dataIsSame = level.TypeOfLevel == LevelType.Normal ? data.Number == level.LevelNumber : true;

        SetCellsColors(GameManager.Instance.SelectedTheme);
        foreach (var cell in level.Cells)
        {
            // First throws when no child has the level cell's position, so every level cell must
            // fall on the 15-wide grid.
            var uiCel = mLetters.First(x => x.Position == cell.Pos);
            mAvailableCels.Add(uiCel);
            uiCel.SetLetter(cell);
            uiCel.SetCoin(cell.HasCoin);
        }

        var maxY = level.Cells.Max(y => y.Pos.y);
        var minY = level.Cells.Min(y => y.Pos.y);
        var maxX = level.Cells.Max(x => x.Pos.x);
        var minX = level.Cells.Min(x => x.Pos.x);

        // Non-cross puzzles count only 70% of their rows toward size, truncated; 5 rows give
        // (int)3.5 = 3.
        int y = level.TypeOPuzzle == PuzzleType.Cross ? (int)(maxY - minY + 1) :  (int)((maxY - minY + 1) * 0.7f);
        int x = (int)(maxX - minX + 1);
        // length selects the cell size: a 7-wide, 5-tall cross level gives max(7 - 2, 5) = 5, so
        // SizeOCells[2]. length must be at least 3 and below SizeOCells.Length + 3.
        var length = Mathf.Max(x - 2, y);
        mGridLayout.cellSize = Vector2.one * SizeOCells[length - 3];
        mGridLayout.constraintCount = x;
        // Non-cross puzzles use a vertical spacing of minus a third of a cell, so rows overlap;
        // cross puzzles keep 6 units.
        var space = level.TypeOPuzzle == PuzzleType.Cross ? 6f : -mGridLayout.cellSize.x / 3;
        mGridLayout.spacing = new Vector2(6f, space);

        foreach (var item in mLetters)
        {
            if (item.Position.x <= maxX && item.Position.x >= minX && item.Position.y <= maxY && item.Position.y >= minY)
            {
                item.ChangeActivation(true);
                if (item.LetterExsist == LetterExsist.Available)
                {
                    // Pauses 1/count seconds of unscaled time after each cell marked Available,
                    // count being the level's cells; 20 cells give 0.05 s each.
                    yield return new WaitForSecondsRealtime(1 / (float)mAvailableCels.Count);
                }
            }
        }

        if (dataIsSame)
        {
            if (data.SolvedWordsIndex != null)
            {
                foreach (var index in data.SolvedWordsIndex)
                {
                    // isInit true both lists and visually claims each replayed word's
                    // still-unclaimed cells.
                    SolveAWord(GameManager.Instance.SelectedLevel.Words[index], true);
                }
            }
            if (data.HintedCells != null)
            {
                foreach(var item in data.HintedCells)
                {
                    // Saved hints are shown again; First throws if a saved position matches no
                    // child.
                    mLetters.First(x=>x.Position == item).ShowHint(true, true);
                }
            }
        }

        // Runs after the saved state is replayed, so a restored level can complete, or reveal its
        // last word, at once.
        GamePlayManager.Instance.CheckForComplete();
    }

    public void SolveAll()
    {
        foreach (var item in mAvailableCels)
        {
            item.ChangeClaim(LetterState.Claim, false);
            mSolvedLetter.Add(item);
        }
    }

    public void SolveAWord(Word word, bool isInit = false)
    {
        foreach (var item in FindLettersOfWord(word))
        {
            // Only cells still UnClaim are added; with isInit false their state is not changed
            // here.
            if (item.CurrentLetterState == LetterState.UnClaim)
            {
                mSolvedLetter.Add(item);
                if(isInit)
                    item.ChangeClaim(LetterState.Claim, true);
            }
        }
    }

    public void SolveACell(LetterCellData cell)
    {
        var uiCell = FindLetter(cell);
        uiCell.ChangeClaim(LetterState.Claim, false);
        // The Exists check keeps a cell from being listed twice when SolveACell repeats.
        if (!mSolvedLetter.Exists(x => x == uiCell))
        {
            mSolvedLetter.Add(uiCell);
        }
    }

    public bool CheckIsSolved(Word word)
    {
        // A word counts as solved once every cell is claimed, even if never typed, for example
        // when crossing words or SolveACell filled all its letters.
        foreach (var cell in word.CellLetters)
        {
            if (FindLetter(cell).CurrentLetterState == LetterState.UnClaim)
                return false;
        }

        return true;
    }

    public bool CheckForComplete()
    {
        if (mAvailableCels.Except(mSolvedLetter).ToList().Count <= 0)
            return true;

        return false;
    }

    public void ShowRemain(Word word)
    {
        StartCoroutine(ShowRemaining(word));
    }

    private IEnumerator ShowRemaining(Word word)
    {
        // Waits one unscaled second, then reveals a letter every 0.1 s of scaled time, so a zero
        // timescale stalls the letters but not the first wait.
        yield return new WaitForSecondsRealtime(1f);
        foreach (var item in FindLettersOfWord(word))
        {
            item.ShowRemainHint(true);
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void ShowSolved(Word word)
    {
        // Orientation comes from the first two cells, a nonzero y difference meaning vertical, so
        // the word needs at least two cells.
        bool isVertical = (word.CellLetters[0].Pos - word.CellLetters[1].Pos).y != 0;
        for (int index = 0; index < word.length(); index++)
        {
            FindLetter(word.CellLetters[index]).ShowIsSolved(isVertical);
        }
    }

    private void SetCellsColors(Theme theme)
    {
        foreach (var item in mLetters)
        {
            item.SetColors(theme);
        }
    }

    public List<UILetterCell> FindLettersOfWord(Word word)
    {
        List<UILetterCell> cells = new List<UILetterCell>();

        foreach (var item in word.CellLetters)
        {
            cells.Add(FindLetter(item));
        }

        return cells;
    }

    public UILetterCell FindLetter(LetterCellData letterCell)
    {
        // Linear search by position; returns null when no child sits there.
        foreach (var item in mLetters)
        {
            if (item.Position == letterCell.Pos)
                return item;
        }

        return null;
    }

    public void Show(bool show)
    {
        if(!show)
        {
            StartCoroutine(Outing());
        }
        else
        {
            StartCoroutine(SetCellsData());
        }
    }

    public IEnumerator Outing()
    {
        foreach (var item in mAvailableCels)
        {
            item.Out();
            // Spreads the exit over about 0.2 s of unscaled time, whatever the cell count.
            yield return new WaitForSecondsRealtime(0.2f / mAvailableCels.Count);
        }
    }

    /// <summary>
    /// Persists hints, solved word indexes and bonus words into the record that matches the level
    /// type, the same one SetCellsData reads back.
    /// </summary>
    public void SaveCells()
    {
        var level = GameManager.Instance.SelectedLevel;
        var hintedLetters = new List<Vector2>();
        var solvedWord = new List<int>();

        foreach (var item in from hint in mLetters where hint.Hinted select hint)
        {
            hintedLetters.Add(item.Position);
        }

        foreach (var item in GamePlayManager.Instance.SolvedWords)
        {
            // Each solved word is stored as its index in level.Words, the form SetCellsData and
            // GamePlayManager.Initialize use to look words up again.
            solvedWord.Add(level.Words.IndexOf(item));
        }


        switch (level.TypeOfLevel)
        {
            case LevelType.Normal:
                {
                    // Normal levels go to the player's single last-level record, keyed by level
                    // number; daily and event levels write into their own record.
                    Player.Instance.SetLastLevelData(level.LevelNumber,
                                                     GamePlayManager.Instance.AvailableBonusWords,
                                                     solvedWord,
                                                     hintedLetters);
                    break;
                }
            case LevelType.Daily:
                {
                    ((DailyLevel)level).SavedData.SetData(level.LevelNumber,
                                                    GamePlayManager.Instance.AvailableBonusWords,
                                                    solvedWord,
                                                    hintedLetters,
                                                    false);
                    break;
                }
            case LevelType.Event:
                {
                    ((EventLevel)level).SavedData.SetData(level.LevelNumber,
                                                    GamePlayManager.Instance.AvailableBonusWords,
                                                    solvedWord,
                                                    hintedLetters,
                                                    false);
                    break;
                }
        }
    }
}
