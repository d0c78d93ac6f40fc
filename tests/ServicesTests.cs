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
		Assert.Contains ("non-rewarded video shown", Run ("Close", "Single", "Play", "wait 2"));
		Assert.Equal (1000 + StaticVariables.iShopCoinVal [0], StaticVariables.iTotalCoins);
	}

	[Fact]
	public void WithAdsOffTheVideoPaysNothingAndToasts ()
	{
		AtMenu ();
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
		Assert.DoesNotContain ("[ads] rewarded", menu + game);
		Assert.Equal (1000, StaticVariables.iTotalCoins);
	}

	[Fact]
	public void UnpaidCoinPacksAndDiscountAddNothing ()
	{
		AtMenu ();
		Assert.Contains ("[billing] Discount: not paid", Run ("DiscountBuy"));
		string shown = Run ("Shop", "Buy1", "Buy2", "Buy3", "Buy4", "Buy5");
		Assert.Contains ("[billing] CoinPack1: not paid", shown);
		Assert.Contains ("[billing] CoinPack5: not paid", shown);
		Assert.Equal (1000, StaticVariables.iTotalCoins);
	}

	[Fact]
	public void PaidCoinPackAddsItsCoins ()
	{
		AtMenu ();
		BillingStore.AnswerPaidForTest (true);
		Assert.Contains ("[billing] CoinPack3: paid", Run ("CloseDiscount", "Shop", "Buy3"));
		Assert.Equal (1000 + StaticVariables.iShopCoinVal [3], StaticVariables.iTotalCoins);
	}

	[Fact]
	public void SignInTurnsTheButtonToSignOutAndBack ()
	{
		AtMenu ();
		Run ("CloseDiscount");
		Assert.Contains ("txt_SignIn: Sign Out", Run ("SignIn"));
		Assert.True (PlayGameServicesHandler.Instance.IsSignedIn);
		Assert.Contains ("txt_SignIn: Sign In", Run ("SignIn"));
		Assert.False (PlayGameServicesHandler.Instance.IsSignedIn);
	}

	[Fact]
	public void SignedInGameUnlocksItsAchievements ()
	{
		AtMenu ();
		string shown = Run ("CloseDiscount", "SignIn", "Single", "Play", "wait 2");
		for (int turn = 0; turn < 400 && StaticVariables.mGameState != e_GAME_STATE.GameComplete; turn++) {
			shown += Run ("Dice", "Blue0", "Blue1", "Blue2", "Blue3", "wait 3");
		}
		foreach (string id in new[] { "FIRST_ROLL", "ROLL_SIX", "TAKE_DOWN", "TOKEN_HOME", "LUDO_WIN" }) {
			Assert.Contains ("[play games] achievement ACH_" + id + " 100%", shown);
		}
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

	[Fact]
	public void SoundInSettingsFlipsTheVolume ()
	{
		AtMenu ();
		Run ("CloseDiscount", "Settings", "Sound");
		Assert.Equal (0, StaticVariables.iSoundStatus);
		Assert.Equal (0f, AudioListener.volume);
		Run ("Sound");
		Assert.Equal (1, StaticVariables.iSoundStatus);
		Assert.Equal (1f, AudioListener.volume);
	}

	[Fact]
	public void NativeActionsPrintAndRatingHidesTheRateButton ()
	{
		AtMenu ();
		Run ("CloseDiscount");
		Assert.Contains ("[native] open page: more games", Run ("MoreGames"));
		string shown = Run ("Rate", "Rate", "Rate2", "wait 1");
		Assert.Contains ("[native] store rating page opened", shown);
		Assert.True (AdsManager.Instance.IsRated);
		Assert.False (MenuPageHandler.Instance.obj_RateBtn.activeSelf);
		shown = Run ("DownLoadGame", "FBLike");
		Assert.Contains ("[native] open page: FB page", shown);
		Assert.Contains ("[native] promo code dialog opened", Run ("Close", "Settings", "PromoCode"));
	}
}
