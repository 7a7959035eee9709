/*
 * Controls one letter button on the word wheel. Pointer events are passed to the GUILetterManager
 * singleton, which decides what to do. The button keeps a selected flag that drives its highlight,
 * the size of its trigger and its text color. It also slides to a new slot when the letters are
 * shuffled. SetLetter must run before SetColors, because it finds the Text component that
 * SetColors colors. SetColors in turn supplies the theme that ChangeState reads.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GUILetter : MonoBehaviour
{
		 
		public AlphabetLetters Letter;
		public GameObject SelectedGameObject;
		public GameObject Trigger;

		/// <summary>
		/// Reports the same flag that ChangeState sets, so it is true while the letter is part of
		/// the word being dragged.
		/// </summary>
		public bool IsAdded
		{ 
			get
			{
				return mIsSelected;
			}

		} 

		#region Buttom_Actions

		public void OnBeginDrag()
		{
				GUILetterManager.Instance.OnBeginDrag(this);
		}

		public void OnEndDrag() 
		{
				GUILetterManager.Instance.OnEndDrag(this);
		}

		public void OnPointerEnter()
		{
				 GUILetterManager.Instance.OnPointerEnter(this);
		}

		#endregion



		public void ChangeState(bool isSelected)
		{ 

			mIsSelected = isSelected;
			SelectedGameObject.SetActive(isSelected);
			// A selected letter has its trigger at half size, which shrinks the area that can fire
			// pointer events for it.
			Trigger.transform.localScale = isSelected ? Vector2.one / 2 : Vector2.one ; 
			mLetterText.color = IsAdded ? mTheme.SelectetTextColor : mTheme.LetterColor;

		}

		public void SetLetter(AlphabetLetters let)
		{  

			// The Text is looked up once, on first use, and it includes inactive children.
			if (mLetterText == null)
          mLetterText = GetComponentInChildren<Text>(true);
			
			Letter = let;
			mLetterText.text =  Letter.ToString(); 
		} 

		/// <summary>
		/// Moves in a straight line from LastPos toward TargetPos over 0.2 seconds. After 0.1
		/// seconds the letter is halfway there.
		/// </summary>
		public IEnumerator Moveing()
		{
				Vector3 direction = mShuffelLetter.TargetPos - mShuffelLetter.LastPos;
				float elapsedTime = 0;
				float time = 0.2f;

				while(elapsedTime < time)
				{
				   Vector3 newPos = (elapsedTime / time) * direction ; 
				   transform.localPosition =  mShuffelLetter.LastPos + newPos;
					elapsedTime += Time.deltaTime;
					yield return new WaitForEndOfFrame();
				}

				yield return new WaitForEndOfFrame();

				// The loop stops before the fraction reaches 1, so this snaps the letter exactly
				// onto its slot.
				transform.localPosition = mShuffelLetter.TargetPos;
				
		} 

		public void Move(ShuffelLetter  shuffelLetter)
		{
					mShuffelLetter = shuffelLetter;
					// Stopping running coroutines lets a new shuffle cancel a slide that is still
					// in progress.
					StopAllCoroutines();
					StartCoroutine(Moveing());
		} 


		public void SetColors(Theme theme)
		{  
			SetSize();
			mTheme = theme;
			// Expects at least two Images under SelectedGameObject. The first gets the theme color
			// and the second the same color at half alpha.
			var imgs = SelectedGameObject.GetComponentsInChildren<Image>(); 
			imgs[0].color = theme.ThemeColor;
			imgs[1].color = new Color(theme.ThemeColor.r , theme.ThemeColor.g , theme.ThemeColor.b , .5f);
			mLetterText.color = mTheme.LetterColor;
		}

		private void SetSize()
		{ 
			// With 6 letters the scale is 0.93, and each extra letter takes off 0.07, down to 0.65
			// at 10. Any other count keeps full size.
			switch(GameManager.Instance.SelectedLevel.Letters.Count)
			{
				 case 6:
					 transform.localScale = Vector3.one * .93f;
					break;
				 case 7:
						transform.localScale = Vector3.one * .86f;
					break;
				 case 8:
						transform.localScale = Vector3.one * .79f;
					break;
				 case 9:
						transform.localScale = Vector3.one * .72f;
					break;
					case 10:
						transform.localScale = Vector3.one * .65f;
					break;
				 default:
						transform.localScale = Vector3.one * 1;
						break;
			}
		}

		private ShuffelLetter mShuffelLetter;
		private Text mLetterText;
		private Theme mTheme;
		private string mAlphabet;
		private bool mIsSelected; 

}
