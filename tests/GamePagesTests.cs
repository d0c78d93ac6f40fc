using System.Text.RegularExpressions;
using Pokkt.PokktAds;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class GamePagesTests : GameTest
{
	/// <summary>
	/// Rewarded videos completed since CountVideos was called. It starts at 0 in each test because
	/// xUnit makes a new instance for every test.
	/// </summary>
	int videos;

	/// <summary>From here on, counts the rewarded videos played to the end.</summary>
	void CountVideos ()
	{
		VideoAd.AdCompletedEvent += (screen, rewarded) => videos += rewarded ? 1 : 0;
	}

	/// <summary>
	/// Parses the digits after the first "text: " in the output. With text "txt_SplRewards" and
	/// output "txt_SplRewards: 215" it returns 215. With no match the group is empty and int.Parse
	/// throws, which fails the test.
	/// </summary>
	static int Number (string shown, string text)
	{
		return int.Parse (Regex.Match (shown, text + ": (\\d+)").Groups [1].Value);
	}

	[Fact]
	public void BackOpensTheExitPageNoReturnsToTheGameYesLeavesForTheMenu ()
	{
		StartCpuGame ();
		Assert.Contains ("shown: Exit", Run ("back"));
		Assert.Equal (e_GAME_STATE.ExitGame, StaticVariables.mGameState);
		Assert.Contains ("hidden: Exit", Run ("No"));
		Assert.Equal (e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		Assert.Contains ("shown: Exit", Run ("back"));
		// With nobody finished, Yes leaves the game. The two-second wait lets the menu scene load.
		Assert.Contains ("scene loaded: MenuScene", Run ("Yes", "wait 2"));
		Assert.Equal (e_GAME_STATE.Menu, StaticVariables.mGameState);
	}

	[Fact]
	public void YesOnTheExitPageOnceSeatZeroHasFinishedOpensTheGameCompletePage ()
	{
		AtMenu ();
		Run ("Local", "Play", "wait 2");
		// Only seat 0 moves; the other seats' turns pass on their timers.
		for (int turn = 0; turn < 2000 && GamePlayHandler.Instance._winnersList.Count == 0; turn++) {
			// All four token taps follow every step, so whichever token can move does.
			Run (Run ("board").Contains ("turn: Seat0") ? "Dice" : "wait 5", "Blue0", "Blue1", "Blue2", "Blue3", "wait 2");
		}
		Assert.Equal (0, GamePlayHandler.Instance._winnersList [0].PlayerID);
		Assert.Contains ("shown: Exit", Run ("back"));
		// Once a seat has finished, Yes opens the game-complete page in the same scene instead of
		// loading the menu.
		string shown = Run ("Yes");
		Assert.Contains ("hidden: Exit", shown);
		Assert.Contains ("shown: GameComplete", shown);
		Assert.Equal (e_GAME_STATE.GameComplete, StaticVariables.mGameState);
		Assert.Equal ("GamePlay", Engine.sceneName);
	}

	[Fact]
	public void SpecialRewardYesPlaysAVideoAndAddsTheCoinsNoJustClosesIt ()
	{
		StartCpuGame ();
		CountVideos ();
		string shown = "";
		// The "\n" matches only the exact SpecialReward line, so "shown: SpecialRewardPopUp" does
		// not end the search. The search gets at most 50 turns.
		for (int turn = 0; turn < 50 && !shown.Contains ("shown: SpecialReward\n"); turn++) {
			shown = Run ("Dice", "Blue0", "wait 3");
		}
		shown = Run ("SpecialReward");
		Assert.Contains ("shown: SpecialRewardPopUp", shown);
		Assert.Equal (e_GAME_STATE.SpecialReward, StaticVariables.mGameState);
		int reward = Number (shown, "txt_SplRewards");
		// InRange is inclusive at both ends.
		Assert.InRange (reward, 150, 299);
		Assert.Contains ("hidden: SpecialRewardPopUp", Run ("Yes"));
		Assert.Equal (1, videos);
		// Yes plays one rewarded video and adds exactly the shown reward: with 215 shown, 1000
		// becomes 1215.
		Assert.Equal (1000 + reward, StaticVariables.iTotalCoins);
		Assert.Equal (e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		// This loop looks for the next SpecialReward button, now moving Blue1.
		for (int turn = 0; turn < 50 && !shown.Contains ("shown: SpecialReward\n"); turn++) {
			shown = Run ("Dice", "Blue1", "wait 3");
		}
		Assert.Contains ("shown: SpecialRewardPopUp", Run ("SpecialReward"));
		// No closes the popup without a video and without changing the coins.
		Assert.Contains ("hidden: SpecialRewardPopUp", Run ("No"));
		Assert.Equal (1, videos);
		Assert.Equal (1000 + reward, StaticVariables.iTotalCoins);
		Assert.Equal (e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		PlayToGameComplete ();
	}

	[Fact]
	public void ExtraRollsAreFreeThreeTimesThenCost400ThenAVideo ()
	{
		StartCpuGame ();
		CountVideos ();
		VideoButtonHandler extra = Object.FindObjectOfType<VideoButtonHandler> ();
		// Before the first roll, the extra-roll button refuses taps.
		Assert.Contains ("VideoButton does not take taps", Run ("VideoButton"));
		// The three free extra rolls lower the count label to 2, then 1, then empty, and the video
		// icon then shows.
		foreach (string left in new[] { "2", "1", "" }) {
			Run ("Dice", "VideoButton");
			Assert.Equal (left, extra._txtCount.text);
		}
		Assert.True (extra._imgVideo.gameObject.activeSelf);
		Run ("Dice", "VideoButton");
		// The fourth extra roll costs 400 coins (1000 − 400 = 600) and refills the count to 3.
		Assert.Equal (600, StaticVariables.iTotalCoins);
		Assert.Equal ("3", extra._txtCount.text);
		// These three taps use up the refilled count of 3.
		Run ("VideoButton", "Dice", "VideoButton", "Dice", "VideoButton");
		Assert.Equal ("", extra._txtCount.text);
		// At 300 coins, below the 400 price, the next extra roll plays a rewarded video and takes
		// no coins.
		StaticVariables.iTotalCoins = 300;
		Run ("Dice", "VideoButton");
		Assert.Equal (1, videos);
		Assert.Equal ("2", extra._txtCount.text);
		Assert.Equal (300, StaticVariables.iTotalCoins);
		// After a roll and a 2.5 s wait, the button refuses taps and the count stays at 2.
		Assert.Contains ("VideoButton does not take taps", Run ("Dice", "wait 2.5", "VideoButton"));
		Assert.Equal ("2", extra._txtCount.text);
	}

	/// <summary>Seed 8 is a game that seat 0 wins, so the page has a reward to double.</summary>
	[Fact]
	public void GameCompleteShowsTheFinishersAndReward2XAddsItAgainMenuLeaves ()
	{
		AtMenu (8);
		Run ("Single", "Play", "wait 2");
		CountVideos ();
		string shown = PlayToGameComplete ();
		Assert.Contains ("txt_Winner1: 1. Ann (Blue)", shown);
		Assert.Contains ("txt_Winner2: 2. CPU 1 (Yellow)", shown);
		// The 500 reward is paid on arrival at the page: 1000 + 500 = 1500.
		Assert.Contains ("txt_Rewards: 500", shown);
		Assert.Equal (1500, StaticVariables.iTotalCoins);
		// 2X plays one video, shows 1000 and adds the 500 again, giving 2000. A second 2X finds no
		// button, and going back to the menu keeps the balance.
		Assert.Contains ("txt_Rewards: 1000", Run ("2X"));
		Assert.Equal (1, videos);
		Assert.Equal (2000, StaticVariables.iTotalCoins);
		Assert.Contains ("no 2X on screen", Run ("2X"));
		Assert.Contains ("scene loaded: MenuScene", Run ("Menu", "wait 2"));
		Assert.Equal (2000, StaticVariables.iTotalCoins);
	}

	[Fact]
	public void RateOpensAtTheSecondCompletedGameAndShareAtTheThird ()
	{
		// The preset count of 1 makes the game played here the second completed one. Two seconds
		// after the end, Rate is expected to show and Share is not.
		PlayerPrefs.SetInt ("LUDO_GAMES_COMPLETED", 1);
		StartCpuGame ();
		PlayToGameComplete ();
		Run ("wait 2");
		Assert.True (UIHandler.Instance.obj_Rate.activeSelf);
		Assert.False (UIHandler.Instance.obj_Share.activeSelf);
		Assert.Contains ("hidden: Rate", Run ("Rate_Close"));
		Assert.Equal (e_GAME_STATE.GameComplete, StaticVariables.mGameState);
		// Closing Rate keeps the GameComplete state. A further CPU game is the third completion,
		// and it shows Share instead of Rate.
		Run ("Menu", "wait 2", "Single", "Play", "wait 2");
		PlayToGameComplete ();
		Run ("wait 2");
		Assert.True (UIHandler.Instance.obj_Share.activeSelf);
		Assert.False (UIHandler.Instance.obj_Rate.activeSelf);
		Assert.Contains ("hidden: Share", Run ("Share_Close"));
		Assert.Equal (3, StaticVariables.iGameWinLC);
	}

	[Fact]
	public void LostConnectionInAnOnlineGameOpensItsPageWhichClosesOnReconnectOrLeaves ()
	{
		AtMenu ();
		// The global connection search needs the 4 s wait before GamePlay loads.
		Run ("Global", "Play", "wait 4");
		Assert.Equal ("GamePlay", Engine.sceneName);
		// The loss shows only when focus is given while the host is offline.
		Assert.Contains ("shown: InternetConnectivity", Run ("offline", "focus"));
		Assert.Equal (e_GAME_STATE.InternetConnectivity, StaticVariables.mGameState);
		Assert.Contains ("hidden: InternetConnectivity", Run ("online", "focus"));
		Assert.Equal (e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		Assert.Contains ("shown: InternetConnectivity", Run ("offline", "focus"));	// A LATER LOSS OPENS IT AGAIN
		Assert.Contains ("hidden: InternetConnectivity", Run ("online", "focus"));
		string board = Run ("board");
		// After reconnecting, the online game carries on: the board differs 20 s later.
		Assert.NotEqual (board, Run ("wait 20", "board"));
		// The player leaves by back and Yes, starts a new online game and loses the connection
		// again. Close on the connectivity page then leaves for the menu.
		Run ("back", "Yes", "wait 2", "Global", "Play", "wait 4", "offline", "focus");
		Assert.Contains ("scene loaded: MenuScene", Run ("Close", "wait 2"));
	}

	[Fact]
	public void TheTutorialRollsASixAndAFourThenEndsAtTheMenu ()
	{
		// This test boots without AtMenu. The constructor cleared PlayerPrefs, so there is no
		// profile and the tutorial is not done, and Single after making a profile starts the
		// tutorial.
		host.Boot (7);
		Assert.Contains ("shown: Instruction0", Run ("type Name Bob", "OK", "Single", "wait 2"));
		Assert.True (StaticVariables.m_bIsTutorialMode);
		Assert.Contains ("shown: Instruction1", Run ("Next"));
		string shown = Run ("Dice", "board");
		// Seed 7 is expected to roll a six, which brings Blue0 to track 0, and then a four, which
		// takes it to track 4.
		Assert.Contains ("dice: Dice6", shown);
		Assert.Contains ("shown: Instruction2", shown);
		shown = Run ("Blue0", "wait 1", "board");
		Assert.Contains ("Blue0 track 0", shown);
		Assert.Contains ("shown: Instruction3", shown);
		shown = Run ("Dice", "wait 2", "board");
		Assert.Contains ("dice: Dice4", shown);
		Assert.Contains ("shown: Instruction4", shown);
		Assert.Contains ("Blue0 track 4", shown);
		Assert.Contains ("shown: Instruction5", shown);
		// Next on the last instruction returns to the menu, ends tutorial mode and stores
		// LUDO_TUTORIALS as 1, so Single then opens the colour picker.
		Assert.Contains ("scene loaded: MenuScene", Run ("Next", "wait 2"));
		Assert.False (StaticVariables.m_bIsTutorialMode);
		Assert.Equal (1, PlayerPrefs.GetInt ("LUDO_TUTORIALS"));
		Assert.Contains ("shown: SinglePlayer", Run ("Single"));
		Assert.Equal (e_GAME_STATE.ColorSelection, StaticVariables.mGameState);
	}
}
