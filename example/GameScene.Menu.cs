/*
 * Builds the menu side of the Game scene in code. Each Build method adds a panel, header, footer
 * or window component under the given parent, creates that component's child texts, images and
 * buttons, and stores them in its fields so the component can drive them later. Buttons get their
 * click handlers here, taken from the component being built or from the panel that owns it.
 * Repeated items come two ways: level, day and event slots are made up front in fixed counts,
 * while stage buttons, shop items and achievement cards are built once as prefabs and handed to
 * their panel or window. Labels that change at run time start empty, and only their Text is kept.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu side of the Game scene: the menu, stage, level, daily and event panels, the header and
/// footer and the windows they open.
/// </summary>
public static partial class GameScene
{
	/// <summary>
	/// The level grid is filled with this many buttons at build time rather than from a prefab, so
	/// this count fixes how many level slots the panel has to work with.
	/// </summary>
	const int LevelButtons = 20;
	/// <summary>
	/// Each level button gets this many letter texts, each with a UILevelLetter, named Letter1
	/// upward.
	/// </summary>
	const int LevelLetters = 7;
	/// <summary>
	/// One button per day: 31 covers the longest Solar Hijri month, the calendar Content.Challenges
	/// uses to number its daily levels.
	/// </summary>
	const int DayButtons = 31;
	/// <summary>
	/// Fixed number of event level slots built into the event grid; none come from a prefab.
	/// </summary>
	const int EventLevelButtons = 15;

	/// <summary>
	/// The lock and done pictures carry a word, so the screen dump tells a button's state.
	/// </summary>
	const string Locked = "قفل";
	/// <summary>
	/// Shown both on passed level buttons and on completed achievement cards, so both read the same
	/// word.
	/// </summary>
	const string Passed = "تمام";

	/// <summary>
	/// Passing true to GetComponentInChildren also searches inactive children and the button's own
	/// object, and returns the first Text found. This means the label is found even while the
	/// button is hidden.
	/// </summary>
	static Text LabelOf(Button button)
	{
		return button.GetComponentInChildren<Text>(true);
	}

	/// <summary>
	/// Each of the two boards is an image that gets its controller component afterwards; the
	/// board's button, texts and lock overlay are then assigned to that controller's fields.
	/// </summary>
	static UIMenuPanel BuildMenuPanel(Transform parent)
	{
		var panel = Make.Add<UIMenuPanel>("MenuPanel", parent);
		// The play button starts with an empty label, and only its Text is kept on the panel as
		// PlayText, so the panel can write the label itself.
		panel.PlayText = LabelOf(Make.Button("PlayButton", panel.transform, panel.Play_OnClick, ""));
		// GUIManager.Instance is read only when the lambda runs, so the singleton has to exist by
		// the time the button is pressed, not while the menu is being built.
		Make.Button("FreeCoinsButton", panel.transform, () => GUIManager.Instance.OpenVideoWindow(), "سکه رایگان");

		var daily = Make.Image("DailyBoard", panel.transform).gameObject.AddComponent<UIDailyChallengBoard>();
		Make.Text("DailyBoardTitle", daily.transform, "چالش روزانه");
		daily.TimeText = Make.Text("DailyTime", daily.transform);
		daily.StartButton = Make.Button("DailyStartButton", daily.transform, daily.OnClick, "").gameObject;
		// The lock overlay is a child image of the board and carries its own text, so showing or
		// hiding LockObject shows or hides that text with it.
		daily.LockObject = Make.Image("DailyLock", daily.transform).gameObject;
		Make.Text("DailyLockText", daily.LockObject.transform, "از مرحله ۸۱ باز می شود");
		daily.PasedColor = Color.green;
		daily.NormalColor = Color.white;

		var ev = Make.Image("EventBoard", panel.transform).gameObject.AddComponent<UIEventBoard>();
		ev.Title = Make.Text("EventTitle", ev.transform);
		ev.TimeText = Make.Text("EventTime", ev.transform);
		ev.ShowButton = Make.Button("EventShowButton", ev.transform, ev.Show_OnClick, "مشاهده").gameObject;
		ev.LockOverlay = Make.Image("EventLock", ev.transform).gameObject;
		ev.InEventColor = Color.white;
		ev.OutEventColor = Color.gray;
		ev.BeforEventColor = Color.yellow;
		ev.LatTimeInEventColor = Color.red;
		return panel;
	}

	static UIStagePanel BuildStagePanel(Transform parent)
	{
		var panel = Make.Add<UIStagePanel>("StagePanel", parent);
		Make.Text("StagesTitle", panel.transform, "بخش ها");
		panel.ContentParent = Grid("Stages", panel.transform, new Vector2(300, 120), 2).transform;

		// The stage button is built once as a prefab; its click, fill image, number, name and lock
		// all hang on the prefab object, and the panel gets the UIStageButton as
		// StageButtonPrefab.
		var prefab = Make.Prefab("StageButton");
		var stage = prefab.AddComponent<UIStageButton>();
		// The click goes to the UIStageButton on the same object, so each stage button handles its
		// own click.
		prefab.AddComponent<Button>().onClick.AddListener(stage.Stage_OnClick);
		stage.FillImage = prefab.AddComponent<Image>();
		stage.Number = Make.Text("StageNumber", prefab.transform);
		stage.Name = Make.Text("StageName", prefab.transform);
		stage.LockLayout = Make.Image("StageLock", prefab.transform).gameObject;
		Make.Text("StageLockText", stage.LockLayout.transform, Locked);
		panel.StageButtonPrefab = stage;
		return panel;
	}

	static UILevelPanel BuildLevelPanel(Transform parent)
	{
		var panel = Make.Add<UILevelPanel>("LevelPanel", parent);
		panel.TitleLable = Make.Image("LevelPanelTitle", panel.transform);
		// The stage title text is a child of the title image, so Title moves and hides with
		// TitleLable.
		panel.Title = Make.Text("StageTitle", panel.TitleLable.transform);
		panel.Frame = Make.Image("LevelFrame", panel.transform).GetComponent<RectTransform>();
		// The level grid sits inside the frame image rather than straight under the panel, and the
		// panel keeps both Frame and LevelLayout.
		panel.LevelLayout = Grid("Levels", panel.Frame, new Vector2(120, 120), 5);
		// Buttons are named LevelButton1 to LevelButton20 in order; the returned components are
		// not kept here and live as children of LevelLayout.
		for (int i = 1; i <= LevelButtons; i++)
			LevelButton("LevelButton" + i, panel.LevelLayout.transform);
		return panel;
	}

	/// <summary>
	/// A level of the stage: its number and its letters around a circle turned by LetterPoser.
	/// </summary>
	static UILevelButton LevelButton(string name, Transform parent)
	{
		// The selector returns the new UILevelButton's own Onclick, so each level button answers
		// its own click.
		var button = ButtonWith<UILevelButton>(name, parent, b => b.Onclick);
		button.Number = Make.Text("Number", button.transform);
		button.MiniCircle = Make.Image("MiniCircle", button.transform).gameObject;
		button.SelectLayout = Make.Image("Selected", button.transform).gameObject;
		Make.Text("SelectedText", button.SelectLayout.transform, "جاری");
		// The locked and passed images both sit under GeneralLock, so deactivating GeneralLock
		// hides both states at once, while each can still be toggled alone.
		button.GeneralLock = Make.Obj("GeneralLock", button.transform);
		button.LockLayout = Make.Image("Locked", button.GeneralLock.transform).gameObject;
		Make.Text("LockedText", button.LockLayout.transform, Locked);
		button.PassedLayout = Make.Image("Passed", button.GeneralLock.transform).gameObject;
		Make.Text("PassedText", button.PassedLayout.transform, Passed);
		button.LetterPoser = Make.Obj("LetterPoser", button.transform).transform;
		button.LetterPos = Make.Obj("LetterPos", button.LetterPoser).transform;
		// LetterPos sits 40 units above the pivot of LetterPoser, so turning LetterPoser swings it
		// along a circle of radius 40; that spot is where each letter is placed.
		button.LetterPos.localPosition = new Vector3(0, 40);
		var letters = Make.Obj("Letters", button.transform);
		// The letter texts are children of Letters, not of LetterPoser, so turning the poser does
		// not move them; they are not stored on the button here.
		for (int i = 1; i <= LevelLetters; i++)
			Make.Text("Letter" + i, letters.transform).gameObject.AddComponent<UILevelLetter>();
		return button;
	}

	static UIDailyChallengPanel BuildDailyPanel(Transform parent)
	{
		var panel = Make.Add<UIDailyChallengPanel>("DailyPanel", parent);
		panel.Title = Make.Text("MonthTitle", panel.transform);
		panel.Year = Make.Text("Year", panel.transform);
		panel.Progress = Make.Text("MonthProgress", panel.transform);
		// These selectors ignore the new UIButton and return the daily panel's handlers, so
		// next-month and previous-month clicks go to the panel.
		panel.Next = ButtonWith<UIButton>("NextMonthButton", panel.transform, b => panel.Next_OnClick, "ماه بعد");
		panel.Previous = ButtonWith<UIButton>("PreviousMonthButton", panel.transform, b => panel.Previous_OnClick, "ماه قبل");
		Cup("MonthCup", panel.transform);
		var days = Grid("Days", panel.transform, new Vector2(90, 90), 7);
		// Day buttons are named Day1 to Day31 and are built by the same ChallengeButton helper as
		// the event level slots.
		for (int i = 1; i <= DayButtons; i++)
			ChallengeButton("Day" + i, days.transform);
		return panel;
	}

	static UIEventPanel BuildEventPanel(Transform parent)
	{
		var panel = Make.Add<UIEventPanel>("EventPanel", parent);
		panel.Title = Make.Text("EventPanelTitle", panel.transform);
		panel.Progress = Make.Text("EventProgress", panel.transform);
		panel.Time = Make.Text("EventTimeLeft", panel.transform);
		panel.DescriptionField = Make.Image("EventDescription", panel.transform).gameObject;
		Make.Text("EventDescriptionText", panel.DescriptionField.transform);
		Cup("EventCup", panel.transform);
		var levels = Grid("EventLevels", panel.transform, new Vector2(90, 90), 7);
		// LevelFrame is the event grid's own RectTransform, the same object the event level
		// buttons are parented to.
		panel.LevelFrame = levels.GetComponent<RectTransform>();
		for (int i = 1; i <= EventLevelButtons; i++)
			ChallengeButton("EventLevel" + i, levels.transform);
		return panel;
	}

	static UIHeader BuildHeader(Transform parent)
	{
		var header = Make.Add<UIHeader>("Header", parent);
		// Header buttons share one row at y 600: back at x -300, levels at -200, achievements at
		// 100, exit at 200 and settings at 300.
		header.BackButton = BarButton("BackButton", header.transform, header.Back_OnClick, "بازگشت", new Vector3(-300, 600));
		header.LevelButton = BarButton("LevelsButton", header.transform, header.Levels_OnClick, "مراحل", new Vector3(-200, 600));
		header.Logo = Make.Image("HeaderLogo", header.transform).gameObject;
		header.AchivmentButton = BarButton("AchivmentButton", header.transform, header.Achivment_Onclick, "دستاوردها", new Vector3(100, 600));
		// The alert image is a child of the achievements button, so it moves with the button; its
		// text is a fixed exclamation mark.
		header.AchivmentAlert = Make.Image("AchivmentAlert", header.AchivmentButton.transform).gameObject;
		Make.Text("AchivmentAlertText", header.AchivmentAlert.transform, "!");
		header.ExitButton = BarButton("ExitButton", header.transform, header.Exit_OnClick, "خروج", new Vector3(200, 600));
		header.SettingButton = BarButton("SettingButton", header.transform, header.Setting_OClick, "تنظیمات", new Vector3(300, 600));
		// The no-ads badge is a UIButton added directly, and no click handler is given here.
		header.NoAds = Make.Add<UIButton>("NoAdsBadge", header.transform);
		Make.Text("NoAdsBadgeText", header.NoAds.transform, "بدون تبلیغ");
		return header;
	}

	/// <summary>
	/// Wraps a plain handler in a selector that ignores the new button, then sets the position, so
	/// the caller's onClick need not belong to the button being made.
	/// </summary>
	static UIButton BarButton(string name, Transform parent, UnityEngine.Events.UnityAction onClick, string label, Vector3 pos)
	{
		var button = ButtonWith<UIButton>(name, parent, b => onClick, label);
		button.transform.localPosition = pos;
		return button;
	}

	static UIFooter BuildFooter(Transform parent)
	{
		var footer = Make.Add<UIFooter>("Footer", parent);
		// The footer row sits at y -650: star at x -300, coin counter at 0 and shop at 300. The
		// star button answers with its own OnClick.
		var star = ButtonWith<GUIStarButton>("StarButton", footer.transform, s => s.OnClick);
		star.gameObject.AddComponent<Animator>();
		star.transform.localPosition = new Vector3(-300, -650);
		star.CountText = Make.Text("StarCount", star.transform);
		footer.StarButton = star;
		// The coin counter is a Text object given a UICounter, and the footer keeps the counter
		// rather than the Text.
		footer.CoinNumber = Make.Text("CoinCounter", footer.transform).gameObject.AddComponent<UICounter>();
		footer.CoinNumber.transform.localPosition = new Vector3(0, -650);
		footer.MarketButton = BarButton("ShopButton", footer.transform, footer.Shop_OnClick, "فروشگاه", new Vector3(300, -650));
		// The shared Promotion helper deactivates the button it builds, so this footer button
		// starts hidden.
		footer.PromotionButton = Promotion("MenuPromotionButton", footer.transform);
		return footer;
	}

	static UISettingWindow BuildSettingWindow(Transform parent)
	{
		var window = Window<UISettingWindow>("SettingWindow", parent, "SettingCloseButton");
		Make.Text("SettingTitle", window.transform, "تنظیمات");
		// Music, sound and quality start with empty labels and keep only their Text on the window,
		// so the window can write each label from its current setting.
		window.MusicText = LabelOf(Make.Button("MusicButton", window.transform, window.Music_OnClick, ""));
		window.SoundText = LabelOf(Make.Button("SoundButton", window.transform, window.Sound_OnClick, ""));
		window.QualityText = LabelOf(Make.Button("QualityButton", window.transform, window.Quality_OnClick, ""));
		// GUIManager.Instance is read at click time, not while the window is built.
		Make.Button("CastButton", window.transform, () => GUIManager.Instance.OpenCastWindow(), "سازندگان");
		return window;
	}

	static UIShopWindow BuildShopWindow(Transform parent)
	{
		var window = Window<UIShopWindow>("ShopWindow", parent, "ShopCloseButton");
		Make.Text("ShopTitle", window.transform, "فروشگاه");
		window.ContentParent = Grid("ShopItems", window.transform, new Vector2(500, 100), 1).transform;
		// ItemPrefab is a bare Button with title and price texts; it is only built here and is not
		// put into ShopItems.
		var item = Make.Prefab("ShopItem").AddComponent<Button>();
		Make.Text("ItemTitle", item.transform);
		Make.Text("ItemPrice", item.transform);
		window.ItemPrefab = item;
		Make.Button("NoAdsItemButton", window.transform, window.NoAds_OnClick, "حذف تبلیغات");
		Make.Button("RestoreButton", window.transform, window.Restore_OnClick, "بازیابی خرید");
		return window;
	}

	static UIVideoWindow BuildVideoWindow(Transform parent)
	{
		var window = Window<UIVideoWindow>("VideoWindow", parent, "VideoCloseButton");
		// CoinReward and the text below both say 50, so changing the reward means changing the
		// text too.
		window.CoinReward = 50;
		Make.Text("VideoText", window.transform, "با دیدن یک ویدیو ۵۰ سکه بگیرید");
		Make.Button("WatchButton", window.transform, window.Watch_OnClick, "دیدن ویدیو");
		return window;
	}

	static UiPromotionWindow BuildPromotionWindow(Transform parent)
	{
		var window = Window<UiPromotionWindow>("PromotionWindow", parent, "PromotionCloseButton");
		window.Banner = Make.Add<RawImage>("PromotionBanner", window.transform);
		window.Title = Make.Text("PromotionTitle", window.transform);
		window.Description = Make.Text("PromotionDescription", window.transform);
		window.CallToAction = LabelOf(Make.Button("PromotionActionButton", window.transform, window.Action_OnClick, ""));
		return window;
	}

	static UIRateUsWindow BuildRateUsWindow(Transform parent)
	{
		// Built with Make.Add rather than Window, so unlike the windows made with Window it gets
		// no close button here; Rate and Later are its only buttons.
		var window = Make.Add<UIRateUsWindow>("RateUsWindow", parent, false);
		window.Message = Make.Text("RateUsMessage", window.transform);
		Make.Button("RateButton", window.transform, window.Rate_OnClick, "امتیاز می دهم");
		Make.Button("LaterButton", window.transform, window.Later_OnClick, "بعدا");
		return window;
	}

	static UINoAdsWindow BuildNoAdsWindow(Transform parent)
	{
		var window = Window<UINoAdsWindow>("NoAdsWindow", parent, "NoAdsCloseButton");
		Make.Text("NoAdsText", window.transform, "بازی بدون تبلیغ");
		Make.Button("BuyNoAdsButton", window.transform, window.Buy_OnClick, "خرید");
		return window;
	}

	static UIAchivmentWindow BuildAchivmentWindow(Transform parent)
	{
		var window = Window<UIAchivmentWindow>("AchivmentWindow", parent, "AchivmentCloseButton");
		Make.Text("AchivmentTitle", window.transform, "دستاوردها");
		window.ContentParent = Grid("AchivmentCards", window.transform, new Vector2(600, 150), 1).transform;

		// The card is built once as a prefab and handed to the window as AchivmentCardPrefab; its
		// claim button calls the card's own handler.
		var prefab = Make.Prefab("AchivmentCard");
		var card = prefab.AddComponent<UIAchivmentCard>();
		card.Icon = Make.Image("AchivmentIcon", prefab.transform);
		card.TitleText = Make.Text("AchivmentName", prefab.transform);
		card.DescriptionText = Make.Text("AchivmentDescription", prefab.transform);
		card.ProgressSlider = Make.Add<Slider>("AchivmentProgress", prefab.transform);
		// The progress number is a child of the slider, so it moves with the slider.
		card.ProgressNumber = Make.Text("AchivmentProgressNumber", card.ProgressSlider.transform);
		card.RewardText = Make.Text("AchivmentReward", prefab.transform);
		card.ClaimButton = Make.Button("ClaimButton", prefab.transform, card.Claim_OnClick, "دریافت").gameObject;
		card.CompleteLayout = Make.Image("AchivmentComplete", prefab.transform).gameObject;
		Make.Text("AchivmentCompleteText", card.CompleteLayout.transform, Passed);
		var stars = Make.Obj("Stars", prefab.transform);
		card.Stars = new GameObject[3];
		// The loop runs over the array's length, so resizing the array on the line above changes
		// how many star images, Star1 upward, are made.
		for (int i = 0; i < card.Stars.Length; i++)
		{
			card.Stars[i] = Make.Image("Star" + (i + 1), stars.transform).gameObject;
			Make.Text("StarText", card.Stars[i].transform, "★");
		}
		window.AchivmentCardPrefab = card;
		return window;
	}

	static UIDailyGiftWindow BuildDailyGiftWindow(Transform parent)
	{
		var window = Make.Add<UIDailyGiftWindow>("DailyGiftWindow", parent, false);
		Make.Text("DailyGiftTitle", window.transform, "هدیه روزانه، یکی را انتخاب کنید");
		window.Gifts = new GameObject[3];
		for (int i = 0; i < window.Gifts.Length; i++)
		{
			var gift = Make.Image("Gift" + (i + 1), window.transform).gameObject;
			gift.AddComponent<Animator>();
			// gift is declared inside the loop body, so each listener captures its own gift object
			// and passes that object to ClameAGift_OnClick.
			gift.AddComponent<Button>().onClick.AddListener(() => window.ClameAGift_OnClick(gift));
			// (i - 1) * 200 spreads the three gifts to x -200, 0 and 200 for i = 0, 1 and 2, all
			// at y 100.
			gift.transform.localPosition = new Vector3((i - 1) * 200, 100);
			window.Gifts[i] = gift;
		}
		return window;
	}
}
