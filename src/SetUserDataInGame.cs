using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A seat's HUD: shows the player's name and the turn timer, which passes the turn when it runs out.
/// </summary>
public class SetUserDataInGame : MonoBehaviour
{
	public int iPlayerID;
	public Text txt_PlayerName;
	public Image img_ProgressBar;

	float _fTurnTime = 15f;
	float _fTimer;
	bool isTimerRunning;

	void Start ()
	{
		string[] names = { StaticVariables.strPlayer1_Name, StaticVariables.strPlayer2_Name, StaticVariables.strPlayer3_Name, StaticVariables.strPlayer4_Name };
		txt_PlayerName.text = names [iPlayerID];
	}

	/// <summary>
	/// Shows the progress bar and starts the turn timer, or hides it and stops the timer.
	/// </summary>
	public void ProgressBarVisibility (bool isVisible)
	{
		img_ProgressBar.gameObject.SetActive (isVisible);
		img_ProgressBar.fillAmount = 1;
		_fTimer = 0;
		isTimerRunning = isVisible;
	}

	void Update ()
	{
		if (!isTimerRunning) {
			return;
		}
		_fTimer += Time.deltaTime;
		img_ProgressBar.fillAmount = 1 - (_fTimer / _fTurnTime);
		if (_fTimer >= _fTurnTime) {												// TIME OVER: THE TURN PASSES
			ProgressBarVisibility (false);
			GamePlayHandler.Instance.isChangeTurn = true;
			GamePlayHandler.Instance.CheckForTurns ();
		}
	}
}
