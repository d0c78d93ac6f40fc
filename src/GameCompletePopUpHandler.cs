using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game-complete page: lists the finishers in order and pays the stake when seat 0 won.
/// </summary>
public class GameCompletePopUpHandler : MonoBehaviour
{
	public Text[] txt_Winners;
	public Text txt_Rewards;
	[HideInInspector]
	public int rewardsVal;

	void OnEnable ()
	{
		System.Collections.Generic.List<WinnerListDetails> _winners = GamePlayHandler.Instance._winnersList;
		for (int i = 0; i < txt_Winners.Length; i++) {
			txt_Winners [i].text = i < _winners.Count ? (i + 1) + ". " + _winners [i].Name + " (" + _winners [i].ColorPicked + ")" : string.Empty;
		}
		rewardsVal = 0;
		if (_winners.Count > 0 && _winners [0].PlayerID == 0) {
			rewardsVal = StaticVariables.iBetAmount;
		}
		StaticVariables.iTotalCoins += rewardsVal;
		txt_Rewards.text = "" + rewardsVal;
	}
}
