/*
 * Walks the menu scene's pages by typing host commands and checks the printed output, the static
 * game state and the menu's components. Most tests start from AtMenu, which sets up a saved
 * profile named Ann and a finished tutorial at seed 7. The first test instead boots with empty
 * prefs to make the profile. Some tests call AtMenu twice in one test to check what a second start
 * of the game remembers. In those cases PlayerPrefs and the statics carry over, because only the
 * constructor clears them. Coin checks take 1000 as the starting balance.
 */
using System;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstStartMakesTheProfileThenOpensTheMenu ()
	{
		// With empty prefs, the first boot opens the profile page before the menu.
		Assert.Contains ("shown: UserData", host.Boot (1));
		// Somewhere in this sequence OK must be refused, and the state must stay UserDetails.
		Assert.Contains ("OK does not take taps", Run ("OK", "type Name Ann", "type Name", "OK"));
		Assert.Equal (e_GAME_STATE.UserDetails, StaticVariables.mGameState);
		string shown = Run ("type Name Ann", "Avatar3", "OK");
		Assert.Contains ("hidden: UserData", shown);
		Assert.Contains ("shown: Menu", shown);
		Assert.Contains ("txt_UserName: Ann", shown);
		Assert.Equal ("Ann", StaticVariables.strPlayer1_Name);
		Assert.Equal (3, StaticVariables.iPlayer1_Avatar);
		// Avatar index 3 shows as the sprite named Avatar3 in the menu's first user image.
		Assert.Equal ("Avatar3", MenuPageHandler.Instance._UserImage [0].sprite.name);
		Assert.Equal (e_GAME_STATE.Menu, StaticVariables.mGameState);
	}

	[Fact]
	public void TheMenuGlowStepsEveryHalfSecondAlsoAfterItsScriptIsReEnabled ()
	{
		AtMenu ();
		GlowImageHandler glow = UnityEngine.Object.FindObjectOfType<GlowImageHandler> ();
		// Turning the script off and on again checks that the glow keeps stepping after a
		// re-enable.
		glow.enabled = false;
		glow.enabled = true;
		int changes = 0;
		// Each Engine.Frame advances the simulated time by one frame. Over 67 frames the first
		// glow image must flip its enabled flag exactly four times, no more and no fewer.
		for (int frame = 0; frame < 67; frame++) {
			bool first = glow._glowImgs [0].enabled;
			Engine.Frame ();
			changes += first != glow._glowImgs [0].enabled ? 1 : 0;
		}
		Assert.Equal (4, changes);
	}

	[Fact]
	public void SingleOpensTheColourPickerAndPlaysAgainstTheComputer ()
	{
		AtMenu ();
		Assert.Contains ("shown: SinglePlayer", Run ("Single"));
		Assert.Equal (e_GAME_STATE.ColorSelection, StaticVariables.mGameState);
		Assert.Equal (e_GAME_MODE.CPU, StaticVariables.mGameMode);
		// Single mode sets the game to two active players.
		Assert.Equal (2, StaticVariables.i_TotalActivePlayers);
		// Close returns from the colour picker to the menu state.
		Assert.Contains ("hidden: SinglePlayer", Run ("Close"));
		Assert.Equal (e_GAME_STATE.Menu, StaticVariables.mGameState);
		Assert.Contains ("shown: SinglePlayer", Run ("Single"));
		Run ("Play", "wait 2");
		Assert.Equal ("GamePlay", Engine.sceneName);
		Assert.Equal (e_GAME_MODE.CPU, StaticVariables.mGameMode);
	}

	[Fact]
	public void LocalPickerEditsThePlayersNamesAndPlays ()
	{
		AtMenu ();
		Run ("Single", "Close");
		Assert.Contains ("shown: LocalMultiPlayer", Run ("Local"));
		Assert.Equal (e_GAME_MODE.LOCAL, StaticVariables.mGameMode);
		// The Local picker fills empty name fields with "Player N"; index 1 is the second player.
		Assert.Equal ("Player 2", MenuPageHandler.Instance.ip_Player [1].text);
		Assert.Equal ("Player 4", MenuPageHandler.Instance.ip_Player [3].text);
		Run ("type Player2 Zoe");
		// A typed name reaches the static name at once, before Play is tapped.
		Assert.Equal ("Zoe", StaticVariables.strPlayer2_Name);
		string shown = Run ("Play", "wait 2");
		Assert.Equal ("GamePlay", Engine.sceneName);
		// The second seat's label shows the edited name, and all four seats play, so Green3 is on
		// the board.
		Assert.Contains ("txt_PlayerName1: Zoe", shown);
		Assert.Equal (4, StaticVariables.i_TotalActivePlayers);
		Assert.Contains ("Green3", Run ("board"));
		Assert.Equal (e_GAME_MODE.LOCAL, StaticVariables.mGameMode);
	}

	[Fact]
	public void GlobalStakeShopConnectionAndSearchLeadToTheOnlineGame ()
	{
		AtMenu ();
		Assert.Contains ("txt_BetAmount: 500", Run ("Global"));
		Assert.Equal (e_GAME_MODE.GLOBAL, StaticVariables.mGameMode);
		// Five Increase taps take the stake from 500 to 10000, and one Decrease lowers it to 5000.
		// The steps are not even.
		Run ("Increase", "Increase", "Increase", "Increase", "Increase");
		Assert.Equal (10000, StaticVariables.iBetAmount);
		Assert.Contains ("txt_BetAmount: 5000", Run ("Decrease"));
		// At a 5000 stake, the test expects Play to open the Store instead of starting a game.
		// Closing the Store returns to colour selection.
		Assert.Contains ("shown: Store", Run ("Play"));
		Assert.Contains ("hidden: Store", Run ("Close"));
		Assert.Equal (e_GAME_STATE.ColorSelection, StaticVariables.mGameState);
		Run ("Decrease", "Decrease", "Decrease", "Decrease");
		Assert.Equal (500, StaticVariables.iBetAmount);
		// Offline, Play opens the connectivity page, and Close returns to colour selection.
		Assert.Contains ("shown: InternetConnectivity", Run ("offline", "Play"));
		Assert.Contains ("hidden: InternetConnectivity", Run ("Close"));
		Assert.Equal (e_GAME_STATE.ColorSelection, StaticVariables.mGameState);
		// Online, Play starts the connection search, and after 4 s the game scene loads in GLOBAL
		// mode.
		Assert.Contains ("shown: GlobalMultiPlayerConnectivity", Run ("online", "Play"));
		Assert.Equal (e_GAME_STATE.Connectivity, StaticVariables.mGameState);
		Run ("wait 4");
		Assert.Equal ("GamePlay", Engine.sceneName);
		Assert.Equal (e_GAME_MODE.GLOBAL, StaticVariables.mGameMode);
	}

	[Fact]
	public void ShopShowsItsPacksAnswersThemUnpaidAndClosesBack ()
	{
		AtMenu ();
		string shown = Run ("Shop");
		Assert.Equal (e_GAME_STATE.Store, StaticVariables.mGameState);
		// Each pack label is the label name with its number appended, then its price.
		foreach (string price in new[] { "1: $0.99", "2: $1.99", "3: $3.99", "4: $7.99", "5: $14.99" }) {
			Assert.Contains ("txt_StoreVal" + price, shown);
		}
		for (int i = 1; i <= 5; i++) {
			// The coin labels are compared with iShopCoinVal at indexes 1 to 5, so entry 0 is not
			// used here.
			Assert.Contains ("txt_ShopCoins" + i + ": Get " + StaticVariables.iShopCoinVal [i] + " Coins", shown);
		}
		// The purchase calls answer "not paid", so the balance stays at 1000.
		string calls = Run ("Buy1", "Buy2", "Buy3", "Buy4", "Buy5");
		Assert.Contains ("CoinPack1: not paid", calls);
		Assert.Contains ("CoinPack5: not paid", calls);
		Assert.Equal (1000, StaticVariables.iTotalCoins);
		Assert.Contains ("hidden: Store", Run ("Close"));
		Assert.Equal (e_GAME_STATE.Menu, StaticVariables.mGameState);
		// The discount offer is closed first because it is up at the menu after AtMenu. Closing a
		// Store opened from Settings returns to Settings, not to the Menu.
		Run ("CloseDiscount", "Settings", "Shop", "Close");
		Assert.Equal (e_GAME_STATE.Settings, StaticVariables.mGameState);
	}

	[Fact]
	public void SettingsFlipSoundAndVibrationOpenHelpAndPromoCode ()
	{
		AtMenu ();
		Assert.Contains ("txt_VibrateState: On", Run ("Settings"));
		Assert.Equal (e_GAME_STATE.Settings, StaticVariables.mGameState);
		// Sound off sets iSoundStatus to 0, mutes the AudioListener and swaps the button sprite. A
		// second tap restores status 1.
		Run ("Sound");
		Assert.Equal (0, StaticVariables.iSoundStatus);
		Assert.Equal (0f, AudioListener.volume);
		Assert.Equal ("SoundOff", MenuPageHandler.Instance.img_SoundBtn.sprite.name);
		Run ("Sound");
		Assert.Equal (1, StaticVariables.iSoundStatus);
		Assert.Equal ("SoundOn", MenuPageHandler.Instance.img_SoundBtn.sprite.name);
		// Vibrate toggles iVibration, and the state label follows it.
		Assert.Contains ("txt_VibrateState: Off", Run ("Vibrate"));
		Assert.Equal (0, StaticVariables.iVibration);
		Assert.Contains ("txt_VibrateState: On", Run ("Vibrate"));
		Assert.Contains ("shown: Help", Run ("Help"));
		Assert.Contains ("hidden: Help", Run ("Close"));
		Assert.Equal (e_GAME_STATE.Settings, StaticVariables.mGameState);
		Assert.Contains ("promo code dialog opened", Run ("PromoCode"));
		// Back from Settings returns to the Menu, both on screen and in the game state.
		string shown = Run ("Back");
		Assert.Contains ("hidden: Settings", shown);
		Assert.Contains ("shown: Menu", shown);
		Assert.Equal (e_GAME_STATE.Menu, StaticVariables.mGameState);
	}

	[Fact]
	public void StatsShowTheGamesAndEditTheProfile ()
	{
		// These are set before booting, and the stats page must show the same numbers.
		StaticVariables.iGamePlayed = 7;
		StaticVariables.iGameWin = 4;
		StaticVariables.iGameLost = 3;
		AtMenu ();
		// The first UserData tap opens the stats page, and the second opens the profile editor
		// from there.
		string shown = Run ("CloseDiscount", "UserData");
		Assert.Contains ("txt_GamePlayed: 7", shown);
		Assert.Contains ("txt_GameWin: 4", shown);
		Assert.Contains ("txt_GameLost: 3", shown);
		Assert.Contains ("shown: UserData", Run ("UserData"));
		// Typing a name updates the stats page's name label at once.
		Assert.Contains ("txt_StatsName: Bob", Run ("type Name Bob", "Avatar2"));
		Assert.Contains ("hidden: UserData", Run ("OK"));
		// OK closes the editor back to Stats and saves the name and avatar. The second user image
		// takes the chosen avatar.
		Assert.Equal (e_GAME_STATE.Stats, StaticVariables.mGameState);
		Assert.Equal ("Bob", StaticVariables.strPlayer1_Name);
		Assert.Equal (2, StaticVariables.iPlayer1_Avatar);
		Assert.Equal ("Avatar2", MenuPageHandler.Instance._UserImage [1].sprite.name);
	}

	[Fact]
	public void DailyBonusPaysOnTheFirstStartOfADayOnly ()
	{
		// The saved bonus day is set to yesterday in yyyy-MM-dd form, so this start is the first
		// of a new day.
		PlayerPrefs.SetString (DailyBonusScript._dailyBonusDay, DateTime.Now.AddDays (-1).ToString ("yyyy-MM-dd"));
		AtMenu ();
		Assert.True (MenuPageHandler.Instance.obj_DailyBonus.activeSelf);
		Assert.False (MenuPageHandler.Instance.obj_Discount.activeSelf);
		// The bonus adds 100 coins to the 1000 (1000 + 100 = 1100), and the discount offer stays
		// hidden while the bonus page is up.
		Assert.Equal (1100, StaticVariables.iTotalCoins);
		Assert.Contains ("hidden: DailyBonus", Run ("Close"));
		Assert.Equal (e_GAME_STATE.Menu, StaticVariables.mGameState);
		Assert.Contains ("shown: Settings", Run ("Settings"));
		// The second boot on the same day finds the day already stored, so no bonus is shown and
		// the balance stays at 1100.
		AtMenu ();
		Assert.False (MenuPageHandler.Instance.obj_DailyBonus.activeSelf);
		Assert.Equal (1100, StaticVariables.iTotalCoins);
	}

	[Fact]
	public void FreeCashVideoAndEachSocialPagePayOnce ()
	{
		AtMenu ();
		Run ("CloseDiscount", "FreeCash");
		// Free cash pays iFreeCashVal once.
		Assert.Equal (1000 + StaticVariables.iFreeCashVal, StaticVariables.iTotalCoins);
		Assert.Contains ("shown: FreeCash", Run ("DownLoadGame"));
		Assert.Equal (e_GAME_STATE.DownloadGame, StaticVariables.mGameState);
		// Each of the four social pages pays iFreeCashVal once, for five payouts in all with the
		// free cash.
		Run ("FBLike", "YouTube", "Insta", "Twitter");
		Assert.Equal (1000 + 5 * StaticVariables.iFreeCashVal, StaticVariables.iTotalCoins);
		// After paying, each social button is removed, so the second FBLike finds no button and
		// the coins stay the same.
		string buttons = Run ("FBLike", "buttons");
		Assert.Contains ("no FBLike on screen", buttons);
		foreach (string social in new[] { "YouTube", "Insta", "Twitter" }) {
			Assert.DoesNotContain (social, buttons);
		}
		Assert.Equal (1000 + 5 * StaticVariables.iFreeCashVal, StaticVariables.iTotalCoins);
		Assert.Contains ("hidden: FreeCash", Run ("Close"));
	}

	[Fact]
	public void RatePopUpsMakeTheRatingCallThenTheRateButtonHides ()
	{
		AtMenu ();
		Assert.Contains ("shown: Rate1", Run ("CloseDiscount", "Rate"));
		string shown = Run ("Rate");
		Assert.Contains ("hidden: Rate1", shown);
		Assert.Contains ("shown: Rate2", shown);
		// The rating page opens after the second popup and a one-second wait, and IsRated is then
		// true.
		Assert.Contains ("store rating page opened", Run ("Rate2", "wait 1"));
		Assert.True (AdsManager.Instance.IsRated);
		Assert.Equal (e_GAME_STATE.Menu, StaticVariables.mGameState);
		// This checks every listed button name for the substring "Rate", so no button whose name
		// contains it may remain.
		Assert.DoesNotContain ("Rate", Run ("buttons"));
	}

	[Fact]
	public void DiscountOfferIsAnsweredUnpaidOrClosed ()
	{
		AtMenu ();
		Assert.True (MenuPageHandler.Instance.obj_Discount.activeSelf);
		Assert.Equal ("$7.49", MenuPageHandler.Instance.txt_NewCost.text);
		string calls = Run ("DiscountBuy");
		// An unpaid discount purchase still closes the offer and adds no coins.
		Assert.Contains ("Discount: not paid", calls);
		Assert.Contains ("hidden: Discount", calls);
		Assert.Equal (1000, StaticVariables.iTotalCoins);
		// The offer shows again on the next start after an unpaid purchase, and CloseDiscount
		// closes it back to the Menu.
		AtMenu ();
		Assert.True (MenuPageHandler.Instance.obj_Discount.activeSelf);
		Assert.Contains ("hidden: Discount", Run ("CloseDiscount"));
		Assert.Equal (e_GAME_STATE.Menu, StaticVariables.mGameState);
	}

	[Fact]
	public void MenuSignsInAndOutAndOpensPlayGamesAndMoreGames ()
	{
		AtMenu ();
		// The label shows the next action, so after signing in it reads Sign Out, and a second tap
		// signs out.
		Assert.Contains ("txt_SignIn: Sign Out", Run ("SignIn"));
		Assert.True (PlayGameServicesHandler.Instance.IsSignedIn);
		Assert.Contains ("txt_SignIn: Sign In", Run ("SignIn"));
		Assert.False (PlayGameServicesHandler.Instance.IsSignedIn);
		// Leaderboard, achievements and more games print their calls, and the test checks only
		// those prints.
		string calls = Run ("LB", "ACH", "MoreGames");
		Assert.Contains ("leaderboard shown", calls);
		Assert.Contains ("achievements shown", calls);
		Assert.Contains ("open page: more games", calls);
	}
}
