/*
 * Mirrors StaticVariables.iTotalCoins into a Text label, rewriting it only on frames where the
 * total differs from the last value shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateCoinCount : MonoBehaviour
{
	public Text _CoinText;
	int currentCoinVal = -1;

	void OnAwake ()
	{
		currentCoinVal = StaticVariables.iTotalCoins;
		_CoinText.text = "" + currentCoinVal;
	}

	void Update ()
	{
		if (currentCoinVal != StaticVariables.iTotalCoins) {
			currentCoinVal = StaticVariables.iTotalCoins;
			_CoinText.text = "" + currentCoinVal;
		}
	}
}
