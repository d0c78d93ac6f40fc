/*
 * Turns game events into reports to Unity's Social API, but only while PlayGameServicesHandler
 * reports a signed-in player; otherwise each call does nothing. Awake sets the static Instance, so
 * the Managers object must have woken before callers use it. Each unlock reports 100 percent
 * progress, and a win also reports iGameWin to the leaderboard.
 */
using UnityEngine;

/// <summary>
/// Unlocks the game's achievements and reports wins to the leaderboard while signed in.
/// </summary>
public class AchievementsHandler : MonoBehaviour
{
	public static AchievementsHandler Instance;

	public string strRollDice = "ACH_FIRST_ROLL";
	public string strRoll6 = "ACH_ROLL_SIX";
	public string strRollsExtra = "ACH_EXTRA_ROLL";
	public string strTakeDown = "ACH_TAKE_DOWN";
	public string strTokenHome = "ACH_TOKEN_HOME";
	public string strLudoWin = "ACH_LUDO_WIN";
	public string strLeaderboard = "LB_GAMES_WON";

	void Awake ()
	{
		Instance = this;
	}

	public void OnRollDice ()
	{
		Unlock (strRollDice);
	}

	public void OnRoll6 ()
	{
		Unlock (strRoll6);
	}

	public void OnRollsExtra ()
	{
		Unlock (strRollsExtra);
	}

	public void OnTakDown ()
	{
		Unlock (strTakeDown);
	}

	public void OnTokenHome ()
	{
		Unlock (strTokenHome);
	}

	public void OnLudoWin ()
	{
		Unlock (strLudoWin);
		if (PlayGameServicesHandler.Instance.IsSignedIn) {
			Social.ReportScore (StaticVariables.iGameWin, strLeaderboard, isSuccess => {});
		}
	}

	void Unlock (string achievementID)
	{
		if (PlayGameServicesHandler.Instance.IsSignedIn) {
			Social.ReportProgress (achievementID, 100.0, isSuccess => {});
		}
	}
}
