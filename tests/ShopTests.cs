/*
 * Drives the shop through GameSession's text commands and checks coins, perk charges, the no-ads
 * flag and the saved prefs. Each session starts at level 5 with 100 coins. A buy is granted only
 * after the active market's billing stub has been primed with PayNextPurchase, so an unprimed tap
 * first exercises the failure dialog and the empty restore.
 */
using System.Linq;
using BazaarPlugin;
using Xunit;

public class ShopTests
{
	/// <summary>The market chosen again, as IAPManager.Init chooses it from MarketManager.</summary>
	static void UseMyket(GameSession game)
	{
		MarketManager.Instance.CurrentMarket = Markets.Myket;
		// Init is run again on its own infos because that is where the market is read. The wait
		// lets one game step pass before the caller's first tap.
		IAPManager.Instance.Init(IAPManager.Instance.Infos);
		game.Run("wait 1");
	}

	[Fact]
	public void UnpaidBuyFailsRestoreFindsNothingAndAPaidBuyGrantsCoins()
	{
		using (var game = new GameSession(GameSession.At(5, "int\tcoin\t100")))
		{
			game.Run("tap ShopButton");
			var screen = game.Screen;
			Assert.Contains("[ShopItem(Clone)] کیسه سکه 9000 تومان", screen);
			Assert.Contains("[ShopItem(Clone)] بسته کمکی 15000 تومان", screen);

			var output = game.Run("tap کیسه سکه 9000 تومان");
			Assert.Contains("coin_small_Requested", output);
			Assert.Contains("خرید ناموفق", game.Screen);
			Assert.Equal(100, Player.Instance.Coin);
			game.Run("tap OkButton", "tap RestoreButton");
			Assert.Contains("خريدي براي شما ثبت نشده است", game.Screen);
			Assert.DoesNotContain("خرید ناموفق", game.Screen);
			game.Run("tap OkButton");

			// The price is given in Persian digits and reappears in the analytics line as IRR
			// 90000. The grant of 500 coins takes the balance from 100 to 600, and that balance is
			// written to the prefs file.
			BazaarIAB.PayNextPurchase("inapp", "۹۰۰۰۰");
			output = game.Run("tap کیسه سکه 9000 تومان");
			Assert.Contains("GameAnalytics: Business IRR 90000 IAP:coin_small", output);
			Assert.Contains("[RewardCard] 500", game.Screen);
			Assert.Equal(600, Player.Instance.Coin);
			Assert.False(Player.Instance.IsNoAds);
			Assert.Contains("int\tcoin\t600", game.Saved);
		}
	}

	[Fact]
	public void MyketGrantsPaidPacksAndNoAdsAfterARestoreAndNothingWhenNotAvailable()
	{
		using (var game = new GameSession(GameSession.At(5, "int\tcoin\t100")))
		{
			UseMyket(game);
			game.Run("tap ShopButton", "tap بسته کمکی 15000 تومان");
			Assert.Contains("خرید ناموفق", game.Screen);
			game.Run("tap OkButton", "tap RestoreButton");
			Assert.Contains("خريدي براي شما ثبت نشده است", game.Screen);
			game.Run("tap OkButton");

			// The Myket stub is primed here instead. The pack adds 300 coins (100 to 400) and
			// leaves Hint, BullsEye and FireWork charges at 5, 3 and 2; "wait 8" gives the grant
			// time to land.
			StoreHandler.PayNextPurchase("۱۵۰۰۰");
			game.Run("tap بسته کمکی 15000 تومان", "wait 8");
			Assert.Equal(400, Player.Instance.Coin);
			Assert.Equal(5, PerkManager.Instance.GetPerkWithType(PerksType.Hint).ChargeCount);
			Assert.Equal(3, PerkManager.Instance.GetPerkWithType(PerksType.BullsEye).ChargeCount);
			Assert.Equal(2, PerkManager.Instance.GetPerkWithType(PerksType.FireWork).ChargeCount);

			StoreHandler.PayNextPurchase("۱۹۰۰۰");
			game.Run("tap NoAdsItemButton");
			Assert.True(Player.Instance.IsNoAds);
			Assert.Contains("[RewardCard] بدون تبلیغ", game.Screen);

			// Reporting service-unavailable through the component's own error callback makes both
			// a primed buy and a restore show the unavailable message, and the balance stays at
			// 400.
			game.Find<MyketIAP>().OnError(BillingResponseCode.BILLING_RESPONSE_RESULT_SERVICE_UNAVAILABLE, "");
			StoreHandler.PayNextPurchase("۹۰۰۰");
			game.Run("tap کیسه سکه 9000 تومان");
			Assert.Contains("مارکت در دسترس نیست", game.Screen);
			game.Run("tap OkButton", "tap RestoreButton");
			Assert.Contains("مارکت در دسترس نیست", game.Screen);
			Assert.Equal(400, Player.Instance.Coin);
		}
	}

	[Fact]
	public void TheNoAdsOfferTakesTheFifthAdOnceAndGoesToBilling()
	{
		using (var game = new GameSession(GameSession.At(31, "int\tBullsEyeTut\t1")))
		{
			game.Run("tap PlayButton");
			var ads = 0;
			// Six levels from 31 are solved. On the fifth (i == 4) the buy-no-ads button takes the
			// place of that level's interstitial, so four ads have been counted by then and five
			// after the sixth.
			for (int i = 0; i < 6; i++)
			{
				var output = game.Solve() + game.Run("tap NextLevelButton");
				ads += output.Split("TapsellPlus: ad YOUR_INTERSTITIAL_ZONE_ID shown").Length - 1;
				Assert.Equal(i == 4, game.Screen.Contains("[BuyNoAdsButton] خرید"));
				if (i == 4)
				{
					Assert.Equal(4, ads);
					game.Run("tap BuyNoAdsButton");
					Assert.Contains("خرید ناموفق", game.Screen);
					Assert.False(Player.Instance.IsNoAds);
					game.Run("tap OkButton");
				}
			}
			Assert.Equal(5, ads);
		}
	}
}
