/*
 * Shows how many bonus words are available and turns them into coins. The count is refreshed
 * whenever the bonus words or the game state change. A word found in the bonus list plays a glow.
 * Clicking opens the bonus window, but only during play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GUIStarButton : UIButton
{
	public Text CountText;
	 
	private Animator mAnimator;
	

	private void Start()
	{   

		mAnimator = GetComponentInChildren<Animator>();
		GamePlayManager.OnBonusWordChanged += OnBonusWordChanged;
		GamePlayManager.OnGameStateChanged += OnGameStateChanged;
		Change(GamePlayManager.Instance.AvailableBonusWords.Count);
		GamePlayManager.OnCreatedWordChecked += OnCreatedWordChecked;
	}

	private void OnDestroy()
	{
		GamePlayManager.OnBonusWordChanged -= OnBonusWordChanged;
		GamePlayManager.OnGameStateChanged -= OnGameStateChanged;
		GamePlayManager.OnCreatedWordChecked -= OnCreatedWordChecked;
	}

	void OnBonusWordChanged(List<string> word) {Change(GamePlayManager.Instance.AvailableBonusWords.Count);}

	void OnGameStateChanged(StateOfGame stateOfGame) {Change(GamePlayManager.Instance.AvailableBonusWords.Count);}

	void OnCreatedWordChecked(WordCheckResault checkResult, Word word, string dicWord) 
	{
		if(checkResult == WordCheckResault.FindInBonus)
		{

			// The animator is looked up among the children and may be missing, so every trigger
			// call checks for it.
			if(mAnimator != null)
			mAnimator.SetTrigger("Glow");
			
		}
	   
	}

	int mLastCount;
	private void Change(int amount)
	{
		if(mAnimator != null)
		mAnimator.SetTrigger("Add");
	   // A count of zero or less shows empty text. The star sound plays only when the count is not
	   // zero and has risen since the last call.
	   CountText.text = amount <= 0 ? string.Empty : amount.ToString();
	   if(amount != 0 && amount > mLastCount)
	   {
		   SoundManager.Instance.PlayGetStar();
	   }
	   mLastCount = amount;
	}

	   
   public void Claim()
	{ 
		StartCoroutine(Claiming()); 
	}
  
     public void OnClick()
     {
	    if(GamePlayManager.Instance.GameState == StateOfGame.Game)
		GUIManager.Instance.OpenBonusWindow();
	 }

	 private IEnumerator Claiming()
	 {
		 // Counts down one word every 0.1 seconds of real time, so the countdown ignores time
		 // scale. Each step gives one coin. With 3 words the display shows 2, 1, then empty, 3
		 // coins are added, and the button hides. The count only goes down, so no star sound
		 // plays.
		 int i = 1; 
		 int count = GamePlayManager.Instance.AvailableBonusWords.Count;
		 while(i <= count)
		 {
			 Change(count - i);
			 Player.Instance.AddCoinWithDrop(1 , transform.position);
			 yield return new WaitForSecondsRealtime(.1f);
			 i++;
		 }
		 Show(false , true); 
	 }
 
}
