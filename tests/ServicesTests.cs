/*
 * Checks the ad, billing, Play Games, share and music services by running taps through the test
 * host and matching the log lines that each service prints under a bracketed tag. Coin totals are
 * compared with the starting 1000 plus the configured rewards, so each test shows which actions
 * pay and how often.
 */
using System.Text.RegularExpressions;
using Pokkt.PokktAds;
using UnityEngine;
using Xunit;

public class ServicesTests : GameTest
{
	[Fact]
	public void ShopVideoShowsLoadingThenPaysItsCoinsOnce ()
	{
		AtMenu ();
		Run ("CloseDiscount", "Shop");
		string shown = Run ("ShopVideo").Replace ("\r", "");
		Assert.Contains ("[native] loading: Please Wait - Loading video\n[ads] rewarded video cached\n[native] loading closed\n[ads] rewarded video shown to the end", shown);
		Assert.Equal (1000 + StaticVariables.iShopCoinVal [0], StaticVariables.iTotalCoins);
		PokktVideoHandler.Instance.enabled = false;
		PokktVideoHandler.Instance.enabled = true;								// RE-ENABLED, IT STILL HEARS EACH AD ONCE
		Assert.Single (Regex.Matches (Run ("ShopVideo"), "video shown to the end"));
		Assert.Contains ("non-rewarded video shown", Run ("Close", "Single", "Play", "wait 2"));
		// The game-start interstitial pays nothing, so the total holds exactly two shop-video
		// rewards.
		Assert.Equal (1000 + 2 * StaticVariables.iShopCoinVal [0], StaticVariables.iTotalCoins);
	}

	[Fact]
	public void WithAdsOffTheVideoPaysNothingAndToasts ()
	{
		AtMenu ();
		// With ads off, the loading dialog closes, a toast replaces the video, and the coins stay
		// unchanged.
		VideoAd.adsOn = false;
		Run ("CloseDiscount", "Shop");
		string shown = Run ("ShopVideo");
		Assert.Contains ("[native] loading closed", shown);
		Assert.Contains ("[native] toast: No video available", shown);
		Assert.Equal (1000, StaticVariables.iTotalCoins);
	}

	[Fact]
	public void RewardedVideoThatFailsToShowFallsBackToOneThatStillPays ()
	{
		AtMenu ();
		// When the rewarded video cannot show, a non-rewarded one is shown instead, and the
		// free-cash reward is still paid with no toast.
		VideoAd.rewardedShows = false;
		string shown = Run ("CloseDiscount", "FreeCash");
		Assert.Contains ("[ads] rewarded video failed to show", shown);
		Assert.Contains ("[ads] non-rewarded video shown to the end", shown);
		Assert.DoesNotContain ("toast", shown);
		Assert.Equal (1000 + StaticVariables.iFreeCashVal, StaticVariables.iTotalCoins);
	}

	[Fact]
	public void MenuAndGameStartShowNonRewardedInterstitials ()
	{
		PlayerPrefs.SetString ("LUDO_PLAYER1_NAME", "Ann");
		PlayerPrefs.SetInt ("LUDO_TUTORIALS", 1);
		string menu = host.Boot (7);
		Assert.Contains ("[ads] non-rewarded video shown to the end", menu);
		string game = Run ("wait 1", "CloseDiscount", "Single", "Play", "wait 2");
		Assert.Contains ("scene loaded: GamePlay", game);
		Assert.Contains ("[ads] non-rewarded video shown to the end", game);
		// Neither the menu nor the game start offers a rewarded video, and no coins are paid.
		Assert.DoesNotContain ("[ads] rewarded", menu + game);
		Assert.Equal (1000, StaticVariables.iTotalCoins);
	}

	[Fact]
	public void PaidCoinPackAddsItsCoins ()
	{
		AtMenu ();
		// Makes the billing store report the purchase as paid.
		BillingStore.AnswerPaidForTest (true);
		Assert.Contains ("[billing] CoinPack3: paid", Run ("CloseDiscount", "Shop", "Buy3"));
		Assert.Equal (1000 + StaticVariables.iShopCoinVal [3], StaticVariables.iTotalCoins);
	}

	[Fact]
	public void SignedInGameUnlocksItsAchievements ()
	{
		AtMenu (4);																// A GAME THAT SEAT 0 WINS
		string shown = Run ("CloseDiscount", "SignIn", "Single", "Play", "wait 2") + PlayToGameComplete ();
		foreach (string id in new[] { "FIRST_ROLL", "ROLL_SIX", "TAKE_DOWN", "TOKEN_HOME", "LUDO_WIN" }) {
			Assert.Contains ("[play games] achievement ACH_" + id + " 100%", shown);
		}
		// One won game posts a score of 1 to the games-won leaderboard.
		Assert.Contains ("[play games] score 1 on LB_GAMES_WON", shown);
		Assert.Contains ("[native] share: Play Ludo with me!", Run ("Share"));
		Assert.True (AdsManager.Instance.IsShared);
	}

	[Fact]
	public void MenuMusicStopsInTheGame ()
	{
		AtMenu ();
		Assert.True (SoundsHandler.Instance._BGSource.isPlaying);
		Run ("CloseDiscount", "Single", "Play", "wait 2");
		Assert.False (SoundsHandler.Instance._BGSource.isPlaying);
	}
}
