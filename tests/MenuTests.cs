/*
 * Drives the menu flow end to end through a GameSession started from tab-separated preference
 * lines. Each test replays scripted taps and waits with Run, then checks the current panel,
 * alerts, the rendered Screen text and which header objects are shown. Header reads the active
 * state of each name in HeaderButtons, so every panel's header layout is compared as one string.
 * One test forces each panel value through reflection to check where Back leads. The last test
 * opens and closes the cast window, then exits, which sets the quit flags on EngineHost and
 * GameRunner.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The stage and level menus with the header, the exit and the cast window.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// The order here fixes the order of names in Header's result, so the expected strings in the
	/// tests must follow it.
	/// </summary>
	static readonly string[] HeaderButtons = { "BackButton", "LevelsButton", "AchivmentButton", "ExitButton", "SettingButton", "HeaderLogo" };

	/// <summary>The header's buttons (and logo) that are shown, in HeaderButtons order.</summary>
	static string Header(GameSession game) =>
		string.Join(" ", HeaderButtons.Where(x => game.Find<Transform>(x).gameObject.activeSelf));

	[Fact]
	public void LevelsButtonListsStagesAndLevelsAndPlaysTheOpenLevel()
	{
		// The level buttons show 20 levels per stage, so unlocked level 81 is the first level of
		// stage 5 and stage 6 is still locked.
		using (var game = new GameSession("int\tplay\t2", "int\tunlock\t81"))
		{
			// The overlay is captured once, so every later check reads the same object.
			var overlay = GUIManager.Instance.LockOverLay;
			// On the main menu the Back button and the logo are hidden.
			Assert.Equal("LevelsButton AchivmentButton ExitButton SettingButton", Header(game));
			// A daily level first: the level picked below is played, not the daily one again.
			game.Run("tap DailyStartButton", "tap BackButton");
			// The overlay blocks input until the switch ends.
			GUIManager.Instance.Header.Levels_OnClick();
			// The overlay is already active right after the click, before any time has passed.
			Assert.True(overlay.activeSelf);
			// After one second the switch has ended and the overlay is off again.
			game.Run("wait 1");
			Assert.False(overlay.activeSelf);
			Assert.Equal(Panels.StageMenu, GUIManager.Instance.CurrentPanel);
			// Stage buttons are listed in order, and the locked stage carries its lock word next
			// to its number.
			Assert.Contains("[StageButton(Clone)] 5 شهر\n      [StageButton(Clone)] 6 جنگل قفل", game.Screen);
			Assert.Equal("BackButton SettingButton HeaderLogo", Header(game));
			// Tapping a locked stage only raises an alert; the panel does not change.
			game.Run("tap 6 جنگل قفل");
			Assert.Equal("این بخش هنوز باز نشده است", DailyTests.LastAlert(game));
			Assert.Equal(Panels.StageMenu, GUIManager.Instance.CurrentPanel);

			game.Run("tap 5 شهر");
			Assert.Equal(Panels.LevelMenu, GUIManager.Instance.CurrentPanel);
			// Level 81 is marked current and level 82 locked, matching the unlock value of 81.
			Assert.Contains("[LevelButton1] 81 جاری", game.Screen);
			Assert.Contains("[LevelButton2] 82 قفل", game.Screen);
			Assert.Equal("BackButton SettingButton", Header(game));
			game.Run("tap LevelButton2");
			Assert.Equal("این مرحله هنوز باز نشده است", DailyTests.LastAlert(game));
			game.Run("tap BackButton", "tap 4 کوهستان");
			// Button 20 of stage 4 is level 80; it lies below the unlocked level, so it is shown
			// finished and only alerts when tapped.
			Assert.Contains("[LevelButton20] 80 تمام", game.Screen);
			game.Run("tap LevelButton20");
			Assert.Equal("شما این مرحله را به پایان رسانده اید", DailyTests.LastAlert(game));
			Assert.Equal(Panels.LevelMenu, GUIManager.Instance.CurrentPanel);

			game.Run("tap BackButton");
			Assert.Equal(Panels.StageMenu, GUIManager.Instance.CurrentPanel);

			// Back from the level menu returned to the stage menu, so stage 5 has to be entered
			// again here.
			game.Run("tap 5 شهر", "tap LevelButton1");
			Assert.Equal(Panels.Game, GUIManager.Instance.CurrentPanel);
			// The played level is 81, not the daily level opened earlier.
			Assert.Equal(81, GameManager.Instance.SelectedLevel.LevelNumber);
			Assert.Contains("مرحله 81", game.Screen);
			Assert.Equal("BackButton SettingButton", Header(game));
			game.Run("tap BackButton");
			// Back from the game goes straight to the main menu, not to the level menu.
			Assert.Equal(Panels.Menu, GUIManager.Instance.CurrentPanel);
			Assert.False(overlay.activeSelf);
		}
	}

	[Fact]
	public void BackGoesWhereItsSwitchSaysFromEveryPanel()
	{
		using (var game = new GameSession("int\tplay\t2"))
		{
			var gui = GUIManager.Instance;
			// CurrentPanel is set through reflection, so panels with no tap route are reached as
			// well.
			var current = typeof(GUIManager).GetProperty("CurrentPanel");
			// Entry i is where Back is expected to lead from the panel whose value is i, covering
			// the seven values from Menu to Event.
			var expected = new[] { Panels.Menu, Panels.Menu, Panels.EndLevel, Panels.Menu, Panels.StageMenu, Panels.Menu, Panels.Menu };
			for (var panel = Panels.Menu; panel <= Panels.Event; panel++)
			{
				current.SetValue(gui, panel);
				gui.Header.Back_OnClick();
				// Half a second lets each switch finish, so the overlay check below sees it off.
				game.Run("wait 0.5");
				Assert.Equal(expected[(int)panel], gui.CurrentPanel);
				Assert.False(gui.LockOverLay.activeSelf);
			}
		}
	}

	[Fact]
	public void ExitQuitsAndTheCastWindowOpensAndCloses()
	{
		using (var game = new GameSession("int\tplay\t2"))
		{
			// The cast window is reached through the settings window.
			game.Run("tap SettingButton", "tap CastButton");
			Assert.True(GUIManager.Instance.CastWindow.gameObject.activeSelf);
			Assert.Contains("سازندگان بازی", game.Screen);
			game.Run("tap CastCloseButton");
			Assert.False(GUIManager.Instance.CastWindow.gameObject.activeSelf);
			Assert.DoesNotContain("سازندگان بازی", game.Screen);

			// Ended is false before the tap, so the quit below is caused by the Exit button alone.
			Assert.False(GameRunner.Ended);
			game.Run("tap ExitButton");
			Assert.True(EngineHost.QuitRequested);
			Assert.True(GameRunner.Ended);
		}
	}
}
