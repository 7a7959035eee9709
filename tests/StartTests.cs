/*
 * Checks that a first start with empty prefs lands in level 1, while a start whose prefs record
 * earlier plays opens the menu with the saved coins, the saved unlock and a full loading bar.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstPlayGoesIntoLevelOneAndASecondStartOpensTheMenu()
	{
		using (var first = new GameSession())
		{
			Assert.Equal(Panels.Game, GUIManager.Instance.CurrentPanel);
			Assert.Equal(1, GameManager.Instance.SelectedLevel.LevelNumber);
			Assert.Contains("مرحله 1", first.Screen);
			first.Run("quit");
		}
		using (var second = new GameSession("int\tplay\t3", "int\tcoin\t250", "int\tunlock\t4"))
		{
			Assert.Equal(Panels.Menu, GUIManager.Instance.CurrentPanel);
			Assert.Equal(250, Player.Instance.Coin);
			Assert.Equal(4, Player.Instance.UnlockedLevel);
			Assert.Equal(1f, UIManager.Instance.loadingSlider.value);
		}
	}
}
