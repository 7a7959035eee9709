using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu side of the Game scene: the menu, stage, level, daily and event panels, the header and
/// footer and the windows they open.
/// </summary>
public static partial class GameScene
{
	const int LevelButtons = 20;
	const int LevelLetters = 7;
	const int DayButtons = 31;
	const int EventLevelButtons = 15;

	static Text LabelOf(Button button)
	{
		return button.GetComponentInChildren<Text>(true);
	}

	static UIMenuPanel BuildMenuPanel(Transform parent)
	{
		var panel = Make.Add<UIMenuPanel>("MenuPanel", parent);
		panel.PlayText = LabelOf(Make.Button("PlayButton", panel.transform, panel.Play_OnClick, ""));
		Make.Button("FreeCoinsButton", panel.transform, () => GUIManager.Instance.OpenVideoWindow(), "سکه رایگان");

		var daily = Make.Image("DailyBoard", panel.transform).gameObject.AddComponent<UIDailyChallengBoard>();
		Make.Text("DailyBoardTitle", daily.transform, "چالش روزانه");
		daily.TimeText = Make.Text("DailyTime", daily.transform);
		daily.StartButton = Make.Button("DailyStartButton", daily.transform, daily.OnClick, "").gameObject;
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

		var prefab = Make.Prefab("StageButton");
		var stage = prefab.AddComponent<UIStageButton>();
		prefab.AddComponent<Button>().onClick.AddListener(stage.Stage_OnClick);
		stage.FillImage = prefab.AddComponent<Image>();
		stage.Number = Make.Text("StageNumber", prefab.transform);
		stage.Name = Make.Text("StageName", prefab.transform);
		stage.LockLayout = Make.Image("StageLock", prefab.transform).gameObject;
		panel.StageButtonPrefab = stage;
		return panel;
	}

	static UILevelPanel BuildLevelPanel(Transform parent)
	{
		var panel = Make.Add<UILevelPanel>("LevelPanel", parent);
		panel.TitleLable = Make.Image("LevelPanelTitle", panel.transform);
		panel.Title = Make.Text("StageTitle", panel.TitleLable.transform);
		panel.Frame = Make.Image("LevelFrame", panel.transform).GetComponent<RectTransform>();
		panel.LevelLayout = Grid("Levels", panel.Frame, new Vector2(120, 120), 5);
		for (int i = 1; i <= LevelButtons; i++)
			LevelButton("LevelButton" + i, panel.LevelLayout.transform);
		return panel;
	}

	/// <summary>
	/// A level of the stage: its number and its letters around a circle turned by LetterPoser.
	/// </summary>
	static UILevelButton LevelButton(string name, Transform parent)
	{
		var button = Button<UILevelButton>(name, parent, b => b.Onclick);
		button.MiniCircle = Make.Image("MiniCircle", button.transform).gameObject;
		button.SelectLayout = Make.Image("Selected", button.transform).gameObject;
		button.Number = Make.Text("Number", button.transform);
		button.GeneralLock = Make.Obj("GeneralLock", button.transform);
		button.LockLayout = Make.Image("Locked", button.GeneralLock.transform).gameObject;
		button.PassedLayout = Make.Image("Passed", button.GeneralLock.transform).gameObject;
		button.LetterPoser = Make.Obj("LetterPoser", button.transform).transform;
		button.LetterPos = Make.Obj("LetterPos", button.LetterPoser).transform;
		button.LetterPos.localPosition = new Vector3(0, 40);
		var letters = Make.Obj("Letters", button.transform);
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
		panel.Next = Button<UIButton>("NextMonthButton", panel.transform, null, "ماه بعد");
		panel.Next.GetComponent<Button>().onClick.AddListener(panel.Next_OnClick);
		panel.Previous = Button<UIButton>("PreviousMonthButton", panel.transform, null, "ماه قبل");
		panel.Previous.GetComponent<Button>().onClick.AddListener(panel.Previous_OnClick);
		Cup("MonthCup", panel.transform);
		var days = Grid("Days", panel.transform, new Vector2(90, 90), 7);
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
		panel.LevelFrame = levels.GetComponent<RectTransform>();
		for (int i = 1; i <= EventLevelButtons; i++)
			ChallengeButton("EventLevel" + i, levels.transform);
		return panel;
	}

	static UIHeader BuildHeader(Transform parent)
	{
		var header = Make.Add<UIHeader>("Header", parent);
		header.BackButton = HeaderButton("BackButton", header.transform, header.Back_OnClick, "بازگشت", -300);
		header.LevelButton = HeaderButton("LevelsButton", header.transform, header.Levels_OnClick, "مراحل", -200);
		header.Logo = Make.Image("HeaderLogo", header.transform).gameObject;
		header.AchivmentButton = HeaderButton("AchivmentButton", header.transform, header.Achivment_Onclick, "دستاوردها", 100);
		header.AchivmentAlert = Make.Image("AchivmentAlert", header.AchivmentButton.transform).gameObject;
		header.ExitButton = HeaderButton("ExitButton", header.transform, header.Exit_OnClick, "خروج", 200);
		header.SettingButton = HeaderButton("SettingButton", header.transform, header.Setting_OClick, "تنظیمات", 300);
		header.NoAds = HeaderButton("NoAdsBadge", header.transform, null, "بدون تبلیغ", 0);
		return header;
	}

	static UIButton HeaderButton(string name, Transform parent, UnityEngine.Events.UnityAction onClick, string label, float x)
	{
		var button = Button<UIButton>(name, parent, null, label);
		if (onClick != null)
			button.GetComponent<Button>().onClick.AddListener(onClick);
		button.transform.localPosition = new Vector3(x, 600);
		return button;
	}

	static UIFooter BuildFooter(Transform parent)
	{
		var footer = Make.Add<UIFooter>("Footer", parent);
		var star = Button<GUIStarButton>("StarButton", footer.transform, s => s.OnClick);
		star.gameObject.AddComponent<Animator>();
		star.transform.localPosition = new Vector3(-300, -650);
		star.CountText = Make.Text("StarCount", star.transform);
		footer.StarButton = star;
		footer.CoinNumber = Make.Text("CoinCounter", footer.transform).gameObject.AddComponent<UICounter>();
		footer.CoinNumber.transform.localPosition = new Vector3(0, -650);
		footer.MarketButton = HeaderButton("ShopButton", footer.transform, footer.Shop_OnClick, "فروشگاه", 300);
		footer.MarketButton.transform.localPosition = new Vector3(300, -650);
		footer.PromotionButton = Promotion("MenuPromotionButton", footer.transform);
		return footer;
	}

	static UISettingWindow BuildSettingWindow(Transform parent)
	{
		var window = Window<UISettingWindow>("SettingWindow", parent, "SettingCloseButton");
		Make.Text("SettingTitle", window.transform, "تنظیمات");
		window.MusicText = LabelOf(Make.Button("MusicButton", window.transform, window.Music_OnClick, ""));
		window.SoundText = LabelOf(Make.Button("SoundButton", window.transform, window.Sound_OnClick, ""));
		window.QualityText = LabelOf(Make.Button("QualityButton", window.transform, window.Quality_OnClick, ""));
		Make.Button("CastButton", window.transform, () => GUIManager.Instance.OpenCastWindow(), "سازندگان");
		return window;
	}

	static UIShopWindow BuildShopWindow(Transform parent)
	{
		var window = Window<UIShopWindow>("ShopWindow", parent, "ShopCloseButton");
		Make.Text("ShopTitle", window.transform, "فروشگاه");
		window.ContentParent = Grid("ShopItems", window.transform, new Vector2(500, 100), 1).transform;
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

		var prefab = Make.Prefab("AchivmentCard");
		var card = prefab.AddComponent<UIAchivmentCard>();
		card.Icon = Make.Image("AchivmentIcon", prefab.transform);
		card.TitleText = Make.Text("AchivmentName", prefab.transform);
		card.DescriptionText = Make.Text("AchivmentDescription", prefab.transform);
		card.ProgressSlider = Make.Add<Slider>("AchivmentProgress", prefab.transform);
		card.ProgressNumber = Make.Text("AchivmentProgressNumber", card.ProgressSlider.transform);
		card.RewardText = Make.Text("AchivmentReward", prefab.transform);
		card.ClaimButton = Make.Button("ClaimButton", prefab.transform, card.Claim_OnClick, "دریافت").gameObject;
		card.CompleteLayout = Make.Image("AchivmentComplete", prefab.transform).gameObject;
		var stars = Make.Obj("Stars", prefab.transform);
		card.Stars = new[] { Make.Image("Star1", stars.transform).gameObject, Make.Image("Star2", stars.transform).gameObject, Make.Image("Star3", stars.transform).gameObject };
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
			gift.AddComponent<Button>().onClick.AddListener(() => window.ClameAGift_OnClick(gift));
			gift.transform.localPosition = new Vector3((i - 1) * 200, 100);
			window.Gifts[i] = gift;
		}
		return window;
	}
}
