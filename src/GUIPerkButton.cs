/*
 * Shows and uses the perk matching Type. SetEanble looks the perk up and shows the button only
 * when it is unlocked. Refresh runs after every perk event and every checked word. It makes the
 * button clickable only when GUICrossPuzzle has a hint target. It shows the cost layout when the
 * perk has no charges, and the charge count otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIPerkButton : UIButton
{
  
  public PerksType Type;
  public Image Icon;
  public GameObject CostLayout;
  public GameObject ChargeLayout;
  public Text CostText;
  public Text ChargeText;
  
  private Perk mPerk;
  private Button mButton;
  private Animator mAnimator;

  private void Start()
  {
	  GamePlayManager.OnCreatedWordChecked += OnCreatedWordChecked;
	 PerkManager.OnPerkActived += OnPerkChanged;
	  PerkManager.OnPerkDeActived += OnPerkChanged;
	  PerkManager.OnPerkCharged += OnPerkChanged;
	   SetEanble();
  }

  private void OnDestroy()
  {
	  GamePlayManager.OnCreatedWordChecked -= OnCreatedWordChecked;
	  PerkManager.OnPerkActived -= OnPerkChanged;
	  PerkManager.OnPerkDeActived -= OnPerkChanged;
	  PerkManager.OnPerkCharged -= OnPerkChanged;
  }

  void OnPerkChanged(Perk perk) {Refresh();}

  void OnCreatedWordChecked(WordCheckResault checkResult, Word word, string dictonryWord )
  { 
		  Refresh();
	   
  }
  private void OnGameStateChanged(StateOfGame stateOfGame) 
  {
		if(stateOfGame == StateOfGame.Initialize)
         SetEanble();
	   
  }

  public void SetEanble()
  {   
	  mPerk = PerkManager.Instance.GetPerkWithType(Type);
	  // Both arguments to the inherited Show are the perk's unlocked state.
	  Show(!mPerk.IsLock , !mPerk.IsLock);
	  Icon.sprite  = mPerk.Icon;
	  
	   Refresh();
  }

  public void BoldIt()
  {
	  if(mAnimator == null)
	   mAnimator = GetComponent<Animator>();
	   mAnimator.SetTrigger("bold");
  }

     public void On_Click()
     {	
	      // When no hint is available, an alert is shown and nothing is used or charged.
	      if(!GUICrossPuzzle.Instance.isHintAvailable)
		  {
			  UIAlertManager.Show("خانه ای برای نمایش موجود نیست");
			  return;
		  }
		  if(Type == PerksType.BullsEye)
		  {
				 // BullsEye does not use the perk directly. It opens a window when the perk is
				 // available. Otherwise a question dialog opens, and confirming it opens the shop.
				 if(mPerk.PerkAvaialble)
				 {
					GUIManager.Instance.OpenBullsEyeWindow();
				 }
				 else 
				 UIManager.Instance.CreateDialogBox(DialogType.Question, "سکه شما کافی نیست،آیا مایل هستید از فروشگاه ما دیدن کنید؟" , () => {GUIManager.Instance.OpenShopWindow();} , null );
		  }
		  else 
		  {
				mPerk.Use();
		  }
		  
	 }


	 private void Refresh()
	 {
		 if(mButton == null)
			mButton = GetComponent<Button>();

		 mButton.interactable  = GUICrossPuzzle.Instance.isHintAvailable;
		 // Exactly one of the two layouts is shown. With ChargeCount 0 the cost text is visible.
		 // With 3, the charge layout shows "3".
		 CostLayout.SetActive(mPerk.ChargeCount <= 0);
		 ChargeLayout.SetActive(mPerk.ChargeCount > 0);
		 CostText.text = mPerk.Cost.ToString();
		 ChargeText.text = mPerk.ChargeCount.ToString();
	 }
}
