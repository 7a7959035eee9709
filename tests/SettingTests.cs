/*
 * Covers the settings window and the rate prompt through GameSession. The first test switches
 * music, sound and quality, keeps the preference file's lines, then resets engine quality and
 * ResolutionManager's static field before starting a second session from those lines, so the
 * restored values can only come from the saved preferences. Volume reads the mixer's exposed
 * "Volume" parameter, so muting is checked on the mixer itself. The rate tests check when
 * RateUsManager shows its window, what Rate saves, and that Later saves nothing.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

/// <summary>
/// Settings and rate us.
/// </summary>
public class SettingTests
{
	static float Volume(AudioMixer mixer)
	{
		float value;
		mixer.GetFloat("Volume", out value);
		return value;
	}

	[Fact]
	public void MusicSoundAndQualityAreSwitchedAndKeptOverARestart()
	{
		string[] saved;
		using (var game = new GameSession("int\tplay\t2"))
		{
			// The defaults are -2 for music and 0 for sound effects.
			Assert.Equal(-2f, Volume(Setting.Instance.MusicMixer));
			Assert.Equal(0f, Volume(Setting.Instance.SFXMixer));
			game.Run("tap SettingButton", "tap MusicButton", "tap SoundButton", "tap QualityButton");
			Assert.Contains("[MusicButton] موسیقی خاموش\n    [SoundButton] صدا خاموش\n    [QualityButton] کیفیت متوسط", game.Screen);
			// A muted channel is set to -80.
			Assert.Equal(-80f, Volume(Setting.Instance.MusicMixer));
			Assert.Equal(-80f, Volume(Setting.Instance.SFXMixer));
			// Medium quality is engine quality level 1.
			Assert.Equal(1, QualitySettings.GetQualityLevel());
			// The file's lines become the preferences of the second session.
			saved = File.ReadAllLines(game.Path);
		}
		// A new process would start with the engine's and ResolutionManager's defaults.
		QualitySettings.SetQualityLevel(2);
		// Static state persists between sessions in one process, so it is reset by hand.
		typeof(ResolutionManager).GetField("mGraphicQuality", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, GraphicQuality.High);
		using (var game = new GameSession(saved))
		{
			Assert.False(Setting.Instance.Music);
			Assert.False(Setting.Instance.Sound);
			Assert.Equal(-80f, Volume(Setting.Instance.MusicMixer));
			Assert.Equal(-80f, Volume(Setting.Instance.SFXMixer));
			Assert.Equal(GraphicQuality.Medium, ResolutionManager.CurrenGraphicQuality);
			Assert.Equal(1, QualitySettings.GetQualityLevel());
			// A manual choice stops the automatic quality changes.
			Assert.False(game.Find<ResolutionManager>().enabled);
			game.Run("tap SettingButton");
			Assert.Contains("[MusicButton] موسیقی خاموش\n    [SoundButton] صدا خاموش\n    [QualityButton] کیفیت متوسط", game.Screen);
			// Two taps from Medium reach High, which is engine level 2.
			game.Run("tap QualityButton", "tap QualityButton");
			Assert.Contains("[QualityButton] کیفیت بالا", game.Screen);
			Assert.Equal(2, QualitySettings.GetQualityLevel());
		}
	}

	[Fact]
	public void AnAutomaticQualityChangeKeepsTheManualChoice()
	{
		using (var prefs = new TempPrefs())
		{
			// The second argument marks the choice as manual.
			ResolutionManager.SetGraphic(GraphicQuality.Medium, true);
			// The automatic change lowers the current quality to level 0 and turns shadows off,
			// while the saved entries below still hold the manual choice.
			ResolutionManager.SetGraphic(GraphicQuality.low);
			Assert.Equal(ShadowType.NoShadow, ResolutionManager.CurrentShadowType);
			Assert.Equal(0, QualitySettings.GetQualityLevel());
			Assert.Contains("int\tQuality\t2", prefs.Saved);
			Assert.Contains("int\tManualGraphic\t1", prefs.Saved);
		}
	}

	[Fact]
	public void TheRateWindowComesWithLevelSeventeenAndRatingOpensTheStore()
	{
		// Levels up to 16 are unlocked and 16 is the last level played, so solving it leads to
		// level 17.
		using (var game = new GameSession("int\tplay\t2", "int\tunlock\t16", "int\tlast\t16"))
		{
			game.Run("tap PlayButton");
			game.Solve();
			game.Run("tap NextLevelButton");
			Assert.Equal(17, GameManager.Instance.SelectedLevel.LevelNumber);
			Assert.Contains("از بازی لذت می برید؟ با امتیاز دادن از ما حمایت کنید\n    [RateButton] امتیاز می دهم", game.Screen);
			// Run returns its log text, in which the store link request shows up.
			Assert.Contains("OpenURL: bazaar://details?id=com.example.wordgame", game.Run("tap RateButton"));
			Assert.False(GUIManager.Instance.RateUsWindow.gameObject.activeSelf);
			// The version that was rated is saved as a string.
			Assert.Contains("string\trate\t1.0", game.Saved);
		}
	}

	[Fact]
	public void OnlyAPlayerWhoRatedThisVersionIsNotAskedAgain()
	{
		using (var game = new GameSession("int\tplay\t2", "string\trate\t1.0"))
		{
			// CheckRateUs is called directly rather than through a level.
			RateUsManager.Instance.CheckRateUs();
			Assert.False(GUIManager.Instance.RateUsWindow.gameObject.activeSelf);
		}
		// A rating stored for an older version makes the window ask again.
		using (var game = new GameSession("int\tplay\t2", "string\trate\t0.9"))
		{
			RateUsManager.Instance.CheckRateUs();
			Assert.Contains("نسخه جدید را چطور می بینید؟ به ما امتیاز دهید", game.Screen);
			// Later closes the window without saving a rating, so the next check shows it again.
			game.Run("tap LaterButton");
			RateUsManager.Instance.CheckRateUs();
			Assert.True(GUIManager.Instance.RateUsWindow.gameObject.activeSelf);
		}
	}
}
