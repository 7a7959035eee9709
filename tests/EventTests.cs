/*
 * Tests the current event on a board and panel for sessions unlocked past level 80. Its state
 * comes from the StartTime and EndTime epoch values, which one test moves around the present.
 * Progress is saved as the event ID, dash, level number and complete. It is read back after a
 * restart. The running event is picked before an ended one, and an ended one before one still to
 * come.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Events.
/// </summary>
public class EventTests
{
	[Fact]
	public void AnEventLevelIsPlayedFinishedAndTheNextOneOpens()
	{
		string saved;
		using (var game = new GameSession("int\tplay\t5", "int\tunlock\t81"))
		{
			var ev = EventManager.Instance.CurrentEvent;
			Assert.Equal(EventGame.State.InProgress, ev.CurrentState);
			// The days left are TotalDays cut to an int, so 2.9 days shows 2.
			Assert.Contains(ev.EvenName + "\n      " + (int)ev.RemeiningTime().TotalDays + " روز مانده\n      [EventShowButton]", game.Screen);

			game.Run("tap EventShowButton");
			Assert.Equal(Panels.Event, GUIManager.Instance.CurrentPanel);
			Assert.Contains(ev.Desciprtion, game.Screen);
			// The panel starts at 0 of 10, with the first level's button.
			Assert.Contains("      0/10\n      [EventLevel1] 1\n", game.Screen);
			game.Run("tap EventLevel1");
			Assert.Same(ev.EventLevels[0], GameManager.Instance.SelectedLevel);
			game.Solve();
			// After the solve the count is 1 of 10, with a next-level button.
			Assert.Contains("1/10\n    [NextLevelButton] مرحله بعد", game.Screen);

			// The next-level tap goes straight to level 2 in the game panel, not back to the event
			// panel.
			game.Run("tap NextLevelButton");
			Assert.Same(ev.EventLevels[1], GameManager.Instance.SelectedLevel);
			Assert.Equal(Panels.Game, GUIManager.Instance.CurrentPanel);
			game.Run("drag " + ev.EventLevels[1].Words[0].ToText());
			saved = game.Saved;
			Assert.Contains(LoginScene.EventID + "-1complete\t1", saved);
		}
		using (var again = new GameSession(saved.Split('\n')))
		{
			again.Run("tap EventShowButton");
			// After a restart level 1 is marked finished, and level 2 resumes with its one found
			// word.
			Assert.Contains("1/10\n      [EventLevel1] 1 تمام\n", again.Screen);
			again.Run("tap EventLevel2");
			Assert.Single(GamePlayManager.Instance.SolvedWords);
		}
	}

	[Fact]
	public void FinishingTheLastEventLevelGoesBackToTheEventPanelAndStaysFinished()
	{
		// Range(1, 9) gives levels 1 to 9, so only level 10 is left to finish.
		var lines = Enumerable.Range(1, 9).Select(i => "int\t" + LoginScene.EventID + "-" + i + "complete\t1").Concat(new[] { "int\tplay\t5", "int\tunlock\t81" });
		string saved;
		using (var game = new GameSession(lines.ToArray()))
		{
			game.Run("tap EventShowButton", "tap EventLevel10");
			game.Solve();
			// On the last level the next button offers to view the levels instead of a next level.
			Assert.Contains("[NextLevelButton] مشاهده مراحل", game.Screen);
			game.Run("tap NextLevelButton");
			Assert.Equal(Panels.Event, GUIManager.Instance.CurrentPanel);
			Assert.True(EventManager.Instance.CurrentEvent.IsComplete);
			Assert.Contains("10/10\n      [EventLevel1] 1 تمام", game.Screen);
			game.Run("tap EventLevel10");
			// A finished level alerts that it is done instead of starting again.
			Assert.Equal("شما این مرحله را به پایان رسانده اید", DailyTests.LastAlert(game));
			saved = game.Saved;
		}
		using (var again = new GameSession(saved.Split('\n')))
			Assert.True(EventManager.Instance.CurrentEvent.IsComplete);
	}

	[Fact]
	public void TheBoardFollowsTheEventDates()
	{
		using (var game = new GameSession("int\tplay\t5", "int\tunlock\t81"))
		{
			var ev = EventManager.Instance.CurrentEvent;
			var board = game.Find<UIEventBoard>();
			// Sets the event's start and end in days from now, then turns the board off and on and
			// waits 0.1 s so it shows the new dates.
			Action<double, double> dates = (start, end) =>
			{
				ev.StartTime = DateTime.Now.AddDays(start).ToEpochTime();
				ev.EndTime = DateTime.Now.AddDays(end).ToEpochTime();
				board.gameObject.SetActive(false);
				board.gameObject.SetActive(true);
				game.Run("wait 0.1");
			};

			// A start 3.5 days ahead counts as starting soon. The text shows 3 days, in yellow,
			// with the board locked and no show button.
			dates(3.5, 10);
			Assert.Equal(EventGame.State.StartSoon, ev.CurrentState);
			Assert.Equal("3 روز دیگر", board.TimeText.text);
			Assert.Equal(Color.yellow, board.TimeText.color);
			Assert.True(board.LockOverlay.activeSelf);
			Assert.False(board.ShowButton.activeSelf);

			dates(-3, 0.5);
			Assert.Equal(EventGame.State.InProgress, ev.CurrentState);
			Assert.Equal(Color.red, board.TimeText.color);
			// An end half a day ahead leaves just under 12 hours, so the clock reads 11:59 and
			// some seconds.
			Assert.StartsWith("11:59:", board.TimeText.text);

			// Half a day after the end the state is ending soon: the text says it is over, in
			// gray, and the board is unlocked.
			dates(-5, -0.5);
			Assert.Equal(EventGame.State.EndSoon, ev.CurrentState);
			Assert.Equal("تمام شد", board.TimeText.text);
			Assert.Equal(Color.gray, board.TimeText.color);
			Assert.False(board.LockOverlay.activeSelf);

			// Three days after the end, or ten days before the start, the state is Nothing, with
			// the board locked.
			dates(-10, -3);
			Assert.Equal(EventGame.State.Nothing, ev.CurrentState);
			dates(10, 15);
			Assert.Equal(EventGame.State.Nothing, ev.CurrentState);
			Assert.True(board.LockOverlay.activeSelf);
			Assert.False(board.ShowButton.activeSelf);

			dates(-5, -0.5);
			game.Run("tap EventShowButton", "tap EventLevel1");
			Assert.Equal(Panels.Event, GUIManager.Instance.CurrentPanel);
			// In an ended event, tapping a level stays on the event panel and alerts that the
			// level is no longer available.
			Assert.Equal("این مرحله دیگر در دسترس نیست", DailyTests.LastAlert(game));
			Assert.Equal("تمام شد", game.Find<UIEventPanel>().Time.text);
		}
	}

	[Fact]
	public void TheRunningEventIsPickedBeforeAnEndedOrComingOne()
	{
		using (var game = new GameSession("int\tplay\t5"))
		{
			var manager = EventManager.Instance;
			// Builds an event from an ID and a start and end in days from now.
			Func<string, double, double, EventGame> make = (id, start, end) => new EventGame { ID = id, StartTime = DateTime.Now.AddDays(start).ToEpochTime(), EndTime = DateTime.Now.AddDays(end).ToEpochTime() };
			var coming = make("coming", 2, 9);
			var ended = make("ended", -9, -0.5);
			var running = make("running", -1, 1);
			manager.Events.Clear();
			manager.Events.AddRange(new[] { coming, ended, running });
			// With one event of each kind, the running one is picked. Removing it picks the ended
			// one, and removing that picks the one still to come.
			manager.CheckForEvent();
			Assert.Same(running, manager.CurrentEvent);
			manager.Events.Remove(running);
			manager.CheckForEvent();
			Assert.Same(ended, manager.CurrentEvent);
			manager.Events.Remove(ended);
			manager.CheckForEvent();
			Assert.Same(coming, manager.CurrentEvent);
			coming.StartTime = DateTime.Now.AddDays(8).ToEpochTime();
			// The only event left stays current even when its start is eight days away.
			manager.CheckForEvent();
			Assert.Same(coming, manager.CurrentEvent);
		}
	}
}
