/*
 * Wraps Unity's Social API for sign-in, the leaderboard and achievements, and tells the menu page
 * when the sign-in state changes; IsSignedIn keeps the last result.
 */
using UnityEngine;

/// <summary>
/// Play Games sign-in, leaderboard and achievements, through Social.
/// </summary>
public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;
	public bool IsSignedIn;

	void Awake ()
	{
		Instance = this;
	}

	public void SignIn ()
	{
		// IsSignedIn takes the result, so a failed attempt also clears it; the menu hears only of
		// success.
		Social.localUser.Authenticate (isSuccess => {
			IsSignedIn = isSuccess;
			if (isSuccess && MenuPageHandler.Instance) {
				MenuPageHandler.Instance.OnSignedIn ();
			}
		});
	}

	public void SignOut ()
	{
		IsSignedIn = false;
		Debug.Log ("[play games] signed out");
		if (MenuPageHandler.Instance) {
			MenuPageHandler.Instance.OnSignedOut ();
		}
	}

	public void ShowLeaderboard ()
	{
		Social.ShowLeaderboardUI ();
	}

	public void ShowAchievements ()
	{
		Social.ShowAchievementsUI ();
	}
}
