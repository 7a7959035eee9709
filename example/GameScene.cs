using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the Game scene the way the inspector wired it: GUIManager with its panels and windows,
/// the puzzle views, the game play and the pools and effects they use. The managers of Login
/// persist into it.
/// </summary>
public static partial class GameScene
{
	public static void Build()
	{
		var canvas = Make.Obj("Canvas");

		Make.Add<GamePlayManager>("GamePlayManager");

		// The header and footer start before the panels: the footer's first native banner request
		// is answered at once, and the game panel, still open then, must not have subscribed yet.
		// They go under the canvas after the panels.
		var header = BuildHeader(null);
		var footer = BuildFooter(null);

		// The panels are open in the scene, so their views wake with it; GUIManager's Start closes
		// them all before it opens the first one.
		var panels = new UIPanel[7];
		panels[(int)Panels.Menu] = BuildMenuPanel(canvas.transform);
		panels[(int)Panels.Game] = BuildGamePanel(canvas.transform);
		panels[(int)Panels.EndLevel] = BuildEndLevelPanel(canvas.transform);
		panels[(int)Panels.StageMenu] = BuildStagePanel(canvas.transform);
		panels[(int)Panels.LevelMenu] = BuildLevelPanel(canvas.transform);
		panels[(int)Panels.DailyChalenge] = BuildDailyPanel(canvas.transform);
		panels[(int)Panels.Event] = BuildEventPanel(canvas.transform);

		header.transform.SetParent(canvas.transform, false);
		footer.transform.SetParent(canvas.transform, false);

		var setting = BuildSettingWindow(canvas.transform);
		var shop = BuildShopWindow(canvas.transform);
		var video = BuildVideoWindow(canvas.transform);
		var promotion = BuildPromotionWindow(canvas.transform);
		var cast = Window<UICastWindow>("CastWindow", canvas.transform, "CastCloseButton");
		Make.Text("CastTitle", cast.transform, "سازندگان بازی");
		var rateUs = BuildRateUsWindow(canvas.transform);
		var achivment = BuildAchivmentWindow(canvas.transform);
		var noAds = BuildNoAdsWindow(canvas.transform);
		var dailyGift = BuildDailyGiftWindow(canvas.transform);
		var bonus = BuildBonusWindow(canvas.transform);
		var bullsEye = BuildBullsEyeWindow(canvas.transform);

		BuildTutorials(canvas.transform);
		BuildItemDropManager(canvas.transform);
		BuildFx(canvas.transform);

		var alerts = Make.Add<UIAlertManager>("AlertManager", canvas.transform);
		var alert = Make.Prefab("Alert").AddComponent<UIAlert>();
		alert.AlertText = Make.Text("AlertText", alert.transform);
		alerts.AlertPrefab = alert;

		var hypes = Make.Obj("HypeManager", canvas.transform);
		var hype = Make.Prefab("Hype").AddComponent<UIHype>();
		hype.HypeText = Make.Text("HypeText", hype.transform);
		// UIHypeManager's Awake builds its pool from HypePrefab, so the prefab is set before the
		// component can wake.
		hypes.AddComponent<UIHypeManager>().HypePrefab = hype;

		BuildBigReward(canvas.transform);

		var lines = Make.Add<LineManager>("LineManager", canvas.transform);
		var line = Make.Prefab("WordLine").AddComponent<UILine>();
		line.TitleText = Make.Text("LineTitle", line.transform);
		line.LetterPlaceParent = Make.Obj("LetterPlaces", line.transform);
		line.LetterPlacePref = Cell(Make.Prefab("LetterPlace"));
		lines.LinePref = line;

		var loading = Make.Add<Loading>("Loading", canvas.transform);
		loading.gameObject.AddComponent<CanvasGroup>().alpha = 0;
		loading.LoadingText = Make.Text("LoadingText", loading.transform);

		var lockOverLay = Make.Image("LockOverLay", canvas.transform);
		lockOverLay.gameObject.SetActive(false);

		// GUIManager goes last, so the header, footer and the rest have subscribed to its panel
		// changes by the time its Start opens the first panel.
		var gui = Make.Add<GUIManager>("GUIManager", canvas.transform);
		gui.AllPanels = panels;
		gui.CoinCounter = footer.CoinNumber;
		gui.BullsEyeWindow = bullsEye;
		gui.LockOverLay = lockOverLay.gameObject;
		gui.Setting = setting;
		gui.Header = header;
		gui.Footer = footer;
		gui.BonusWindow = bonus;
		gui.ShopWindow = shop;
		gui.VideoWindow = video;
		gui.PromotionWindow = promotion;
		gui.CastWindow = cast;
		gui.RateUsWindow = rateUs;
		gui.AchivmentWindow = achivment;
		gui.UINoAdsWindow = noAds;
		gui.DailyGiftWindow = dailyGift;
		gui.MenuThemColor = new Color(0.2f, 0.6f, 0.9f);
		gui.StageMenuColor = new Color(0.9f, 0.5f, 0.2f);
	}

	/// <summary>
	/// A Button on its own object with the component T beside it; onClick picks the handler of
	/// that component.
	/// </summary>
	static T ButtonWith<T>(string name, Transform parent, Func<T, UnityAction> onClick = null, string label = null) where T : Component
	{
		var button = Make.Button(name, parent, null, label);
		var component = button.gameObject.AddComponent<T>();
		if (onClick != null)
			button.onClick.AddListener(onClick(component));
		return component;
	}

	static UIDynamicText Dynamic(string name, Transform parent, string text = "")
	{
		return Make.Text(name, parent, text).gameObject.AddComponent<UIDynamicText>();
	}

	static T Window<T>(string name, Transform parent, string closeName) where T : UIWindow
	{
		var window = Make.Add<T>(name, parent, false);
		Make.Button(closeName, window.transform, window.Close, "بستن");
		return window;
	}

	static GridLayoutGroup Grid(string name, Transform parent, Vector2 cell, int columns)
	{
		var grid = Make.Add<GridLayoutGroup>(name, parent);
		grid.cellSize = cell;
		grid.spacing = new Vector2(6, 6);
		grid.constraintCount = columns;
		return grid;
	}

	/// <summary>
	/// One crossword cell: everything sits in the available layout, so a cell the level does not
	/// use shows nothing; the solved layout holds the letter, the hint text shows a revealed one, the
	/// remain mark the cells of the last word left.
	/// </summary>
	static UILetterCell Cell(GameObject cellObject)
	{
		var cell = cellObject.AddComponent<UILetterCell>();
		cellObject.AddComponent<Animator>();
		cell.AvailableLayout = Make.Image("Available", cell.transform).gameObject;
		var available = cell.AvailableLayout.transform;
		cell.RemainHint = Make.Image("RemainHint", available).gameObject;
		Make.Text("RemainMark", cell.RemainHint.transform, "؟");
		cell.HintText = Make.Text("Hint", available);
		cell.Solvelayout = Make.Image("Solved", available).gameObject;
		cell.LetterText = Make.Text("Letter", cell.Solvelayout.transform);
		cell.Coin = Make.Image("Coin", available).gameObject;
		return cell;
	}

	static UIChallengCup Cup(string name, Transform parent)
	{
		var cup = Make.Image(name, parent).gameObject.AddComponent<UIChallengCup>();
		cup.CupFill = Make.Image("CupFill", cup.transform);
		cup.MonthName = Dynamic("CupName", cup.transform);
		cup.ProgressText = Dynamic("CupProgress", cup.transform);
		return cup;
	}

	/// <summary>
	/// A day or event level button of the daily and event panels.
	/// </summary>
	static UIChalengeButton ChallengeButton(string name, Transform parent)
	{
		var button = ButtonWith<UIChalengeButton>(name, parent, b => b.Onclick);
		button.FillImage = Make.Image("Fill", button.transform);
		button.Number = Make.Text("Number", button.transform);
		button.GeneralLock = Make.Obj("GeneralLock", button.transform);
		button.DoneImage = Make.Image("Done", button.GeneralLock.transform);
		Make.Text("DoneText", button.DoneImage.transform, Passed);
		button.LockImage = Make.Image("Lock", button.GeneralLock.transform);
		Make.Text("LockText", button.LockImage.transform, Locked);
		button.ProgressAmount = Make.Image("Progress", button.GeneralLock.transform);
		return button;
	}
}
