/*
 * Displays one crossword cell and tracks its state: whether its letter exists in the layout,
 * whether the cell is shown, and whether it is claimed, hinted or carries a coin. SetLetter resets
 * a cell to unclaimed, unhinted and hidden. ChangeClaim and ShowHint then move it on; both pay the
 * cell's coin once when triggered during play, but drop it silently when isInit marks a restore.
 * Visual changes go through an Animator fetched lazily by the setup methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILetterCell : MonoBehaviour
{
    public Text LetterText;
    public GameObject Solvelayout;
    public GameObject AvailableLayout;
    public GameObject Coin;
    public Text HintText;
    public Vector2 Position;
    public GameObject RemainHint;
    public LetterExsist LetterExsist;
    public LetterActivation LetterActivation;
    
    private bool mHinted;
    private LetterState mCurrentLetterState = LetterState.UnClaim;
    private Theme mTheme;
    private Animator mAnimator;
    private LetterCellData mCell;
    private bool mHasCoin;

    public bool Hinted{ get {return mHinted;} }
    public LetterState CurrentLetterState { get {return mCurrentLetterState;} }
    public AlphabetLetters Letter { get { return mCell.letter; } }


    public void SetLetter(LetterCellData letter)
    {
        if(mAnimator==null)
        mAnimator = GetComponent<Animator>();

        mCell = letter;
        HintText.text = LetterText.text = letter.letter.ToString();
        SetAvailable(letter.isAvalable);
        ShowRemainHint(false);
        ShowHint(false);
        ChangeActivation(false);
        ChangeClaim(LetterState.UnClaim,true);
    }

     public void SetCoin(bool hasCoin)
    {
        Coin.SetActive(hasCoin);
        mHasCoin = hasCoin;
    }

    public void ChangeClaim(LetterState state, bool isInit)
    {
        if(mAnimator==null)
        mAnimator = GetComponent<Animator>();
        // The solved layout is refreshed even when the state is unchanged, so it always matches
        // the requested state.
        Solvelayout.SetActive(state == LetterState.Claim);
        // Returns before any animation or coin payout when the state is already set, so claiming
        // twice pays only once.
        if (state == mCurrentLetterState)
            return;
        mCurrentLetterState = state;
        if (state == LetterState.Claim) 
        {
            // During play the claim animates and pays the coin. On init the coin is just removed,
            // so restoring a claimed cell gives nothing.
            if(!isInit)
            Claim();
            else SetCoin(false);
        }
     
    }

    public void SetBsices(Vector2 pos)
    {
         if(mAnimator==null)
        mAnimator = GetComponent<Animator>();
        Position = pos;
        SetAvailable(false);
        // Set directly, with no animation and no Solvelayout change.
        mCurrentLetterState = LetterState.UnClaim;
    }

    /// <summary>
    /// mAnimator is not fetched here, so SetLetter, ChangeClaim, SetBsices or SetAvailable must
    /// have run before this call.
    /// </summary>
    public void ChangeActivation(bool active)
    {
        LetterActivation = active ? LetterActivation.Active : LetterActivation.DeActive;
        gameObject.SetActive(active);
        mAnimator.SetBool("Init", active);
    }

    public void SetAvailable(bool available)
    {

        if(mAnimator==null)
        mAnimator = GetComponent<Animator>();
        AvailableLayout.SetActive(available);
        // Only the coin graphic is hidden; mHasCoin keeps its value.
        Coin.SetActive(false);
        LetterExsist = available ? LetterExsist.Available : LetterExsist.UnAvailable;
    }

    public void SetColors(Theme theme)
    {
        mTheme = theme;
        HintText.color = theme.LetterColor;
        LetterText.color = theme.SelectetTextColor; 
        Solvelayout.GetComponent<Image>().color  = theme.ThemeColor;
        AvailableLayout.GetComponent<Image>().color = theme.CellColor;
        RemainHint.GetComponent<Image>().color = theme.UpositeCellColor;
    
    }

    public void ShowIsSolved(bool isVertical)
    {
        mAnimator.SetTrigger(isVertical? "ShowSolvedVer" : "ShowSolvedHor");
    }

    public void Claim()
    {
        mAnimator.SetTrigger("Climed");
        ClaimCoin();
    }

    public void ClaimCoin()
    {
        // SetCoin(false) clears mHasCoin, so each coin is awarded at most once.
        if (mHasCoin)
        {
            Player.Instance.AddCoinWithDrop(1, transform.position);
            SetCoin(false);
        }
    }

    /// <summary>
    /// isInit defaults to false, so a plain ShowHint(true) pays the cell's coin.
    /// </summary>
    public void ShowHint(bool show, bool isInit=false)
    {
        mHinted = show;
        HintText.gameObject.SetActive(show);
        if (show)
        {

            if (!isInit)
                ClaimCoin();
            else SetCoin(false);
        }
    }


    public void ShowRemainHint(bool show)
    {
        if(show)
        {
            mAnimator.SetTrigger("RemainHint");
        }
        RemainHint.SetActive(show);
    }

    public void Out()
    {
        mAnimator.SetTrigger("Out");
        mAnimator.SetBool("Init", false);
    }
   
}
