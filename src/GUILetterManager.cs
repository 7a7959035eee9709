/*
 * Builds the circle of letter buttons for the selected level and tracks the letters being dragged
 * over. The selection is an ordered list of letters, and a matching list holds the lines taken
 * from a pool. OnBeginDrag adds the first letter. OnPointerEnter during a drag adds new letters,
 * or steps back one letter when the pointer returns to the one before the last. OnEndDrag sends
 * the word to GamePlayManager and clears everything. Static events report each stage, and Shuffle
 * swaps the letters' slots.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
public class GUILetterManager : MonoBehaviour
{  

		   public delegate void BeingDragCallBack();
		   public static event BeingDragCallBack OnDragBegined;

			public delegate void EndDragCallBack();
			public static event EndDragCallBack OnDragEnded;

		   public delegate void PointerEnterCallBack();
			public static event PointerEnterCallBack OnPointerEntered;

		   public delegate void AddLetterCallBack(GUILetter gUILetter);
			public static event AddLetterCallBack OnLetterAdded;

		   private static GUILetterManager mInstance;
			/// <summary>
			/// Holds the local slot positions recorded by SetLettersData, one for each letter.
			/// Shuffle hands these out again in a new order.
			/// </summary>
			private List<Vector3> mLettersLocalPoses = new List<Vector3>(); 
			public List<GUILetter> mLetterButtons = new List<GUILetter>(); 
			private List<GUILetter> mSelectedLetter = new List<GUILetter>(); 
			/// <summary>
			/// Holds one line for each selected letter. Every line except the last joins two
			/// letters. The last line starts at the newest letter and is left in the state that
			/// follows the pointer.
			/// </summary>
			private List<DrawingLine> mDrawLines =   new  List<DrawingLine>(); 
			private List<ShuffelLetter> mShuffles =  new  List<ShuffelLetter>(); 
			public DrawingLine LinePrefabs;
			public GUILetter LetterPref;
			public GameObject PositionObject;
			public GameObject RotateObject;
			public bool IsDraged;
			public GameObject LinesParrent;
			private Animator mAnimator;
			public static GUILetterManager Instance
			{
				get
				{
					return mInstance;
				}
			}
			private Pool mLinesPool;
			private Theme mThem;

			public Sprite BlackCircle; 
		   public Sprite WhiteCircle; 

			private void Awake()
			{
				mInstance = this;
			}
			
			/// <summary>
			/// Gives the number of letter buttons not yet in the current selection.
			/// </summary>
			public int RemainLetter
		   {
			   get
			   {
				   return mLetterButtons.Count - mSelectedLetter.Count;
			   }
		   }

			private void Start()
			{
				// The line pool is created here, so DrawAline only works after Start has run.
				mLinesPool = LinesParrent.AddComponent<Pool>();
				mLinesPool.SetData(LinePrefabs.gameObject);
			}

			public void DrawAline(GUILetter letter)
			{
				 // Uses mThem, which is set only by SetLettersData, so the wheel must be built
				 // before any line is drawn.
				 GameObject lineObject = mLinesPool.New();
				 DrawingLine line = lineObject.GetComponent<DrawingLine>();
				 mDrawLines.Add(line);
				 line.Draw(letter , mThem.ThemeColor);
			}

			public void BackToLinePool(DrawingLine line)
			{
				mLinesPool.BackToPool(line.gameObject);
			}

			/// <summary>
			/// Joins the selected letters in the order they were picked. With no selection it
			/// returns an empty string.
			/// </summary>
			public string CreatedWord
		   {
			   get
			   { 
				   string Word = string.Empty;
				   foreach(GUILetter guiLetter in mSelectedLetter)
					{
				   	    Word += guiLetter.Letter.ToString();
					} 
				   return Word ;
			   }
		   } 
		    
		        public void Shuffle_Oclick()
				{ 
					 Shuffle();
					 SoundManager.Instance.PlayShuffle();
				}

			    private void Shuffle()
				{
					 // Each pass picks at random from the slots not taken yet, which builds a
					 // permutation of the recorded positions.
					 List<Vector3> lettersPoses = new List<Vector3>();
					 for(int i = 0 ; i < mLettersLocalPoses.Count ; i++)
					{
						var notSelectdPoses = mLettersLocalPoses.Except(lettersPoses).ToList();
						Vector3 pos = notSelectdPoses[Random.Range(0, notSelectdPoses.Count)];
						lettersPoses.Add(pos);
					}
					mShuffles.Clear();
					for(int i = 0 ; i < mLetterButtons.Count ; i++)
					{
						// Letter i is given the slot at index i of the permutation.
						mShuffles.Add(new ShuffelLetter(mLetterButtons[i] , lettersPoses[i]));
					}
					StartCoroutine(ShufflelMove());
				}

				private IEnumerator ShufflelMove()
				{
				bool hasMoved = false;
				foreach(ShuffelLetter shuffle in mShuffles)
				{
				    if(!shuffle.IsNotMoving)
					{
					   shuffle.Letter.Move(shuffle);
					   hasMoved = true;
					}
				}

				// If no pair reports movement, the shuffle runs again, and so does its sound,
				// until some letter moves.
				if(!hasMoved)
				{
					Shuffle_Oclick();
				}
				yield return new WaitForEndOfFrame();
				} 
			
			public void AddLetters(GUILetter letter)
			{
					// Pins the end of the previous trailing line on this letter before a new line
					// is drawn starting from it.
					if(mDrawLines.Count > 0 )
					{  
						   mDrawLines.Last().FixIt(letter);
					}
				    DrawAline(letter); 
			        letter.ChangeState(true); 
					mSelectedLetter.Add(letter);
					// The sound index is the letter's place in the selection, so the first letter
					// plays sound 0.
					SoundManager.Instance.PlayLetterSound(mSelectedLetter.Count - 1);
					GamePlayManager.Instance.SetCreateWord(CreatedWord);
					if(OnLetterAdded != null)
					OnLetterAdded(letter);

					 
			}
			
			#region LetterActions
			public void OnBeginDrag(GUILetter letter)
			{ 
			    
				if(OnDragBegined != null)
					OnDragBegined();
				AddLetters(letter);
				
				IsDraged = true;
				
			}
			
			/// <summary>
			/// The word is only checked if a drag actually began, and the flag is always reset
			/// afterwards.
			/// </summary>
			public void OnEndDrag(GUILetter letter)
			{  
				if(OnDragEnded != null)
					OnDragEnded();
				if(IsDraged)
				{
					
					CheckForTarget();
					
				}
				IsDraged = false;
			}
			
			public void OnPointerEnter(GUILetter letter)
			{   
 
				if(OnPointerEntered != null)
					OnPointerEntered();

				  // Entering a letter that is already selected may undo a step. An unselected
				  // letter is only added while a drag is going on.
				  if(letter.IsAdded)
				  {
					   CheckForDelete(letter);
				  }
				   else 
				   {

					if(IsDraged)
					{ 
						   AddLetters(letter);
					}

				   }
				 
			}
			#endregion
			


			#region  ActionMechanism

			public void SetLettersData()
			{ 
				Level level = GameManager.Instance.SelectedLevel;
				mLettersLocalPoses.Clear();
 
				// Takes the absolute difference between the level's letter count and the current
				// buttons. With 5 buttons and 7 letters, 2 buttons are created. With 8 buttons and
				// 6 letters, the last 2 are destroyed.
				int nubmbeToUpdate =  level.Letters.Count > mLetterButtons.Count? level.Letters.Count - mLetterButtons.Count : mLetterButtons.Count - level.Letters.Count;
				if(level.Letters.Count > mLetterButtons.Count)
				{
						for(int i = 0 ; i < nubmbeToUpdate ; i++)
					{
						
						GUILetter letter = Instantiate(LetterPref , transform);
						mLetterButtons.Add(letter);

					}
				}
				else 
				{

						for(int i = 0 ; i < nubmbeToUpdate ; i++)
						{
							GUILetter letter = mLetterButtons[mLetterButtons.Count - 1]; 
							mLetterButtons.Remove(letter);
							Destroy(letter.gameObject);
						}
						
				}
				RotateObject.transform.rotation = Quaternion.identity;
				// Pushes the anchor outward for larger wheels. With 7 letters y = 215 + 12 × 2 =
				// 239. With 5 or fewer letters it stays at 215.
				PositionObject.transform.localPosition = new Vector3(0,  215  + Mathf.Max(0 , (12) * (mLetterButtons.Count - 5)));
				for(int i = 0 ; i < mLetterButtons.Count ; i ++ )
				{      
					
					// Each letter is placed at the anchor's world position. The anchor then
					// rotates by 360 divided by the count, so with six letters each step is 60°.
					mLetterButtons[i].transform.position = PositionObject.transform.position;
					 // The local position is stored before the anchor turns, and it becomes this
					 // letter's shuffle slot.
					 mLettersLocalPoses.Add(mLetterButtons[i].transform.localPosition);
					mLetterButtons[i].SetLetter(level.Letters[i]);
					RotateObject.transform.Rotate(new Vector3(0 , 0, 1) , 360f / level.Letters.Count) ;
				} 
				// This runs after SetLetter, because SetColors colors the Text that SetLetter
				// looks up.
				SetLetterAndCircleColor(GameManager.Instance.SelectedTheme);
			}

			public void CheckForDelete(GUILetter gUILetter)
			{
				// Only going back to the letter before the last counts, and at least two letters
				// must be selected for that index to exist. With a selection of A, B, C, entering
				// B deselects C, removes the line that trails from C, and sets the B–C line to
				// follow the pointer again.
				if(CreatedWord.Length > 1 &&  gUILetter == mSelectedLetter[mSelectedLetter.Count - 2])
				{
						mSelectedLetter[mSelectedLetter.Count - 1].ChangeState(false);
						mSelectedLetter.Remove(mSelectedLetter[mSelectedLetter.Count - 1]);

						mDrawLines[mDrawLines.Count - 1].ChangeState(DrawLineState.Deleted);
						mDrawLines.Remove(mDrawLines[mDrawLines.Count - 1]);
						mDrawLines[mDrawLines.Count - 1].ChangeState(DrawLineState.Moving);
						GamePlayManager.Instance.SetCreateWord(CreatedWord);
						SoundManager.Instance.PlayLetterCanceld();

				}
			}

			/// <summary>
			/// The word is checked first and then the selection and lines are cleared, so every
			/// word attempt starts empty.
			/// </summary>
			public void CheckForTarget()
			{ 
				GamePlayManager.Instance.CheckCreatedWord();
				ClearLineAndSelected();

			}

			private void SetLetterAndCircleColor(Theme theme)
			{ 
				 mThem = theme;
				 transform.GetComponent<Image>().sprite = theme.IsCellsWhite? WhiteCircle : BlackCircle;
				  foreach(var letter in mLetterButtons)
				  {
				      letter.SetColors(theme);
				  }
			}

			private void ClearLineAndSelected()
			{ 
				 
					foreach(var line in mDrawLines)
					{
						line.ChangeState(DrawLineState.Deleted);
					}
					mDrawLines.Clear();
					mSelectedLetter.Clear();
					  foreach(var letter in mLetterButtons)
					  {
						  letter.ChangeState(false);
					  }
 
			}
		#endregion
		/// <summary>
		/// The wheel is rebuilt from the selected level only when it is being shown. Hiding only
		/// changes the animator's Show flag.
		/// </summary>
		public void Show(bool show)
		{
				if(show)
				  SetLettersData();

			   if(mAnimator == null)
				  mAnimator = GetComponent<Animator>();

			   mAnimator.SetBool("Show" , show);
		}
		
	}
