/*
 * Holds state shared across scenes. The enums cover colours, page states, modes, ad points, button
 * requests and sounds. In the static class, plain fields start afresh on each launch, while each
 * property reads or writes PlayerPrefs on every access. Properties without a default give 0 for a
 * missing key; coins start at 1000, and sound, vibration and avatar start at 1.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The four colours, numbered as the seats that play them: Blue is seat 0, Yellow 1, Red 2 and Green 3.
/// </summary>
public enum Colors { Blue, Yellow, Red, Green }

/// <summary>
/// None means no page change: PopUpAnimationHandler leaves mGameState as it is for it.
/// </summary>
public enum e_GAME_STATE { None, Menu, ColorSelection, Connectivity, InternetConnectivity, Settings, Store, UserDetails, Help, Stats, DownloadGame, Rate, GamePlay, ExitGame, GameComplete, SpecialReward }

public enum e_GAME_MODE { CPU, LOCAL, GLOBAL }

public enum eADS_STATE { Menu, GamePlay, LevelComplete, LevelFailed }

/// <summary>
/// ExternalInterfaceHandler routes these; the last three go through OnPGSRelatedCalls, and a
/// FreeCash name loses its nine-letter prefix to name the page it opens.
/// </summary>
public enum eBUTTON_CALL_STATE { RewardVideoAds, CoinVideoAds, ResumeVideoAds, CharacterUnlockVideoAds, CoinPack1, CoinPack2, CoinPack3, CoinPack4, CoinPack5, Discount, Rate, FBShare, FBLike, MoreGames, PromoCode, FreeCash_FB, FreeCash_Insta, FreeCash_Youtube, FreeCash_twitter, ShowGPlus, HideGPlus, SignIn, ShowLeaderboard, ShowAchievement }

/// <summary>
/// Each value indexes SoundsHandler._EffectClips, so that array must follow this order.
/// </summary>
public enum eEffectSoundSource { Button, RollDice, MoveCoin, Knock, TokenHome, ChangeTurn, LevelFail }

/// <summary>
/// NOSound stops the background music instead of indexing _BGClips.
/// </summary>
public enum eBGSoundSource { Menu, NOSound }

/// <summary>
/// Values shared by every scene. The properties are kept in PlayerPrefs; the fields last while the game runs.
/// </summary>
public static class StaticVariables
{
	public static e_GAME_STATE mGameState;
	public static e_GAME_MODE mGameMode = e_GAME_MODE.CPU;
	public static bool m_bIsTutorialMode;
	public static string sSceneToBeLoaded = "MenuScene";
	public static List<Colors> _PlayersColorsList = new List<Colors> { Colors.Blue, Colors.Yellow, Colors.Red, Colors.Green };
	public static int i_TotalActivePlayers = 4;
	/// <summary>
	/// The game-complete page pays this when seat 0 finishes first.
	/// </summary>
	public static int iBetAmount = 500;
	/// <summary>
	/// Paid for each press of a FreeCash button.
	/// </summary>
	public static int iFreeCashVal = 100;
	// INDEX 0 IS THE SHOP VIDEO, 1 TO 5 THE COIN PACKS
	public static int[] iShopCoinVal = { 250, 1000, 2500, 6000, 15000, 40000 };
	/// <summary>
	/// Player 1's name is a PlayerPrefs property below and is empty until set; SetUserDataInGame
	/// picks one of the four names by seat.
	/// </summary>
	public static string strPlayer2_Name = "Player 2", strPlayer3_Name = "Player 3", strPlayer4_Name = "Player 4";
	/// <summary>
	/// ExternalInterfaceHandler.Update overwrites this every frame, so it reads true until that
	/// first runs.
	/// </summary>
	public static bool bInternetConnectionStatus = true;

	public static int iTotalCoins {
		// Each access goes to PlayerPrefs, so += reads, adds and writes back; 1000 is the balance
		// before anything is saved.
		get { return PlayerPrefs.GetInt ("LUDO_COINS", 1000); }
		set { PlayerPrefs.SetInt ("LUDO_COINS", value); }
	}

	public static string strPlayer1_Name {
		get { return PlayerPrefs.GetString ("LUDO_PLAYER1_NAME", string.Empty); }
		set { PlayerPrefs.SetString ("LUDO_PLAYER1_NAME", value); }
	}

	public static int iPlayer1_Avatar {
		get { return PlayerPrefs.GetInt ("LUDO_PLAYER1_AVATAR", 1); }
		set { PlayerPrefs.SetInt ("LUDO_PLAYER1_AVATAR", value); }
	}

	public static int iSoundStatus {
		// 1 is on and 0 is off; ChangeSoundState flips it and uses it directly as the
		// AudioListener volume.
		get { return PlayerPrefs.GetInt ("LUDO_SOUND", 1); }
		set { PlayerPrefs.SetInt ("LUDO_SOUND", value); }
	}

	public static int iVibration {
		get { return PlayerPrefs.GetInt ("LUDO_VIBRATION", 1); }
		set { PlayerPrefs.SetInt ("LUDO_VIBRATION", value); }
	}

	public static int iGamePlayed {
		get { return PlayerPrefs.GetInt ("LUDO_GAMES_PLAYED"); }
		set { PlayerPrefs.SetInt ("LUDO_GAMES_PLAYED", value); }
	}

	public static int iGameWin {
		get { return PlayerPrefs.GetInt ("LUDO_GAMES_WON"); }
		set { PlayerPrefs.SetInt ("LUDO_GAMES_WON", value); }
	}

	public static int iGameLost {
		get { return PlayerPrefs.GetInt ("LUDO_GAMES_LOST"); }
		set { PlayerPrefs.SetInt ("LUDO_GAMES_LOST", value); }
	}

	// COUNTS THE GAME-COMPLETE PAGES SHOWN, FOR THE RATE AND SHARE POP-UPS
	public static int iGameWinLC {
		get { return PlayerPrefs.GetInt ("LUDO_GAMES_COMPLETED"); }
		set { PlayerPrefs.SetInt ("LUDO_GAMES_COMPLETED", value); }
	}
}
