using UnityEngine;

/// <summary>
/// Lives on the root object of the Login scene and is kept across scenes. It holds the level being
/// played and announces, once the DataStore has loaded, that the game can start.
/// </summary>
public class GameManager : MonoBehaviour
{
	public delegate void GameStartedCallBack();
	public static event GameStartedCallBack OnGameStarted;

	private static GameManager mInstance;
	private Level mSelectedLevel;

	public static GameManager Instance
	{
		get
		{
			return mInstance;
		}
	}

	public Level SelectedLevel
	{
		get
		{
			return mSelectedLevel;
		}
	}

	/// <summary>
	/// The theme of the selected level, picked the way UIGamePanel picks the background.
	/// </summary>
	public Theme SelectedTheme
	{
		get
		{
			switch (mSelectedLevel.TypeOfLevel)
			{
				case LevelType.Daily:
					return DailyChalengeManager.Instance.GetMonth(((DailyLevel)mSelectedLevel).TypeOfMonth).Colors.ThemOfMonth;
				case LevelType.Event:
					return EventManager.Instance.CurrentEvent.Theme.ThemOfMonth;
				default:
					return ((CrossLevel)mSelectedLevel).Stage.StageThem;
			}
		}
	}

	private void Awake()
	{
		mInstance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Wired to DataStore.LoadFinishedAction.
	/// </summary>
	public void GameStarted()
	{
		if (OnGameStarted != null)
			OnGameStarted();
	}

	public void SetSelectedLevel(Level level)
	{
		mSelectedLevel = level;
	}

	/// <summary>
	/// Only a puzzle in play on the game panel is saved, so the saves made while a level is being
	/// restored, or before its grid is shown, do not overwrite its record.
	/// </summary>
	public void SaveCurrentPuzzle()
	{
		if (GamePlayManager.Instance != null && GamePlayManager.Instance.GameState == StateOfGame.Game && GUIManager.Instance.CurrentPanel == Panels.Game)
			GUICrossPuzzle.Instance.SaveCells();
	}

	public void Exit()
	{
		Application.Quit();
	}
}
