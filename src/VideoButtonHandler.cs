/*
 * Clicking spends a use, gives the current player another roll through GamePlayHandler and then
 * dims the button. SetButtonVisibility(true), called from elsewhere, lights the button and starts
 * a 2.5s countdown bar. When the bar runs out, the button is dimmed again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Extra-roll button for CPU games: 3 free uses, then 400 coins refill the uses to 3; with fewer
/// coins a reward video gives them.
/// </summary>
public class VideoButtonHandler : MonoBehaviour {

	public Text _txtCount;
	public Image _imgVideo,_imgProgressBar;
	public CanvasGroup _CVGroup;
	bool isStartTimer;
	float _fProgressTimer;
	int count = 3;
	float _fProgressTargetTimer = 2.5f;
	// Use this for initialization
	void Start () {
		// Outside CPU mode or in the tutorial the object is deactivated, so Update never runs
		// there.
		if (StaticVariables.mGameMode != e_GAME_MODE.CPU || StaticVariables.m_bIsTutorialMode) {
			gameObject.SetActive (false);
		}
		SetButtonVisibility (false);
		UpdateCount ();
	}

	public void OnButtonClick () {
		Debug.Log ("SHOW VIDEO");
		if (count > 0) {
			count--;
			OnRethrowSuccess ();
		} else if (StaticVariables.iTotalCoins >= 400) {
			// Buying uses only refills the count to 3 and shows it; no roll is given until the
			// next click.
			StaticVariables.iTotalCoins -= 400;
			if (StaticVariables.iTotalCoins < 0) {
				StaticVariables.iTotalCoins = 0;
			}
			count = 3;
			UpdateCount ();
		} else {
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.RewardVideoAds, OnRethrowVideo);
		}
	}

	void OnRethrowVideo (eBUTTON_CALL_STATE mState) {
		// Refilling before calling OnButtonClick makes that call take the first branch: the count
		// drops to 2 and the roll is given.
		count = 3;
		OnButtonClick ();
	}

	void OnRethrowSuccess () {
		if (AchievementsHandler.Instance) {
			AchievementsHandler.Instance.OnRollsExtra ();
		}

		OnRethrowDiceSuccess ();
	}

	void OnRethrowDiceSuccess () {
		GamePlayHandler.Instance.isChangeTurn = false;
		GamePlayHandler.Instance.ActivatePieceButtons (false);
		GamePlayHandler.Instance.CheckForTurns ();
		UpdateCount ();
		SetButtonVisibility (false);
	}

	void UpdateCount () {
		if (count > 0) {
			_txtCount.text = ""+count;
			_imgVideo.gameObject.SetActive (false);
		} else {
			_txtCount.text = "";
			_imgVideo.gameObject.SetActive (true);
		}
	}

	void Update () {
		if (isStartTimer) {
			_fProgressTimer += Time.deltaTime;
			UpdateProgressBar ();
		}
	}

	void UpdateProgressBar () {
		// The fill falls linearly from 1 to 0. For example, at 1.25s of 2.5s it is 0.5, and at
		// 2.5s the button is dimmed.
		float tempTimer = 1 - (_fProgressTimer / _fProgressTargetTimer);
		if (tempTimer <= 0) {
			tempTimer = 0;
			SetButtonVisibility (false);
		} else {
			_imgProgressBar.fillAmount = tempTimer;
		}
	}

	public void SetButtonVisibility (bool isVisible) {
		if (isVisible) {
			isStartTimer = true;
			_CVGroup.alpha = 1;
			_imgProgressBar.fillAmount = 1;
			_fProgressTimer = 0;	
			gameObject.GetComponent<Image> ().raycastTarget = true;
			gameObject.GetComponent<Button> ().enabled = true;
			gameObject.GetComponent<Button> ().interactable = true;	
			gameObject.GetComponent<ButtonClickAnimation> ().enabled = true;
		} else {
			isStartTimer = false;
			_imgProgressBar.fillAmount = 1;
			_CVGroup.alpha = 0.35f;
			gameObject.GetComponent<Image> ().raycastTarget = false;
			gameObject.GetComponent<Button> ().enabled = false;
			gameObject.GetComponent<Button> ().interactable = false;	
			gameObject.GetComponent<ButtonClickAnimation> ().enabled = false;
		}
	}
}
