/*
 * Builds the playing side of the Game scene in code. It makes the game panel with its title bar,
 * cross grid, current word, letter wheel and perk buttons, then the end-of-level panel, the drop
 * and effect managers, the reward card, the bonus and bulls-eye windows and the tutorials. Each
 * builder creates child objects and assigns them to the fields of the component it adds, and wires
 * buttons to handlers on that component or its owner. Letters, drawing lines, flying items,
 * effects and bonus words are each made once as prefabs for their managers. The grid alone is
 * built as a full pool of 15 by 15 cells.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The playing side of the Game scene: the game panel with the grid and the letter wheel, the end
/// panel, the flying items, the effects, the tutorials and the windows opened while playing.
/// </summary>
public static partial class GameScene
{
	/// <summary>
	/// Content shifts placed words to positions starting at 1 and keeps them within 15, so a 15 by
	/// 15 pool has a cell for every puzzle position.
	/// </summary>
	const int GridColumns = 15;
	const int GridRows = 15;

	static UIGamePanel BuildGamePanel(Transform parent)
	{
		var panel = Make.Add<UIGamePanel>("GamePanel", parent);

		// The title bar is a UIButton with no handler given here; the stage name and level number
		// texts are its children.
		var titleBar = Make.Add<UIButton>("TitleBar", panel.transform);
		panel.TitleBar = titleBar;
		panel.StageName = Make.Text("StageName", titleBar.transform);
		panel.LevelNumber = Make.Text("LevelNumber", titleBar.transform);

		// The grid is built before the current word and the wheel, so it comes earlier among the
		// panel's children and those are drawn over it where they overlap.
		panel.CrossPuzzleManager = BuildCrossPuzzle(panel.transform);

		var currentWord = Make.Add<UICurrentWord>("CurrentWord", panel.transform);
		currentWord.gameObject.AddComponent<Animator>();
		currentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 60);
		// The current word box, 100 by 60, sits at y -150, between the grid at y 300 and the wheel
		// at y -450.
		currentWord.transform.localPosition = new Vector3(0, -150);
		Make.Image("CurrentWordFrame", currentWord.transform);
		currentWord.Word = Make.Text("CurrentWordText", currentWord.transform);
		panel.CurrentWord = currentWord;

		// The wheel must exist before the shuffle button is made, because that button's selector
		// reads panel.LetterControler.
		panel.LetterControler = BuildLetterWheel(panel.transform);

		// Perk buttons frame the wheel: hint at (-300, -450), firework at (-300, -600) and
		// bulls-eye at (300, -450), with shuffle taking the fourth corner at (300, -600).
		panel.Hint = PerkButton("HintButton", panel.transform, PerksType.Hint, new Vector3(-300, -450));
		panel.FireWork = PerkButton("FireWorkButton", panel.transform, PerksType.FireWork, new Vector3(-300, -600));
		panel.BullsEye = PerkButton("BullsEyeButton", panel.transform, PerksType.BullsEye, new Vector3(300, -450));
		// The selector ignores the new button and returns the wheel's Shuffle_Oclick, so the
		// letter manager handles shuffling.
		panel.ShuffleButton = ButtonWith<UIButton>("ShuffleButton", panel.transform, b => panel.LetterControler.Shuffle_Oclick, "جابجایی");
		panel.ShuffleButton.transform.localPosition = new Vector3(300, -600);
		panel.PromotionButton = Promotion("GamePromotionButton", panel.transform);
		return panel;
	}

	/// <summary>
	/// Each perk button answers its own On_Click and knows its PerksType. The cost and charge
	/// layouts are separate objects, so either can be shown without the other.
	/// </summary>
	static GUIPerkButton PerkButton(string name, Transform parent, PerksType type, Vector3 pos)
	{
		var perk = ButtonWith<GUIPerkButton>(name, parent, p => p.On_Click);
		perk.transform.localPosition = pos;
		perk.gameObject.AddComponent<Animator>();
		perk.Type = type;
		perk.Icon = Make.Image(name + "Icon", perk.transform);
		perk.CostLayout = Make.Obj("CostLayout", perk.transform);
		Make.Image("CostCoin", perk.CostLayout.transform);
		perk.CostText = Make.Text("CostText", perk.CostLayout.transform);
		perk.ChargeLayout = Make.Obj("ChargeLayout", perk.transform);
		perk.ChargeText = Make.Text("ChargeText", perk.ChargeLayout.transform);
		return perk;
	}

	/// <summary>
	/// The grid keeps a fixed pool of cells in rows of 15; GUICrossPuzzle numbers them by their
	/// order, so cell i sits at column i % 15 + 1 of row i / 15 + 1.
	/// </summary>
	static GUICrossPuzzle BuildCrossPuzzle(Transform parent)
	{
		var puzzle = Make.Add<GUICrossPuzzle>("CrossPuzzle", parent);
		puzzle.transform.localPosition = new Vector3(0, 300);
		var grid = puzzle.gameObject.AddComponent<GridLayoutGroup>();
		// Cells are 60 wide with a spacing of 6, so each cell takes a step of 66, the same step
		// used for the positions below.
		grid.cellSize = new Vector2(60, 60);
		grid.spacing = new Vector2(6, 6);
		grid.constraintCount = GridColumns;
		puzzle.SizeOCells = new float[] { 150, 130, 115, 100, 90, 80, 72, 66, 60, 55, 50, 46, 43, 40, 38 };
		for (int i = 0; i < GridColumns * GridRows; i++)
		{
			int x = i % GridColumns + 1;
			int y = i / GridColumns + 1;
			var cell = Cell(Make.Obj("Cell" + x + "_" + y, puzzle.transform));
			// Subtracting 8 centres column and row 8 on the origin, and y is flipped so row 1 is
			// at the top: cell (1, 1) lands at (-462, 462) and cell (15, 15) at (462, -462).
			cell.transform.localPosition = new Vector3((x - 8) * 66, -(y - 8) * 66);
			// Each cell gets the same 60 by 60 size as the layout's cell size.
			cell.GetComponent<RectTransform>().sizeDelta = grid.cellSize;
		}
		return puzzle;
	}

	/// <summary>
	/// The wheel: letters are placed at the position object, which sits on a rotating arm.
	/// </summary>
	static GUILetterManager BuildLetterWheel(Transform parent)
	{
		var wheel = Make.Image("LetterWheel", parent).gameObject.AddComponent<GUILetterManager>();
		// The wheel sits at y -450, the same height as the upper pair of perk buttons.
		wheel.transform.localPosition = new Vector3(0, -450);
		wheel.gameObject.AddComponent<Animator>();
		wheel.RotateObject = Make.Obj("RotateObject", wheel.transform);
		wheel.PositionObject = Make.Obj("PositionObject", wheel.RotateObject.transform);
		wheel.LinesParrent = Make.Obj("Lines", wheel.transform);
		wheel.BlackCircle = Make.Blank<Sprite>("BlackCircle");
		wheel.WhiteCircle = Make.Blank<Sprite>("WhiteCircle");

		var line = PrefabImage("DrawingLine").AddComponent<DrawingLine>();
		// The drawing line prefab has zero width and a height of 20, so only its thickness is
		// fixed here.
		line.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 20);
		wheel.LinePrefabs = line;

		// The letter prefab holds a selected image with a glow inside it, a trigger object and the
		// letter text; the wheel keeps it as LetterPref.
		var letter = Make.Prefab("Letter").AddComponent<GUILetter>();
		letter.SelectedGameObject = Make.Image("Selected", letter.transform).gameObject;
		Make.Image("SelectedGlow", letter.SelectedGameObject.transform);
		letter.Trigger = Make.Obj("Trigger", letter.transform);
		Make.Text("LetterText", letter.transform);
		wheel.LetterPref = letter;
		return wheel;
	}

	static UiPromotion Promotion(string name, Transform parent)
	{
		var promotion = ButtonWith<UiPromotion>(name, parent, p => p.Promotion_OnClick);
		promotion.Title = Make.Text(name + "Title", promotion.transform);
		// Deactivated right after building, so every promotion button stays hidden until it is
		// turned on again.
		promotion.gameObject.SetActive(false);
		return promotion;
	}

	static GUIEndLevel BuildEndLevelPanel(Transform parent)
	{
		var panel = Make.Add<GUIEndLevel>("EndLevelPanel", parent);
		panel.LevelComplete = Dynamic("LevelComplete", panel.transform);

		// The bar has two groups: ProgressLayout holds the stage name, fill and text, and
		// GiftLayout holds the end-of-stage gift. The gift's coin amount sits in its own
		// CoinLayout, so the coins can be hidden apart from the perk amount.
		var bar = Make.Add<GUIProgressBar>("StageProgress", panel.transform);
		bar.Clouds = Make.Image("Clouds", bar.transform).gameObject;
		bar.Clouds.AddComponent<Animator>();
		bar.ProgressLayout = Make.Obj("ProgressLayout", bar.transform);
		bar.StageName = Dynamic("ProgressStageName", bar.ProgressLayout.transform);
		bar.Fill = Make.Image("ProgressFill", bar.ProgressLayout.transform);
		bar.ProgressText = Dynamic("ProgressText", bar.ProgressLayout.transform);
		bar.GiftLayout = Make.Obj("StageGift", bar.transform);
		Make.Text("StageGiftTitle", bar.GiftLayout.transform, "هدیه پایان بخش");
		bar.BigIconOfGift = Make.Image("StageGiftIcon", bar.GiftLayout.transform);
		bar.CoinLayout = Make.Obj("StageGiftCoins", bar.GiftLayout.transform);
		bar.CoinAmount = Make.Text("StageGiftCoinAmount", bar.CoinLayout.transform);
		bar.PerkAmount = Make.Text("StageGiftPerkAmount", bar.GiftLayout.transform);
		panel.ProgressBar = bar;

		panel.Cup = Cup("EndLevelCup", panel.transform);

		// The next-level button sits at y -500 and calls the panel's handler; the panel keeps both
		// the button and its label.
		var next = ButtonWith<UIButton>("NextLevelButton", panel.transform, b => panel.NextLevel_OnClick);
		next.transform.localPosition = new Vector3(0, -500);
		panel.NextLevel = Dynamic("NextLevelText", next.transform);
		panel.NextLevelBut = next;
		return panel;
	}

	static void BuildItemDropManager(Transform parent)
	{
		var drops = Make.Add<UIItemDropedManager>("ItemDropManager", parent);
		// The manager and every drop prefab get the same 0.5 travel time and 0.3 deviation factor.
		// DropItem sets the prefab values separately, so changing the timing means changing both
		// places.
		drops.TravelTime = 0.5f;
		drops.DistanceDeviationFactor = 0.3f;
		drops.CoinPrefabs = DropItem<UIDropItem>("FlyingCoin", false);
		drops.Hint = DropItem<UIDropItem>("FlyingHint", false);
		drops.FireWork = DropItem<UIDropItem>("FlyingFireWork", false);
		drops.FlyingLetter = DropItem<UIFlyingLetter>("FlyingLetter", true);
		drops.FlyingWord = DropItem<UIFlyingWord>("FlyingWord", true);
	}

	/// <summary>
	/// The flying letter and word read the Text on their own object; the others are pictures.
	/// </summary>
	static T DropItem<T>(string name, bool text) where T : UIDropItem
	{
		// Picture items get an Image root from PrefabImage, while text items get a Text on a bare
		// prefab instead. The Text is added before T, so it is already on the object when T is
		// attached.
		var prefab = text ? Make.Prefab(name) : PrefabImage(name);
		if (text)
			prefab.AddComponent<Text>();
		var item = prefab.AddComponent<T>();
		item.TravelTime = 0.5f;
		item.DistanceDeviationFactor = 0.3f;
		return item;
	}

	static void BuildFx(Transform parent)
	{
		var fx = Make.Add<FxManager>("FxManager", parent);
		fx.NextEffect = PrefabImage("NextEffect");
		fx.WinStars = PrefabImage("WinStars");
		fx.PerkEffects = new[] { PrefabImage("HintEffect"), PrefabImage("BullsEyeEffect"), PrefabImage("FireWorkEffect") };
		fx.LifeTime = 2f;
	}

	/// <summary>
	/// A prefab whose root is a picture; effects are nothing more.
	/// </summary>
	static GameObject PrefabImage(string name)
	{
		var prefab = Make.Prefab(name);
		// Each prefab's sprite is made under the prefab's own name.
		prefab.AddComponent<Image>().sprite = Make.Blank<Sprite>(name);
		return prefab;
	}

	static void BuildBigReward(Transform parent)
	{
		var reward = Make.Add<UIBigReward>("BigReward", parent);
		var card = Make.Button("RewardCard", reward.transform, reward.Reward_OnClick);
		// The card starts fully transparent through its CanvasGroup, and the reward's Parrent
		// field is this card object.
		card.gameObject.AddComponent<CanvasGroup>().alpha = 0;
		reward.Parrent = card.gameObject;
		reward.AmountFrame = Make.Image("RewardAmountFrame", card.transform);
		reward.RewardIcone = Make.Image("RewardIcon", card.transform);
		reward.CoinLayout = Make.Obj("RewardCoins", card.transform);
		reward.CoinText = Make.Text("RewardCoinAmount", reward.CoinLayout.transform);
		reward.OtherText = Make.Text("RewardName", card.transform);
	}

	static GUIBonusWindow BuildBonusWindow(Transform parent)
	{
		var window = Window<GUIBonusWindow>("BonusWindow", parent, "BonusCloseButton");
		Make.Text("BonusTitle", window.transform, "کلمات اضافه");
		window.ContentParent = Grid("BonusWords", window.transform, new Vector2(150, 50), 4).transform;
		// Bonus words share one prefab with a single text, kept on the window as BonusWordPref.
		var word = Make.Prefab("BonusWord").AddComponent<UIBonusWord>();
		word.WordText = Make.Text("BonusWordText", word.transform);
		window.BonusWordPref = word;
		return window;
	}

	static GUIBullsEyeWindow BuildBullsEyeWindow(Transform parent)
	{
		var window = Make.Add<GUIBullsEyeWindow>("BullsEyeWindow", parent, false);
		Make.Text("BullsEyeTitle", window.transform, "یک خانه را انتخاب کنید");
		// The window is made directly rather than with Window, so its close button is built here
		// by hand and calls the window's Close.
		window.CloseButton = ButtonWith<UIButton>("BullsEyeCloseButton", window.transform, b => window.Close, "بستن");
		var cellPrefab = Make.Prefab("BullsEyeCell");
		var cellButton = cellPrefab.AddComponent<GUIBullseyeButton>();
		// The cell's click goes to the GUIBullseyeButton on the same prefab; Frame is a child
		// image of that cell.
		cellPrefab.AddComponent<Button>().onClick.AddListener(cellButton.OnClick);
		cellButton.Frame = Make.Image("BullsEyeFrame", cellButton.transform);
		window.ButtonPrefab = cellButton;
		return window;
	}

	/// <summary>
	/// Every tutorial is a closed window under the TutorialManager, which finds them by type.
	/// </summary>
	static void BuildTutorials(Transform parent)
	{
		var manager = Make.Add<TutorialManager>("TutorialManager", parent);

		// The first two tutorials ask for علم and then عمل, the two words Content.FirstPuzzle
		// places, so these texts and that puzzle must change together.
		var elm = Tutorial<ElmTutorial>("ElmTutorial", manager.transform, Tutorials.ElmTut, "با کشیدن انگشت روی حروف، کلمه «علم» را بسازید");
		elm.Pointer = Make.Image("ElmPointer", elm.transform).gameObject;
		elm.Parrent = Make.Obj("ElmLines", elm.transform);
		// The CanvasGroup on the lines object gives all the tutorial's drawn lines one shared
		// alpha.
		elm.Parrent.AddComponent<CanvasGroup>();
		elm.Hand = Make.Image("ElmHand", elm.transform).gameObject;
		// TutorialLinePrefab builds a new prefab on each call, so the two word tutorials do not
		// share a line prefab.
		elm.LinePrefab = TutorialLinePrefab();

		var amal = Tutorial<AmalTutorial>("AmalTutorial", manager.transform, Tutorials.AmalTut, "حالا کلمه «عمل» را بسازید");
		amal.Pointer = Make.Image("AmalPointer", amal.transform).gameObject;
		amal.Parrent = Make.Obj("AmalLines", amal.transform);
		amal.Parrent.AddComponent<CanvasGroup>();
		amal.Hand = Make.Image("AmalHand", amal.transform).gameObject;
		amal.LinePrefab = TutorialLinePrefab();

		var hint = Tutorial<HitTutorial>("HintTutorial", manager.transform, Tutorials.HintTut, "با راهنما یک حرف از جدول نمایان می شود");
		// Each of the four perk and bonus tutorials points at a button of its own, whose click
		// goes to that tutorial's handler.
		hint.Pointer = Make.Button("HintTutorialButton", hint.transform, hint.Hint_OnClick, "راهنما").gameObject;

		var bullsEye = Tutorial<BullsEyeTutorial>("BullsEyeTutorial", manager.transform, Tutorials.BullsEyeTut, "با دوربین هر خانه ای را که بخواهید باز کنید");
		bullsEye.Pointer = Make.Button("BullsEyeTutorialButton", bullsEye.transform, bullsEye.BullsEye_OnClick, "دوربین").gameObject;

		var fireWork = Tutorial<FireWorkTutorial>("FireWorkTutorial", manager.transform, Tutorials.FireWorkTut, "آتش بازی چند خانه را با هم باز می کند");
		fireWork.Pointer = Make.Button("FireWorkTutorialButton", fireWork.transform, fireWork.Firework_OnClick, "آتش بازی").gameObject;

		var bonusWord = Tutorial<BonusWordTutorial>("BonusWordTutorial", manager.transform, Tutorials.BonusWordsTut, "کلمات اضافه اینجا جمع می شوند و سکه می دهند");
		bonusWord.Pointer = Make.Button("BonusWordTutorialButton", bonusWord.transform, bonusWord.BonusWord_OnClick, "کلمات اضافه").gameObject;
	}

	static T Tutorial<T>(string name, Transform parent, Tutorials type, string text) where T : Tutorial
	{
		var tutorial = Make.Add<T>(name, parent, false);
		tutorial.TutorialType = type;
		// The tutorial's text is a child named after the tutorial plus Text, for example
		// ElmTutorialText.
		Make.Text(name + "Text", tutorial.transform, text);
		return tutorial;
	}

	static TutorialLine TutorialLinePrefab()
	{
		// A picture prefab from PrefabImage with a TutorialLine added on its root.
		return PrefabImage("TutorialLine").AddComponent<TutorialLine>();
	}
}
