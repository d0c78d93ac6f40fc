using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Boots the host in-process with fresh shared state; tests type commands as a user does.</summary>
public abstract class GameTest
{
	protected Host host = new Host ();

	protected GameTest ()
	{
		PlayerPrefs.DeleteAll ();
		StaticVariables.mGameState = e_GAME_STATE.None;
		StaticVariables.mGameMode = e_GAME_MODE.CPU;
		StaticVariables.m_bIsTutorialMode = false;
		StaticVariables.sSceneToBeLoaded = "MenuScene";
		StaticVariables.i_TotalActivePlayers = 4;
		StaticVariables.iBetAmount = 500;
		StaticVariables.bInternetConnectionStatus = true;
	}

	/// <summary>Runs the commands in order and returns all they printed.</summary>
	protected string Run (params string[] commands)
	{
		return string.Concat (commands.Select (c => host.Run (c)));
	}

	/// <summary>Starts the game with a profile made and the tutorial done, at the menu; the seed decides the rolls.</summary>
	protected void AtMenu (int seed = 7)
	{
		PlayerPrefs.SetString ("LUDO_PLAYER1_NAME", "Ann");
		PlayerPrefs.SetInt ("LUDO_TUTORIALS", 1);
		host.Boot (seed);
		Run ("wait 1");
		Assert.Equal (e_GAME_STATE.Menu, StaticVariables.mGameState);
	}

	/// <summary>From the menu, starts a game against the computer.</summary>
	protected void StartCpuGame ()
	{
		AtMenu ();
		Run ("Single", "Play", "wait 2");
		Assert.Equal ("GamePlay", UnityStandIn.Engine.sceneName);
	}

	/// <summary>Rolls and moves for seat 0 until the game-complete page opens; returns all that printed.</summary>
	protected string PlayToGameComplete ()
	{
		string shown = "";
		for (int turn = 0; turn < 400 && StaticVariables.mGameState != e_GAME_STATE.GameComplete; turn++) {
			shown += Run ("Dice", "Blue0", "Blue1", "Blue2", "Blue3", "wait 3");
		}
		Assert.Equal (e_GAME_STATE.GameComplete, StaticVariables.mGameState);
		return shown;
	}
}
