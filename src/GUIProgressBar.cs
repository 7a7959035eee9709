/*
 * Shows the stage progress at the end of a level and hands out the stage gift. Show must run
 * first, because it stores the end-level screen, the maximum, the last progress number and the
 * gift. Count then animates one step of progress if any is available. On the last level of a stage
 * it swaps the bar for the gift layout. In every case it finishes by calling ShowButton on the
 * end-level screen. CLaim gives the gift and moves to the next level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GUIProgressBar : MonoBehaviour
{
   public Image Fill;
   public UIDynamicText StageName;
   public UIDynamicText ProgressText;
   public GameObject GiftLayout;
   public Image BigIconOfGift;
   public Text CoinAmount;
   public Text PerkAmount;
   public GameObject Clouds;
   public GameObject ProgressLayout;
   public GameObject CoinLayout;
   /// <summary>
   /// Length of the fill animation in seconds.
   /// </summary>
   private float mProgressTime = 1;
   
   private float mMax;
   private float mLast;

   private GUIEndLevel mEndLevel;
   private bool mIsLastLevelOfStage;
   private Reward mGift;
   public bool IsGiftAvalable
   {
	   get
	   {
		   return mIsLastLevelOfStage && ProgressGiftManager.Instance.IsProgressAvailable(LevelManager.Instance.CurrentLevel);
	   }
   }

   public void Show(GUIEndLevel endLevel)
   {  
	   Clouds.SetActive(true);
	   Clouds.GetComponent<Animator>().SetBool("Out" , false);
	   ProgressLayout.SetActive(true);
	   GiftLayout.SetActive(false);
	   mEndLevel = endLevel;
	   gameObject.SetActive(true); 
	   CrossLevel crossLevel = LevelManager.Instance.CurrentLevel;
	   mMax = ProgressGiftManager.Instance.ProgressFillCount(crossLevel);
	   mLast = ProgressGiftManager.Instance.ProgressNumber(crossLevel);
	   // If progress is still to be counted, the bar starts one step short. With a maximum of 10
	   // and a last number of 3, it starts at 0.3 and Conting fills it to 0.4. Otherwise it
	   // already shows 0.4.
	   Fill.fillAmount =ProgressGiftManager.Instance.IsProgressAvailable(crossLevel)? mLast / mMax : (mLast + 1) / mMax;
	   mIsLastLevelOfStage = LevelManager.Instance.CurrentLevel.IsLastLevelofStage;
	   mGift = ProgressGiftManager.Instance.GetGiftOfStage(crossLevel.Stage.TotalNumber);
	   StageName.Change(LevelManager.Instance.CurrentLevel.Stage.Name);
	   PerkAmount.text = mGift.Amount.ToString() + " " +  mGift.Name;
	   CoinAmount.text = mGift.Amount.ToString(); 
	   // A coin gift shows the coin layout. Any other gift shows its amount and name as text.
	   CoinLayout.SetActive(mGift.TypeOfGift == RewardType.Coin);
	   PerkAmount.gameObject.SetActive(mGift.TypeOfGift != RewardType.Coin);
	   BigIconOfGift.sprite = mGift.Icon;
	   ProgressText.Change(ProgressGiftManager.Instance.IsProgressAvailable(crossLevel) ?  mLast + "/" +  mMax : (mLast + 1) + "/" + mMax);
   }

   private IEnumerator Conting()
   {
		if(ProgressGiftManager.Instance.IsProgressAvailable(LevelManager.Instance.CurrentLevel))
		   {
			float elapsedTime = 0;
			SoundManager.Instance.PlayRainbowFill();
			while(elapsedTime < mProgressTime)
			{
			   	// Adds one step linearly over mProgressTime. Halfway through, a maximum of 10 and
			   	// a last number of 3 give 0.35.
			   	Fill.fillAmount = mLast / mMax + (1 / mMax) * (elapsedTime / mProgressTime);
				yield return new WaitForEndOfFrame();
				elapsedTime += Time.deltaTime;
			}
			// Snaps to the exact final fraction, because the loop ends below it.
			Fill.fillAmount = (mLast + 1) / mMax;
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.PlayProgressNumberChange();
			StageName.Change(LevelManager.Instance.CurrentLevel.Stage.Name , true);
			yield return new WaitForSeconds(0.2f);
			SoundManager.Instance.PlayProgressNumberChange();
			ProgressText.Change(IsGiftAvalable ? "تمام شد" : (mLast + 1) + "/" + mMax, true);
			yield return new WaitForSeconds(1F);
			if(mIsLastLevelOfStage)
			{
				 ProgressLayout.SetActive(false);
				 Clouds.GetComponent<Animator>().SetBool("Out" , true);
				 yield return new WaitForSeconds(1F);
				 Clouds.SetActive(false);
				 SoundManager.Instance.PlayShowReward();
				 GiftLayout.SetActive(true);
				 yield return new WaitForSeconds(0.5f);
			}
		   }
		   
		   // Runs whether or not progress was animated, so the end-level screen always gets its
		   // button.
		   mEndLevel.ShowButton(IsGiftAvalable);
	}


	public void Count()
	{ 
		 StartCoroutine(Conting());
	}

	public void CLaim()
	{
		StartCoroutine(Claiming());
	}

	private IEnumerator Claiming()
	{
		mGift.Claim(CoinAmount.transform.position , true);
		// A coin gift waits 2.3 seconds before moving on. Any other gift moves on at once.
		yield return new WaitForSeconds(mGift.TypeOfGift == RewardType.Coin ? 2.3f : 0);
		mEndLevel.Next();
	}
}
