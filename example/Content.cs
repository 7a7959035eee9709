using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Pos = (int x, int y);

/// <summary>
/// The example's sample content: a list of everyday Persian words and the crosswords made from it.
/// A level takes a base word and the list's words that its letters spell, placed on a 15x15 grid
/// where each new word crosses a placed one on a shared letter; the spelt words left out of the
/// grid are the level's bonus words. Everything is deterministic, so every start has the same levels.
/// </summary>
public static class Content
{
	const string WordList = @"
دو سه من تو او ما شب دل گل سر در بد پا جا نو مو رو بو دم کم
هم غم نم تن زن پر بر شش صد ده نه به چه سگ بز چپ لب سیب سبد سرد
درس راه ماه شاه کار بار دار یار مار نان جان باد داد یاد شاد مرد درد گرد زرد برد
کرد نرم گرم کرم شرم چرم بام نام دام کام جام شام گام خام رام دیر سیر شیر تیر پیر
زیر میز تیز ریز بیل سیل فیل میل دین سال مال حال بال خال خاک پاک تاک راز ناز باز
ساز گاز کوه روز سوز کور دور زور نور شور مور تور موز سوت توت دود رود زود سود بود
کود مرغ برگ مرگ گرگ ترک برف حرف ظرف شرف طرف علم عمل قلم قدم عدد سبز مغز رنگ سنگ
جنگ تنگ زنگ بند قند چند تند کند پند تخت بخت سخت رخت پخت ابر صبر قبر خبر ببر شهر
مهر زهر سحر نهر عمر امر ثمر سفر نفر صفر کفش کشت دشت مشت هشت گشت زشت پشت بست شست
مست هست پست دست چوب خوب تاب ناب سبک نمک کمک کمر بدن چشم گوش شکم کره عسل چای هلو
سوپ شکر تخم عدس کشک دوغ سقف فرش کمد کیف قفل باغ چمن موج اسب گاو شتر موش خرس ماهی
خروس مگس پدر پسر بچه رفت گفت دید توپ تیم سرخ صبح ظهر عصر وقت شمع شرق غرب ترس سرو
درو ورد رمه سیم سمت نمد شنا دانا دانش دانه ساده دهان دندان بینی ابرو پوست سینه زانو انگشت ناخن
پنیر مربا قهوه برنج گوشت انار انگور گیلاس خربزه پیاز سبزی کاهو خیار گوجه کباب روغن لوبیا نخود ماست خانه
اتاق پنجره دیوار صندلی قفسه چراغ لامپ کتاب دفتر مداد کلید حیاط باران خورشید ستاره زمین دریا جنگل درخت ریشه
شاخه گیاه سبزه بهار تابستان پاییز زمستان سرما گرما نسیم طوفان دریاچه چشمه ساحل جزیره صحرا گوسفند گربه روباه خرگوش
کبوتر گنجشک کلاغ عقاب زنبور پروانه مورچه مادر برادر خواهر دختر دوست همسایه معلم شاگرد دکتر راننده نانوا کارگر مهمان
خورد خواند نوشت بازی مدرسه کلاس ورزش بازیکن بزرگ کوچک بلند کوتاه زیبا تازه کهنه غمگین سیاه سفید قرمز نارنجی
بنفش صورتی روستا کوچه خیابان بازار مسجد پارک بانک پول ساعت هفته امروز فردا دیروز زمان سفر جاده ماشین قطار
کشتی دوچرخه اتوبوس شمال جنوب راست بالا پایین نزدیک مردم کردار رفتار گفتار دیدار خریدار بیدار بیمار سرود دستور روسری
نشان نشانه سرمه همسر مسیر تاریک تاریخ نامه ماند دامن رمان گرسنه تشنه شنبه دکان دکمه عالم عام دریا درمان
دارو مرداد سرباز سرکار بازو تار یاس سرا امن کارد درک سلام سالم درست کاسه کاشی کاشت داشت شانه ماهر
مهار گران ارزان نرگس روزه موزه کوزه تابه مرز رمز منزل نمره پرده کارمند ستاره نیم زین سنت ستم بیان
ابزار دیو بید بیم خار سرب خرید نماز گردن گندم کمربند کاغذ کلاه لباس شلوار بادام مهتاب رسم کشور کشاورز
بها پرنده سرگرم نمکدان سیمان میدان امید مدیر کبریت کیک کیسه سکه سکوت دستمال سماور سوار علامت مات قلب قاب
قالب قاشق بشقاب چنگال لیوان فرق قندان پیراهن نهار جوراب جواب تلفن رادیو ساختمان پله عمو خاله عمه نوه داماد
عروس عروسک کودک جوان شعر شاعر قصه نقاش نقش سینما فیلم عکس بازیگر فوتبال پرواز شیرین تلخ ترش مزه عطر
گلاب گلدان میوه انجیر خرما گردو فندق پسته لیمو پرتقال کدو هویج سرکه شکلات شربت ضرب ژله مژه
";

	/// <summary>
	/// A word on the grid: its first letter at (X, Y); a horizontal word runs right to left (x
	/// falls), a vertical one top to bottom (y rises). Positions are 1..15.
	/// </summary>
	public class Placed
	{
		public string Text;
		public int X;
		public int Y;
		public bool Vertical;
	}

	public class Puzzle
	{
		public List<Placed> Words = new List<Placed>();
	}

	static List<string> mWords;
	static List<Puzzle> mPuzzles;

	/// <summary>Every word of the list once, in the spelling the dictionary keeps.</summary>
	public static List<string> Words
	{
		get
		{
			if (mWords == null)
				mWords = WordList.Split(new[] { ' ', '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries).Select(x => x.FixFarsiString()).Distinct().ToList();
			return mWords;
		}
	}

	/// <summary>The first level: علم and عمل from ع ل م, the words the first tutorials draw.</summary>
	public static Puzzle FirstPuzzle
	{
		get { return Generate(new List<string> { "علم", "عمل" }, 2); }
	}

	/// <summary>
	/// Every puzzle the list gives, easiest first: base words of four letters (three words in the
	/// grid), then five (four), six (five) and seven (six).
	/// </summary>
	public static List<Puzzle> Puzzles
	{
		get
		{
			if (mPuzzles == null)
			{
				mPuzzles = new List<Puzzle>();
				var keys = new List<string>();
				foreach (var word in Words.Where(x => x.Length >= 4).OrderBy(x => x.Length))
				{
					var key = new string(word.OrderBy(x => x).ToArray());
					if (keys.Contains(key))
						continue;
					var spelt = Words.Where(x => x != word && x.Length >= 3 && Spells(word, x)).OrderByDescending(x => x.Length).ToList();
					spelt.Insert(0, word);
					var puzzle = Generate(spelt, Mathf.Clamp(word.Length - 1, 3, 6));
					if (puzzle.Words.Count < 3)
						continue;
					keys.Add(key);
					mPuzzles.Add(puzzle);
				}
			}
			return mPuzzles;
		}
	}

	/// <summary>The puzzle of cross level number (1-based).</summary>
	public static Puzzle CrossPuzzle(int number)
	{
		return number == 1 ? FirstPuzzle : Puzzles[(number - 2) % Puzzles.Count];
	}

	/// <summary>True when the letters of word hold every letter of part, as many times as part needs it.</summary>
	public static bool Spells(string word, string part)
	{
		var letters = word.ToList();
		foreach (var letter in part)
		{
			if (!letters.Remove(letter))
				return false;
		}
		return true;
	}

	/// <summary>
	/// Places the first word, then each next word where it crosses a placed word on a shared letter
	/// without touching the others, up to most words in 14x14; words that find no place stay bonus
	/// words in the dictionary.
	/// </summary>
	public static Puzzle Generate(List<string> words, int most)
	{
		var puzzle = new Puzzle();
		var grid = new Dictionary<Pos, char>();
		var across = new HashSet<Pos>();
		var down = new HashSet<Pos>();
		Put(puzzle, grid, across, down, words[0], 0, 0, false);
		foreach (var word in words.Skip(1))
		{
			if (puzzle.Words.Count < most)
				TryPlace(puzzle, grid, across, down, word);
		}
		int minX = grid.Keys.Min(p => p.x), minY = grid.Keys.Min(p => p.y);
		foreach (var placed in puzzle.Words)
		{
			placed.X += 1 - minX;
			placed.Y += 1 - minY;
		}
		return puzzle;
	}

	static Pos Cell(Placed placed, int index)
	{
		return placed.Vertical ? (placed.X, placed.Y + index) : (placed.X - index, placed.Y);
	}

	static bool TryPlace(Puzzle puzzle, Dictionary<Pos, char> grid, HashSet<Pos> across, HashSet<Pos> down, string word)
	{
		foreach (var other in puzzle.Words.ToList())
		{
			for (int j = 0; j < other.Text.Length; j++)
			{
				for (int i = 0; i < word.Length; i++)
				{
					if (word[i] != other.Text[j])
						continue;
					var cross = Cell(other, j);
					var vertical = !other.Vertical;
					int x = vertical ? cross.x : cross.x + i;
					int y = vertical ? cross.y - i : cross.y;
					if (Fits(grid, vertical ? down : across, word, x, y, vertical))
					{
						Put(puzzle, grid, across, down, word, x, y, vertical);
						return true;
					}
				}
			}
		}
		return false;
	}

	static bool Fits(Dictionary<Pos, char> grid, HashSet<Pos> sameWay, string word, int x, int y, bool vertical)
	{
		var placed = new Placed { Text = word, X = x, Y = y, Vertical = vertical };
		// The cells before the first letter and after the last stay empty.
		if (grid.ContainsKey(Cell(placed, -1)) || grid.ContainsKey(Cell(placed, word.Length)))
			return false;
		var cells = new List<Pos>(grid.Keys);
		for (int i = 0; i < word.Length; i++)
		{
			var cell = Cell(placed, i);
			cells.Add(cell);
			if (grid.ContainsKey(cell))
			{
				if (grid[cell] != word[i] || sameWay.Contains(cell))
					return false;
			}
			else if (vertical ? grid.ContainsKey((cell.x - 1, cell.y)) || grid.ContainsKey((cell.x + 1, cell.y)) : grid.ContainsKey((cell.x, cell.y - 1)) || grid.ContainsKey((cell.x, cell.y + 1)))
				return false;
		}
		return cells.Max(p => p.x) - cells.Min(p => p.x) < 14 && cells.Max(p => p.y) - cells.Min(p => p.y) < 14;
	}

	static void Put(Puzzle puzzle, Dictionary<Pos, char> grid, HashSet<Pos> across, HashSet<Pos> down, string word, int x, int y, bool vertical)
	{
		var placed = new Placed { Text = word, X = x, Y = y, Vertical = vertical };
		for (int i = 0; i < word.Length; i++)
		{
			grid[Cell(placed, i)] = word[i];
			(vertical ? down : across).Add(Cell(placed, i));
		}
		puzzle.Words.Add(placed);
	}

	/// <summary>
	/// The level's words; where two words cross they share one cell. The last letter of every
	/// second word carries a coin.
	/// </summary>
	public static List<Word> MakeWords(Puzzle puzzle)
	{
		var cells = new Dictionary<Pos, LetterCellData>();
		var words = new List<Word>();
		for (int w = 0; w < puzzle.Words.Count; w++)
		{
			var placed = puzzle.Words[w];
			var word = new Word();
			for (int i = 0; i < placed.Text.Length; i++)
			{
				var pos = Cell(placed, i);
				if (!cells.ContainsKey(pos))
					cells[pos] = new LetterCellData { letter = placed.Text[i].ChangeLetterToEnum(), Pos = new Vector2(pos.x, pos.y) };
				word.CellLetters.Add(cells[pos]);
			}
			if (w % 2 == 1)
				word.CellLetters[word.CellLetters.Count - 1].HasCoin = true;
			words.Add(word);
		}
		return words;
	}

	public static T MakeLevel<T>(Puzzle puzzle) where T : Level, new()
	{
		var level = new T();
		level.TypeOPuzzle = PuzzleType.Cross;
		level.SaveCells(MakeWords(puzzle));
		return level;
	}

	/// <summary>The cross levels in play order; LevelManager numbers them at Start.</summary>
	public static List<CrossLevel> CrossLevels(int count)
	{
		var levels = new List<CrossLevel>();
		for (int i = 1; i <= count; i++)
			levels.Add(MakeLevel<CrossLevel>(CrossPuzzle(i)));
		return levels;
	}

	/// <summary>One daily level for every day of the Solar Hijri year, numbered by the day of the year.</summary>
	public static List<MontlyChallenge> Challenges(int year)
	{
		var challenges = new List<MontlyChallenge>();
		int dayOfYear = 0;
		for (int m = 0; m < 12; m++)
		{
			var challenge = new MontlyChallenge { MonthType = (Month)m };
			for (int day = 1; day <= ((Month)m).DayOfMonth(year); day++)
			{
				dayOfYear++;
				var level = MakeLevel<DailyLevel>(Puzzles[(dayOfYear + 40) % Puzzles.Count]);
				level.TypeOfMonth = (Month)m;
				level.Day = day;
				level.LevelNumber = dayOfYear;
				challenge.Levels.Add(level);
			}
			challenges.Add(challenge);
		}
		return challenges;
	}

	public static List<EventLevel> EventLevels(int count)
	{
		var levels = new List<EventLevel>();
		for (int i = 1; i <= count; i++)
		{
			var level = MakeLevel<EventLevel>(Puzzles[(i * 7) % Puzzles.Count]);
			level.LevelNumber = i;
			levels.Add(level);
		}
		return levels;
	}
}
