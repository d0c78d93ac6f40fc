using UnityEngine;

/// <summary>
/// The daily bonus page: offered on the first menu start of each calendar day after the first
/// day played; showing it pays the bonus.
/// </summary>
public class DailyBonusScript : MonoBehaviour
{
	public static string _dailyBonusClaimed = "LUDO_DAILY_BONUS_CLAIMED";
	public static string _dailyBonusDay = "LUDO_DAILY_BONUS_DAY";
	public int iBonusCoins = 100;

	/// <summary>
	/// A new calendar day resets the claimed flag; the first day ever counts as claimed.
	/// </summary>
	public static bool isDailyBonusAvaliable {
		get {
			string today = System.DateTime.Now.ToString ("yyyy-MM-dd");
			if (PlayerPrefs.GetString (_dailyBonusDay) != today) {
				PlayerPrefs.SetInt (_dailyBonusClaimed, PlayerPrefs.HasKey (_dailyBonusDay) ? 0 : 1);
				PlayerPrefs.SetString (_dailyBonusDay, today);
			}
			return PlayerPrefs.GetInt (_dailyBonusClaimed) == 0;
		}
	}

	void OnEnable ()
	{
		StaticVariables.iTotalCoins += iBonusCoins;
		PlayerPrefs.SetInt (_dailyBonusClaimed, 1);
	}
}
