/*
 * Builds the Login scene's objects and fills the managers' fields with fixed content: a dictionary
 * split by first letter, levels, stages and sessions, monthly themes, one event, perks,
 * achievements, gifts, shop items, ad providers, sounds and the loading canvas. Build makes one
 * manager after another under the GameManager's transform, and the helpers return what a later
 * step needs. BackGrounds has to run before Sessions and Themes, because both pick entries from
 * its list by position. The DataStore comes last and receives the data clients made before it,
 * plus the listener that calls GameManager.GameStarted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The Login scene as the inspector holds it: the GameManager's object with the managers under it
/// (they live on into Game), the UIManager's loading screen, and the DataStore, which loads the
/// saved game at its Start and so is made last, after every component that listens for the start.
/// </summary>
public static class LoginScene
{
	/// <summary>
	/// With 20 levels to a stage this gives 1460 / 20 = 73 stages, and the division is exact, so no
	/// levels are lost when Sessions divides.
	/// </summary>
	public const int LevelCount = 1460;
	public const int LevelsInStage = 20;
	/// <summary>
	/// The same ID goes to the event made in Build and to its theme entry in Themes' Others.
	/// </summary>
	public const string EventID = "Bahar";

	/// <summary>
	/// The order of these two arrays fixes the order of the background list. Stages take indices 0
	/// to 4 and seasons take 5 to 8.
	/// </summary>
	static readonly string[] StageNames = { "جنگل", "دریا", "کویر", "کوهستان", "شهر" };
	static readonly string[] SeasonNames = { "بهار", "تابستان", "پاییز", "زمستان" };

	public static void Build()
	{
		var gameManager = Make.Add<GameManager>("GameManager");
		var root = gameManager.transform;

		var dictionary = Make.Add<WordDictonry>("WordDictonry", root);
		// Every AlphabetLetters value except none gets its own SubDictinry. It holds the words
		// whose first character maps to that value through ChangeLetterToEnum, so a word that maps
		// to none lands in no sub-dictionary.
		foreach (AlphabetLetters letter in Enum.GetValues(typeof(AlphabetLetters)))
		{
			if (letter == AlphabetLetters.none)
				continue;
			var sub = Make.Add<SubDictinry>("SubDictinry " + letter, dictionary.transform);
			sub.Letter = letter;
			sub.Words = Content.Words.Where(x => x[0].ChangeLetterToEnum() == letter).ToList();
		}

		var player = Make.Add<Player>("Player", root);
		var levelManager = Make.Add<LevelManager>("LevelManager", root);
		levelManager.CrossLevels = Content.CrossLevels(LevelCount);

		// This must come before Sessions and Themes, which index the returned list.
		var backGrounds = BackGrounds(root);
		Sessions(root, backGrounds);
		Themes(root, backGrounds);

		var daily = Make.Add<DailyChalengeManager>("DailyChalengeManager", root);
		// Challenges are built for the current year as DateTimeShamsi reports it.
		daily.Challenges = Content.Challenges(DateTimeFarsi.DateTimeShamsi.Now.Year);

		var events = Make.Add<EventManager>("EventManager", root);
		// The window is set relative to now, from two days back to five days ahead, so the event
		// is under way whenever the scene is built.
		events.Events.Add(new EventGame
		{
			ID = EventID,
			EvenName = "جشنواره بهار",
			Desciprtion = "ده جدول تازه تا پایان جشنواره",
			StartTime = DateTime.Now.AddDays(-2).ToEpochTime(),
			EndTime = DateTime.Now.AddDays(5).ToEpochTime(),
			EventLevels = Content.EventLevels(10)
		});

		var perks = Perks(root);
		var achivments = Achivments(root);

		var dailyGift = Make.Add<DailyGiftManager>("DailyGiftManager", root);
		dailyGift.DailyGifts = new[]
		{
			new Reward(RewardType.Coin, 50),
			new Reward(RewardType.BullsEye, 1),
			new Reward(RewardType.Hint, 2),
			new Reward(RewardType.Firework, 1),
			new Reward(RewardType.NoAds, 1)
		};

		var progressGift = Make.Add<ProgressGiftManager>("ProgressGiftManager", root);
		// One blank sprite per RewardType, in the order Enum.GetNames returns the names, which is
		// by underlying value.
		progressGift.GiftSign = Enum.GetNames(typeof(RewardType)).Select(x => Make.Blank<Sprite>("Gift " + x)).ToArray();
		progressGift.GiftsOfStage = new[]
		{
			new Reward(RewardType.Coin, 100),
			new Reward(RewardType.Hint, 2),
			new Reward(RewardType.Coin, 150),
			new Reward(RewardType.BullsEye, 2),
			new Reward(RewardType.Firework, 2)
		};

		Shop(root);
		Ads(root);

		var sound = Make.Add<SoundManager>("SoundManager", root);
		sound.gameObject.AddComponent<AudioSource>();
		sound.RegularButtons = Clip("RegularButtons");
		sound.OpenWindow = Clip("OpenWindow");
		sound.CancelLetter = Clip("CancelLetter");
		sound.CorrectWord = Clip("CorrectWord");
		sound.CorrectBonusWord = Clip("CorrectBonusWord");
		sound.Shuffle = Clip("Shuffle");
		sound.FindedWord = Clip("FindedWord");
		sound.WrongeWord = Clip("WrongeWord");
		sound.GetStar = Clip("GetStar");
		sound.CoinDroped = Clip("CoinDroped");
		sound.CoinClaimed = Clip("CoinClaimed");
		// Seven clips, Letter1 to Letter7. The range starts at 1, so there is no Letter0.
		sound.LetterSounds = Enumerable.Range(1, 7).Select(x => Clip("Letter" + x)).ToArray();
		sound.HintSound = Clip("HintSound");
		sound.FireworkSound = Clip("FireworkSound");
		sound.BullseyeSound = Clip("BullseyeSound");
		sound.Intro = Clip("Intro");
		sound.EndLevel = Clip("EndLevel");
		sound.FillRainbow = Clip("FillRainbow");
		sound.ProgresCountChange = Clip("ProgresCountChange");
		sound.ShowNextLevel = Clip("ShowNextLevel");
		sound.ShowReward = Clip("ShowReward");

		var music = Make.Add<MusicManager>("MusicManager", root);
		music.gameObject.AddComponent<AudioSource>();
		music.MenuMusic = Clip("MenuMusic");

		var setting = Make.Add<Setting>("Setting", root);
		setting.SFXMixer = Make.Blank<AudioMixer>("SFX");
		setting.MusicMixer = Make.Blank<AudioMixer>("Music");

		Make.Add<ResolutionManager>("ResolutionManager", root).TimeToChangeQualityAuto = 10;
		Make.Add<NotificationManager>("NotificationManager", root);
		Make.Add<RateUsManager>("RateUsManager", root);
		Make.Add<Analytics>("Analytics", root);
		var tutorials = Make.Add<TutorialSaveManager>("TutorialSaveManager", root);

		// The loading canvas is made before the DataStore as well, so it exists by the time the
		// saved game is loaded.
		Login();

		var dataStore = Make.Add<DataStore>("DataStore", root);
		dataStore.SaveAfterTime = 10;
		// These seven DataClient components are the ones handed to the store. A component that is
		// not in this array is not among them.
		dataStore.DataClients = new DataClient[] { player, perks, achivments, dailyGift, daily, events, tutorials };
		// The action object is created here before its one listener, GameManager.GameStarted, is
		// added.
		dataStore.LoadFinishedAction = new OnAction();
		dataStore.LoadFinishedAction.AddListener(gameManager.GameStarted);
	}

	static AudioClip Clip(string name)
	{
		return Make.Blank<AudioClip>(name);
	}

	static Color Rgb(int rgb)
	{
		// Splits 0xRRGGBB into three bytes scaled to 0–1. For example, 0x2B2B3A gives red and
		// green 43/255 ≈ 0.169 and blue 58/255 ≈ 0.227, and any bits above the low 24 are masked
		// away.
		return new Color(((rgb >> 16) & 255) / 255f, ((rgb >> 8) & 255) / 255f, (rgb & 255) / 255f);
	}

	/// <summary>
	/// The menu scenery and the stage, season and event backgrounds, all under BackGroundManager;
	/// returns the BackGrounds in that order.
	/// </summary>
	static List<BackGround> BackGrounds(Transform root)
	{
		var manager = Make.Add<BackGroundManager>("BackGroundManager", root);
		var menu = Make.Add<MenuBackGround>("MenuBackGround", manager.transform);
		manager.MenuBackground = menu;
		MenuItem("Sky", menu.transform, TimeShow.DayAndNight, "آسمان");
		MenuItem("Sun", menu.transform, TimeShow.OnlyDay, "خورشید");
		MenuItem("Moon", menu.transform, TimeShow.OnlyNight, "ماه");
		MenuItem("Stars", menu.transform, TimeShow.OnlyNight, "ستارگان");
		// Only the cloud gets a BGCloud beside its BGItem.
		MenuItem("Cloud", menu.transform, TimeShow.DayAndNight, "ابر").gameObject.AddComponent<BGCloud>();
		// The bird gets a MovingBGObjects with its own start position and minimum speed. The other
		// items keep their default placement.
		var bird = MenuItem("Bird", menu.transform, TimeShow.OnlyDay, "پرنده").gameObject.AddComponent<MovingBGObjects>();
		bird.transform.localPosition = new Vector3(1.2f, 0.5f, 0);
		bird.MinSpeed = 0.03f;

		var backGrounds = new List<BackGround>();
		// Ten backgrounds in a fixed order: the five stages at 0–4, the four seasons at 5–8 and
		// the event last at 9.
		foreach (var name in StageNames.Concat(SeasonNames).Concat(new[] { "جشنواره" }))
		{
			// Each one is made inactive and carries an Animator, a Scenery image and a caption
			// naming it.
			var backGround = Make.Add<BackGround>("BackGround " + name, manager.transform, false);
			backGround.Name = name;
			backGround.gameObject.AddComponent<Animator>();
			Make.Image("Scenery", backGround.transform);
			Make.Text("SceneryName", backGround.transform, "منظره " + name);
			backGrounds.Add(backGround);
		}
		return backGrounds;
	}

	/// <summary>A piece of the menu scenery; its label stands for the picture on the screen dump.</summary>
	static BGItem MenuItem(string name, Transform parent, TimeShow time, string label)
	{
		var renderer = Make.Add<SpriteRenderer>(name, parent);
		renderer.sprite = Make.Blank<Sprite>(name);
		Make.Text(name + "Label", renderer.transform, label);
		var item = renderer.gameObject.AddComponent<BGItem>();
		item.ShowTime = time;
		// All menu items share the same night tint.
		item.NightColor = new Color(0.4f, 0.4f, 0.6f);
		return item;
	}

	/// <summary>
	/// Stages of 20 levels, three in the first session and the rest in the second, each with its
	/// background and theme.
	/// </summary>
	static void Sessions(Transform root, List<BackGround> backGrounds)
	{
		var manager = Make.Add<SessionManager>("SessionManager", root);
		manager.CommingSoonColor = new Color(0.6f, 0.6f, 0.6f);
		manager.BlackColor = Rgb(0x2B2B3A);
		manager.WhiteColor = Color.white;
		int[] themeColors = { 0x4CAF50, 0x2196F3, 0xFF9800, 0x795548, 0x9C27B0 };
		var stages = new List<Stage>();
		// i runs from 0 to 72. Stage i takes background and colour i mod 5, so stage 7 gets the
		// third stage background and 0xFF9800, and its cells are white only when i is even.
		for (int i = 0; i < LevelCount / LevelsInStage; i++)
		{
			stages.Add(new Stage
			{
				NumberOfLevels = LevelsInStage,
				Background = backGrounds[i % StageNames.Length],
				StageThem = new Theme { ThemeColor = Rgb(themeColors[i % themeColors.Length]), SelectetTextColor = Color.white, IsCellsWhite = i % 2 == 0 }
			});
		}
		// Take(3) holds stages 0–2 and Skip(3) holds the other 70.
		manager.Sessions = new[]
		{
			new Session { Stages = stages.Take(3).ToArray() },
			new Session { Stages = stages.Skip(3).ToArray() }
		};
	}

	/// <summary>A theme for each month (its season's background) and one for the event.</summary>
	static void Themes(Transform root, List<BackGround> backGrounds)
	{
		var manager = Make.Add<ChallengThemeManager>("ChallengThemeManager", root);
		int[] seasonColors = { 0x66BB6A, 0xFFA726, 0xA1887F, 0x42A5F5 };
		manager.Months = new ChallengThemeAndBg[12];
		for (int m = 0; m < 12; m++)
		{
			// Month m uses season m / 3. For example, m = 7 gives seasonColors[2] and
			// backGrounds[5 + 2], the third season background. Cells are white on odd m, the
			// opposite parity from the stages.
			manager.Months[m] = new ChallengThemeAndBg
			{
				ID = ((Month)m).ToString(),
				ThemOfMonth = new Theme { ThemeColor = Rgb(seasonColors[m / 3]), SelectetTextColor = Color.white, IsCellsWhite = m % 2 == 1 },
				BackGroundOfMonth = backGrounds[StageNames.Length + m / 3],
				Cup = Make.Blank<Sprite>("Cup " + (Month)m)
			};
		}
		manager.Others = new[]
		{
			new ChallengThemeAndBg
			{
				ID = EventID,
				ThemOfMonth = new Theme { ThemeColor = Rgb(0xE91E63), SelectetTextColor = Color.white, IsCellsWhite = true },
				BackGroundOfMonth = backGrounds[backGrounds.Count - 1],
				Cup = Make.Blank<Sprite>("Cup " + EventID)
			}
		};
	}

	/// <summary>
	/// The perks' data and their components as children; a perk opens at the level of its tutorial
	/// (hint 6, bullseye 26, firework 61).
	/// </summary>
	static PerkManager Perks(Transform root)
	{
		var manager = Make.Add<PerkManager>("PerkManager", root);
		// Each perk lasts 1 and costs 60, 100 or 150 coins.
		manager.PerksData = new[]
		{
			new PerkData { Type = PerksType.Hint, Image = Make.Blank<Sprite>("Hint"), Cost = 60, Duration = 1, UnlockLevel = 6 },
			new PerkData { Type = PerksType.BullsEye, Image = Make.Blank<Sprite>("BullsEye"), Cost = 100, Duration = 1, UnlockLevel = 26 },
			new PerkData { Type = PerksType.FireWork, Image = Make.Blank<Sprite>("FireWork"), Cost = 150, Duration = 1, UnlockLevel = 61 }
		};
		Make.Add<PerkHint>("PerkHint", manager.transform);
		Make.Add<PerkBullsEye>("PerkBullsEye", manager.transform);
		Make.Add<PerkFireWork>("PerkFireWork", manager.transform);
		return manager;
	}

	/// <summary>One achievement of three phases for every AchivmnetType; the first goals are near.</summary>
	static AchivmentManager Achivments(Transform root)
	{
		var manager = Make.Add<AchivmentManager>("AchivmentManager", root);
		var list = new List<Achivment>();
		// For each type, the second and third goals are 5 and 20 times the first, with rewards 20,
		// 50 and 100. GetCoin's phases are therefore 100, 500 and 2000, and a type not listed in
		// the switch gets 1, 5 and 20.
		foreach (AchivmnetType type in Enum.GetValues(typeof(AchivmnetType)))
		{
			int goal;
			switch (type)
			{
				case AchivmnetType.GetCoin:
					goal = 100;
					break;
				case AchivmnetType.PassLevel:
				case AchivmnetType.PuzzleWordsFound:
					goal = 5;
					break;
				case AchivmnetType.Found3LettersPuzzleWord:
				case AchivmnetType.Found4LettersPuzzleWord:
				case AchivmnetType.BonusWordFound:
					goal = 3;
					break;
				default:
					goal = 1;
					break;
			}
			list.Add(new Achivment
			{
				Name = AchivmentName(type),
				Type = type,
				Icon = Make.Blank<Sprite>(type.ToString()),
				FirstPhase = new AchivmentPhase { Goal = goal, Reward = 20 },
				SecondPhase = new AchivmentPhase { Goal = goal * 5, Reward = 50 },
				ThirdPhase = new AchivmentPhase { Goal = goal * 20, Reward = 100 }
			});
		}
		manager.Achivments = list.ToArray();
		return manager;
	}

	static string AchivmentName(AchivmnetType type)
	{
		var name = type.ToString();
		string[] numbers = { "سه", "چهار", "پنج", "شش", "هفت", "هشت", "نه" };
		if (name.StartsWith("Found"))
			return "کلمه " + numbers[name[5] - '3'] + " حرفی" + (name.EndsWith("BonusWord") ? " اضافه" : " جدول");
		switch (type)
		{
			case AchivmnetType.PassLevel:
				return "مرحله ها";
			case AchivmnetType.BonusWordFound:
				return "کلمه های اضافه";
			case AchivmnetType.GetCoin:
				return "سکه ها";
			case AchivmnetType.FireWorkUse:
				return "چوب جادو";
			case AchivmnetType.BullsEyeUse:
				return "انتخاب";
			case AchivmnetType.HintUse:
				return "راهنما";
			case AchivmnetType.PuzzleWordsFound:
				return "کلمه های جدول";
			case AchivmnetType.ColloctDailyGift:
				return "هدیه روزانه";
			case AchivmnetType.CompeletDailyMonth:
				return "ماه چالش";
			// Any type not matched above gets this name.
			default:
				return "روز چالش";
		}
	}

	/// <summary>The shop's items, the market in use and the two market objects under IAPManager.</summary>
	static void Shop(Transform root)
	{
		var shop = Make.Add<ShopManager>("ShopManager", root);
		// NoAds and TestIap are kept apart from the InAppPurcheses list.
		shop.NoAds = new IAP { Key = "no_ads", Title = "حذف تبلیغات", Icone = Make.Blank<Sprite>("NoAds"), IsNoAds = true, Cost = 19000 };
		shop.TestIap = new IAP { Key = "test", Title = "آزمایشی", Icone = Make.Blank<Sprite>("Test"), CoinAmount = 10, Cost = 1000 };
		shop.InAppPurcheses = new[]
		{
			new IAP { Key = "coin_small", Title = "کیسه سکه", Icone = Make.Blank<Sprite>("CoinSmall"), CoinAmount = 500, Cost = 9000 },
			new IAP { Key = "coin_medium", Title = "صندوق سکه", Icone = Make.Blank<Sprite>("CoinMedium"), CoinAmount = 1500, Cost = 19000, MostPopular = true },
			new IAP { Key = "coin_large", Title = "گنج سکه", Icone = Make.Blank<Sprite>("CoinLarge"), CoinAmount = 4000, Cost = 39000 },
			new IAP { Key = "perk_pack", Title = "بسته کمکی", Icone = Make.Blank<Sprite>("PerkPack"), CoinAmount = 300, HintAmount = 5, BullsEyeAmount = 3, FireWorkAmount = 2, Cost = 15000 }
		};

		// CafeBazaar is set as the market in use, although both market components are still made
		// under IAPManager.
		Make.Add<MarketManager>("MarketManager", root).CurrentMarket = Markets.CafeBazaar;
		var iapManager = Make.Add<IAPManager>("IAPManager", root);
		var bazaar = Make.Add<CafeBazarIAP>("CafeBazaar", iapManager.transform);
		bazaar.MarketType = Markets.CafeBazaar;
		bazaar.PublicKey = "BAZAAR_PUBLIC_KEY";
		var myket = Make.Add<MyketIAP>("Myket", iapManager.transform);
		myket.MarketType = Markets.Myket;
		// Only the Myket object gets a StoreHandler beside it.
		myket.gameObject.AddComponent<StoreHandler>();
	}

	/// <summary>The ad providers under AdManager; the Dummy one has two house banners.</summary>
	static void Ads(Transform root)
	{
		var manager = Make.Add<AdManager>("AdManager", root);
		var dummy = Make.Add<DummyControler>("Dummy", manager.transform);
		dummy.ProviderType = AdProviders.Dummy;
		dummy.Platform = AdPlatform.Editor;
		// Both house banners use the MenuNativeBanner zone and pass null as their last argument.
		dummy.OurNativeBanners = new[]
		{
			new NativeBannerInfo(AdProviders.Dummy, AdZoneType.MenuNativeBanner, "بازی تازه ما", "یک بازی کلمه ای دیگر از ما", "نصب", Make.Blank<Texture2D>("Portrait"), Make.Blank<Texture2D>("Landscape"), Make.Blank<Texture2D>("Icon"), null),
			new NativeBannerInfo(AdProviders.Dummy, AdZoneType.MenuNativeBanner, "جدول روزانه", "هر روز یک جدول تازه", "ببین", Make.Blank<Texture2D>("Portrait2"), Make.Blank<Texture2D>("Landscape2"), Make.Blank<Texture2D>("Icon2"), null)
		};
		var tapsell = Make.Add<TapsellControler>("Tapsell", manager.transform);
		tapsell.ProviderType = AdProviders.Tapsell;
		// Both Tapsell providers are set to AndroidOnly, while the Dummy provider is set to the
		// Editor platform.
		tapsell.Platform = AdPlatform.AndroidOnly;
		var tapsellPlus = Make.Add<TapsellPlusControler>("TapsellPlus", manager.transform);
		tapsellPlus.ProviderType = AdProviders.TapsellPlus;
		tapsellPlus.Platform = AdPlatform.AndroidOnly;
	}

	/// <summary>
	/// The UIManager's canvas (kept across scenes by UIManager itself): the loading screen and the
	/// dialog pool with its prefab.
	/// </summary>
	static void Login()
	{
		// Made at the scene root, not under the GameManager. Its Login object is the one whose
		// deactivation GameRunner.Start waits for.
		var ui = Make.Add<UIManager>("UIManager");
		var login = Make.Obj("Login", ui.transform);
		Make.Image("Background", login.transform);
		ui.CloudAnimator = Make.Add<Animator>("Clouds", login.transform);
		ui.Logo = Make.Image("Logo", login.transform).gameObject;
		ui.loadingSlider = Make.Add<Slider>("LoadingSlider", login.transform);
		// The slider gets a CanvasGroup. A zero alpha on it hides the slider from the screen dump.
		ui.loadingSlider.gameObject.AddComponent<CanvasGroup>();
		ui.VersionText = Make.Text("VersionText", login.transform);
		ui.Login = login;
		ui.DialogManager = Make.Add<UIDialogBoxManager>("DialogManager", ui.transform);
		ui.DialogManager.DialogPrefab = DialogPrefab();
	}

	static UIDialogBox DialogPrefab()
	{
		var prefab = Make.Prefab("DialogBox");
		var dialog = prefab.AddComponent<UIDialogBox>();
		dialog.DialogText = Make.Text("DialogText", prefab.transform);
		// Each button is wired to this dialog's own handler, and its label becomes a child Text
		// named after the button.
		dialog.OkButton = Make.Button("OkButton", prefab.transform, dialog.Ok_OnClick, "باشه").gameObject;
		dialog.NoButton = Make.Button("NoButton", prefab.transform, dialog.No_OnClick, "خیر").gameObject;
		return dialog;
	}
}
