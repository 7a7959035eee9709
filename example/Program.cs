using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Starts the game as the Unity player does and hands it the player's typed commands, one a line.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		Console.InputEncoding = Encoding.UTF8;
		Console.Write(GameRunner.Start());
		string line;
		while (!GameRunner.Ended && (line = Console.ReadLine()) != null)
			Console.Write(GameRunner.Run(line));
	}
}

/// <summary>
/// The player's part: registers and loads the scenes, runs the frames, carries out the commands
/// (tap, drag, wait, screen, quit) and returns what was printed meanwhile. Tests drive the game
/// through the same calls.
/// </summary>
public static class GameRunner
{
	/// <summary>Simulated seconds run after each command so the game settles.</summary>
	public static float SettleSeconds = 1.5f;
	/// <summary>Less than the second a hype word shows, so the next screen still holds it; a wait runs the rest.</summary>
	const float DragSettleSeconds = 0.8f;
	/// <summary>Simulated seconds the start may take at most before the commands are read.</summary>
	public static float StartSeconds = 60;

	static readonly StringBuilder mOutput = new StringBuilder();
	static bool mQuit;

	public static bool Ended => mQuit || EngineHost.QuitRequested;

	/// <summary>
	/// Registers Login and Game, loads Login and runs frames until the loading screen is gone (the
	/// menu or, on a first play, level 1 is open) and a moment more; returns the printed lines.
	/// </summary>
	public static string Start()
	{
		mQuit = false;
		EngineHost.Output = Print;
		SceneManager.RegisterScene("Login", LoginScene.Build);
		SceneManager.RegisterScene("Game", GameScene.Build);
		Guard(() =>
		{
			SceneManager.LoadScene("Login");
			float time = 0;
			while (time < StartSeconds && !Ended && !(UIManager.Instance != null && !UIManager.Instance.Login.activeSelf))
			{
				EngineHost.RunFrame();
				time += EngineHost.FrameTime;
			}
			Settle(SettleSeconds);
		});
		return Flush();
	}

	/// <summary>Carries out one command line and returns what was printed meanwhile.</summary>
	public static string Run(string command)
	{
		var words = command.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length > 0)
			Guard(() => Do(words[0].ToLowerInvariant(), words.Skip(1).ToArray()));
		return Flush();
	}

	static void Do(string verb, string[] args)
	{
		switch (verb)
		{
			case "tap":
				if (args.Length == 0)
				{
					Print("usage: tap NAME");
					return;
				}
				Tap(string.Join(" ", args));
				break;
			case "drag":
				if (args.Length == 0)
				{
					Print("usage: drag L1 L2 ...");
					return;
				}
				Drag(string.Concat(args));
				break;
			case "wait":
				float seconds;
				if (args.Length != 1 || !float.TryParse(args[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
				{
					Print("usage: wait SECONDS");
					return;
				}
				Settle(seconds);
				break;
			case "screen":
				mOutput.Append(Screen());
				break;
			case "quit":
				mQuit = true;
				break;
			default:
				Print("unknown command: " + verb + " (tap NAME, drag L1 L2 ..., wait SECONDS, screen, quit)");
				break;
		}
	}

	/// <summary>
	/// The active Button on the active object of that name, the last made if several, gets a
	/// click; with no such name, the button whose label (as the screen shows it) reads so.
	/// </summary>
	static void Tap(string name)
	{
		var buttons = EngineHost.LoadedObjects.Where(x => x.activeInHierarchy).Select(x => x.GetComponent<Button>()).Where(x => x != null && x.enabled).ToList();
		var button = buttons.LastOrDefault(x => x.name == name) ?? buttons.LastOrDefault(x => string.Join(" ", Labels(x.gameObject)) == name);
		if (button == null)
		{
			Print("no button to tap: " + name);
			return;
		}
		if (!button.interactable)
		{
			Print("button not interactable: " + name);
			return;
		}
		button.onClick.Invoke();
		Settle(SettleSeconds);
	}

	/// <summary>
	/// A drag over the wheel letters in that order: begin on the first, enter each next one, end
	/// on the last; a letter twice in the word takes the next wheel letter of that kind.
	/// </summary>
	static void Drag(string letters)
	{
		var wheel = EngineHost.LoadedObjects.Where(x => x.activeInHierarchy).Select(x => x.GetComponent<GUILetter>()).Where(x => x != null).ToList();
		var path = new List<GUILetter>();
		foreach (var c in letters.FixFarsiString())
		{
			var letter = wheel.FirstOrDefault(x => x.Letter.ToString() == c.ToString() && !path.Contains(x));
			if (letter == null)
			{
				Print("no wheel letter " + c);
				return;
			}
			path.Add(letter);
		}
		path[0].OnBeginDrag();
		Settle(0.1f);
		foreach (var letter in path.Skip(1))
		{
			letter.OnPointerEnter();
			Settle(0.1f);
		}
		path[path.Count - 1].OnEndDrag();
		Settle(DragSettleSeconds);
	}

	/// <summary>
	/// What is on screen: every active object's non-empty Text, indented by its depth in the
	/// hierarchy; an active Button shows as [its name] and the texts under it.
	/// </summary>
	public static string Screen()
	{
		var text = new StringBuilder();
		foreach (var go in EngineHost.LoadedObjects.Where(x => x.transform.parent == null).ToList())
			Dump(go, 0, text);
		return text.ToString();
	}

	/// <summary>quiet: inside a button, whose line already holds the texts; only buttons show.</summary>
	static void Dump(GameObject go, int depth, StringBuilder text, bool quiet = false)
	{
		var group = go.GetComponent<CanvasGroup>();
		if (!go.activeSelf || group != null && group.alpha <= 0)
			return;
		var button = go.GetComponent<Button>();
		var label = go.GetComponent<Text>();
		string line = null;
		if (button != null && button.enabled)
		{
			line = ("[" + go.name + "] " + string.Join(" ", Labels(go))).TrimEnd();
			quiet = true;
		}
		else if (!quiet && label != null && label.enabled && !string.IsNullOrEmpty(label.text))
			line = label.text;
		if (line != null)
			text.Append(new string(' ', depth * 2)).Append(line).Append('\n');
		foreach (var child in Children(go))
			Dump(child, depth + 1, text, quiet);
	}

	/// <summary>The children in hierarchy order, but wheel letters in their order around the wheel, from the top counter-clockwise as they are placed.</summary>
	static IEnumerable<GameObject> Children(GameObject go) =>
		Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject)
			.OrderBy(x => x.GetComponent<GUILetter>() == null ? -1 : (Mathf.RoundToInt(Mathf.Atan2(-x.transform.localPosition.x, x.transform.localPosition.y) * Mathf.Rad2Deg) + 360) % 360);

	/// <summary>The texts of a button: its own and its children's, down to the next button.</summary>
	static IEnumerable<string> Labels(GameObject go)
	{
		var label = go.GetComponent<Text>();
		if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
			yield return label.text;
		foreach (var child in Children(go).Where(x => x.activeSelf && x.GetComponent<Button>() == null))
			foreach (var text in Labels(child))
				yield return text;
	}

	/// <summary>Runs frames for that much simulated time, or until the game quits.</summary>
	public static void Settle(float seconds)
	{
		float time = 0;
		while (time < seconds && !EngineHost.QuitRequested)
		{
			EngineHost.RunFrame();
			time += EngineHost.FrameTime;
		}
	}

	static void Guard(Action action)
	{
		try
		{
			action();
		}
		catch (Exception e)
		{
			Print("error: " + e);
		}
	}

	static void Print(string line)
	{
		mOutput.Append(line).Append('\n');
	}

	static string Flush()
	{
		var text = mOutput.ToString();
		mOutput.Clear();
		return text;
	}
}
