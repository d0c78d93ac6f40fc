/*
 * Drives the in-game pop-ups of a match through one shared value, StaticVariables.mGameState.
 * Buttons report their names to OnButtonClick, which acts only on names that are valid in the
 * current state. Most pop-ups open only after the state is set to None, so the Back key and
 * further clicks do nothing mid-transition. A coroutine then activates the pop-up and starts its
 * entry animation with the state that pop-up belongs to. Coin rewards arrive through
 * ExternalInterfaceHandler callbacks that add to StaticVariables.iTotalCoins.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIHandler : MonoBehaviour
{
	/// <summary>
	/// Scene-wide handle. It is set in Awake, restored in OnEnable if empty and cleared in
	/// OnDisable, so other scripts reach this component only while it is enabled.
	/// </summary>
	public static UIHandler Instance;
	public GameObject obj_2X;

	[Header ("PopUps:")]
	public GameObject obj_Exit;
	public GameObject obj_GameWin_GameComplete;
	public GameObject obj_Rate;
	public GameObject obj_Share;
	public Text txt_Rate, txt_Share;
	/// <summary>
	/// Set to true when the exit pop-up finds seat 0 in the winners list, and never set back to
	/// false here. It decides whether Yes on the exit pop-up shows the results or goes to the menu.
	/// </summary>
	private bool isPlayerCompleted;

	public GameObject obj_SpecialRewardsButton;
	public GameObject obj_SpecialRewardPopUp;
	public Text txt_SplRewards;
	/// <summary>
	/// Coin amount rolled when the special-reward pop-up opens and paid out by the video callback.
	/// </summary>
	private int SplRewardVal;
	/// <summary>
	/// Stops ShowSpecialRewardButton from replaying its intro tween while the button is already up;
	/// cleared when the special-reward pop-up closes.
	/// </summary>
	private bool isSpecialRewardsVisible;
	/// <summary>
	/// Lets focus checks open the lost-connection pop-up at most once, and hide it only while it is
	/// shown.
	/// </summary>
	private bool isInternetPopUpVisible;
	public GameObject obj_InternetConnectivity;

	void Awake ()
	{
		Instance = this;
	}

	void OnEnable ()
	{
		if (Instance == null) {
			Instance = this;
		}
	}

	void OnDisable ()
	{
		if (Instance) {
			Instance = null;
		}
	}

	// Use this for initialization
	void Start ()
	{
		// Each scene load starts in GamePlay, the only state in which the Back key is read.
		StaticVariables.mGameState = e_GAME_STATE.GamePlay;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (StaticVariables.mGameState == e_GAME_STATE.GamePlay) {
			// GetKey is true on every frame the key is held, but the first call moves the state to
			// None, so one press opens the exit pop-up only once.
			if (Input.GetKey (KeyCode.Escape)) {
				OnButtonClick ("Back");
			}
		}
	}

	public void OnButtonClick (string _btnName)
	{
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnPlayEffect (eEffectSoundSource.Button);
		}
		// Names are matched against the current state only. For example, "Yes" leaves the match
		// under ExitGame but requests a video under SpecialReward. A click while the state is None
		// still plays the sound but does nothing else.
		switch (StaticVariables.mGameState) {
		case e_GAME_STATE.GamePlay:
			{
				if (_btnName == "Back") {
					StaticVariables.mGameState = e_GAME_STATE.None;
					StartCoroutine (ShowExitPage (0f));
				} else if (_btnName == "SpecialReward") {
					StaticVariables.mGameState = e_GAME_STATE.None;
					StartCoroutine (ShowSpecialRewardsPage (0f));
				}
			}
			break;
		case e_GAME_STATE.ExitGame:
			{
				if (_btnName == "Yes") {
					StaticVariables.mGameState = e_GAME_STATE.None;
					OnYesExitClick ();
				} else if (_btnName == "No") {
					StaticVariables.mGameState = e_GAME_STATE.None;
					StartCoroutine (CloseExitPage (0.25f));
					// The state returns to GamePlay at once, while the close animation starts only
					// after 0.25s.
					StaticVariables.mGameState = e_GAME_STATE.GamePlay;
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.HideGPlus, null);
				}
			}
			break;
		case e_GAME_STATE.GameComplete:
			{
				if (_btnName == "Menu") {
					StaticVariables.mGameState = e_GAME_STATE.None;
					OnMenuClick ();
				} else if (_btnName == "Share") {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FBShare, null);
				} else if (_btnName == "MoreGames") {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames, null);
				} else if (_btnName == "Like") {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FBLike, null);
				} else if (_btnName == "FreeCash") {
					OnFREECASHClick ();
				} else if (_btnName == "2X") {
					// The callback runs only when ExternalInterfaceHandler reports the video as
					// watched.
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.RewardVideoAds, new ExternalInterfaceHandler.ExternalInterfaceCallBack (OnWatchVideo2XSuccess));
				} else if (_btnName == "Rate_LC") {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.Rate, null);
					// The rate and share pop-ups open over the completed page, so their buttons
					// are handled under GameComplete and leave that state unchanged.
					StartCoroutine (CloseRatePage (0.25f));
				} else if (_btnName == "Rate_Close") {
					StartCoroutine (CloseRatePage (0.25f));	
				} else if (_btnName == "Share_LC") {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FBShare, null);
					StartCoroutine (CloseSharePage (0.25f));
				} else if (_btnName == "Share_Close") {
					StartCoroutine (CloseSharePage (0.25f));	
				} 
			}
			break;
		case e_GAME_STATE.SpecialReward:
			{
				if (_btnName == "Yes") {
					StaticVariables.mGameState = e_GAME_STATE.None;
					OnYesSplRewards ();
				} else if (_btnName == "No") {
					StaticVariables.mGameState = e_GAME_STATE.None;
					OnNoSplRewards ();
				}
			}
			break;
		case e_GAME_STATE.InternetConnectivity:
			{
				if (_btnName == "Close") {
					StaticVariables.mGameState = e_GAME_STATE.None;
					CloseInternetConnectivity ();
				}
			}
			break;
		default:
			break;
		}
	}

	void OnFREECASHClick ()
	{
		// No coins are added here; the callback adds the fixed StaticVariables.iFreeCashVal.
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinVideoAds, OnWatchVideoFreeCashSuccess);
	}

	void OnWatchVideoFreeCashSuccess (eBUTTON_CALL_STATE mState)
	{
		StaticVariables.iTotalCoins += StaticVariables.iFreeCashVal;
	}

	public void OnWatchVideo2XSuccess (eBUTTON_CALL_STATE mState)
	{
		// Hiding the 2X button stops a second claim for the same result.
		obj_2X.SetActive (false);

		// Adds rewardsVal once more and shows double it. For example, a rewardsVal of 100 adds 100
		// coins and the label reads 200.
		StaticVariables.iTotalCoins += obj_GameWin_GameComplete.GetComponent<GameCompletePopUpHandler> ().rewardsVal;
		obj_GameWin_GameComplete.GetComponent<GameCompletePopUpHandler> ().txt_Rewards.text = "" + obj_GameWin_GameComplete.GetComponent<GameCompletePopUpHandler> ().rewardsVal * 2;
		ExternalInterfaceHandler.Instance.ShowToastMsg ("2x Reward added successfully!!");
	}

	IEnumerator ShowExitPage (float delay = 0f)
	{
		yield return new WaitForSeconds (delay);
		obj_Exit.SetActive (true);
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnPlayEffect (eEffectSoundSource.LevelFail);
		}
		StartCoroutine (obj_Exit.GetComponent<PopUpAnimationHandler> ().OnEntryAnimation (e_GAME_STATE.ExitGame));

		// Runs as the exit pop-up opens, so the Yes branch is decided before Yes can be pressed.
		CheckForMainPlayerCompletedOrNot ();
	}

	IEnumerator CloseExitPage (float delay)
	{
		yield return new WaitForSeconds (delay);
		StartCoroutine (obj_Exit.GetComponent<PopUpAnimationHandler> ().OnExitAnimation ());
	}

	void CheckForMainPlayerCompletedOrNot ()
	{
		// Seat 0 counts as finished if it appears anywhere in the list; a null list leaves the
		// flag unchanged.
		if (GamePlayHandler.Instance._winnersList != null) {
			WinnerListDetails mWinnerDetails;
			for (int i = 0; i < GamePlayHandler.Instance._winnersList.Count; i++) {
				mWinnerDetails = GamePlayHandler.Instance._winnersList [i];
				if (mWinnerDetails.PlayerID == 0) {
					isPlayerCompleted = true;
				}
			}
		}
		// The level-failed ad call is made only while seat 0 has not finished.
		if (!isPlayerCompleted) {
			ExternalInterfaceHandler.Instance.OnAdsRelatedCalls (eADS_STATE.LevelFailed);
		}
	}

	void OnYesExitClick ()
	{
		if (isPlayerCompleted) {
			StartCoroutine (CloseExitPage (0.25f));
			// The results page waits 0.35s against 0.25s for the exit pop-up's close, so the close
			// starts first.
			StartCoroutine (ShowGameCompletedPage (0.35f));
		} else {
			OnMenuClick ();
		}
	}

	/// <summary>
	/// When seat 0 finished first, iGameWin and the achievement are counted each time this page is
	/// shown. The ad call waits 0.25s for the entry animation. The rate/share check waits a further
	/// 1s so those pop-ups open over this page.
	/// </summary>
	public IEnumerator ShowGameCompletedPage (float delay = 0f)
	{
		yield return new WaitForSeconds (delay);
		// Only first place for seat 0 counts as a win; finishing later still shows the page.
		if (GamePlayHandler.Instance._winnersList [0].PlayerID == 0) {
			StaticVariables.iGameWin++;

			if (AchievementsHandler.Instance) {
				AchievementsHandler.Instance.OnLudoWin ();
			}
		}

		obj_GameWin_GameComplete.SetActive (true);
		StartCoroutine (obj_GameWin_GameComplete.GetComponent<PopUpAnimationHandler> ().OnEntryAnimation (e_GAME_STATE.GameComplete));

		yield return new WaitForSeconds (0.25f);
		ExternalInterfaceHandler.Instance.OnAdsRelatedCalls (eADS_STATE.LevelComplete);

		yield return new WaitForSeconds (1f);
		CheckRateShare ();
	}

	void CheckRateShare ()
	{
		// Counts every completed-page display. For example, with rateLevels holding 3, the rate
		// pop-up appears on the third display unless the game is already rated. Both pop-ups can
		// open together when a count is in both lists.
		StaticVariables.iGameWinLC++;

		if (!AdsManager.Instance.IsRated && AdsManager.Instance.rateLevels.Contains (StaticVariables.iGameWinLC)) {
			StartCoroutine (ShowRatePage (0.25f));
		}
		if (!AdsManager.Instance.IsShared && AdsManager.Instance.shareLevels.Contains (StaticVariables.iGameWinLC)) {
			StartCoroutine (ShowSharePage (0.25f));
		}
	}

	void OnMenuClick ()
	{		
		// The menu is reached through the Loading scene, with the target name left in
		// StaticVariables.
		StaticVariables.sSceneToBeLoaded = "MenuScene";
		SceneManager.LoadScene ("Loading");
	}

	IEnumerator ShowRatePage (float delay = 0f)
	{
		yield return new WaitForSeconds (delay);
		obj_Rate.SetActive (true);
		txt_Rate.text = "" + AdsManager.Instance.rateMessage;
		// Passes None rather than a state of its own; the rate buttons are matched under
		// GameComplete.
		StartCoroutine (obj_Rate.GetComponent<PopUpAnimationHandler> ().OnEntryAnimation (e_GAME_STATE.None));
	}

	IEnumerator CloseRatePage (float delay)
	{
		yield return new WaitForSeconds (delay);
		StartCoroutine (obj_Rate.GetComponent<PopUpAnimationHandler> ().OnExitAnimation ());
	}

	IEnumerator ShowSharePage (float delay = 0f)
	{
		yield return new WaitForSeconds (delay);
		obj_Share.SetActive (true);
		txt_Share.text = "" + AdsManager.Instance.shareMessage;
		StartCoroutine (obj_Share.GetComponent<PopUpAnimationHandler> ().OnEntryAnimation (e_GAME_STATE.None));
	}

	IEnumerator CloseSharePage (float delay)
	{
		yield return new WaitForSeconds (delay);
		StartCoroutine (obj_Share.GetComponent<PopUpAnimationHandler> ().OnExitAnimation ());
	}

	public void ShowSpecialRewardButton ()
	{
		// A repeat call while the button is shown returns here.
		if (isSpecialRewardsVisible) {
			return;
		}
		obj_SpecialRewardsButton.SetActive (true);
		// The button starts at zero scale at the anchor origin. It grows to full size in 0.25s
		// and, after 0.1s, slides to local (240, 350) over 0.5s.
		obj_SpecialRewardsButton.transform.localScale = Vector3.zero;
		obj_SpecialRewardsButton.GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;

		isSpecialRewardsVisible = true;
		iTween.ScaleTo (obj_SpecialRewardsButton, iTween.Hash ("scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack));

		iTween.MoveTo (obj_SpecialRewardsButton, iTween.Hash ("x", 240, "y", 350, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "delay", 0.1f, "islocal", true));

	}

	IEnumerator ShowSpecialRewardsPage (float delay = 0f)
	{
		yield return new WaitForSeconds (delay);
		obj_SpecialRewardPopUp.SetActive (true);

		// Integer Random.Range excludes the upper bound, so the reward is 150 to 299 coins.
		SplRewardVal = Random.Range (150, 300);
		txt_SplRewards.text = "" + SplRewardVal;

		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnPlayEffect (eEffectSoundSource.LevelFail);
		}
		StartCoroutine (obj_SpecialRewardPopUp.GetComponent<PopUpAnimationHandler> ().OnEntryAnimation (e_GAME_STATE.SpecialReward));


	}

	IEnumerator CloseSpecialRewardsPage (float delay)
	{
		yield return new WaitForSeconds (delay);
		StartCoroutine (obj_SpecialRewardPopUp.GetComponent<PopUpAnimationHandler> ().OnExitAnimation ());

		// Closing also hides the button and clears its flag, so a later ShowSpecialRewardButton
		// can show it again, and play resumes in GamePlay.
		obj_SpecialRewardsButton.SetActive (false);
		isSpecialRewardsVisible = false;
		StaticVariables.mGameState = e_GAME_STATE.GamePlay;
	}

	void OnYesSplRewards ()
	{
		// Coins come only through OnSplRewardsVideoCallBack. The state goes back to SpecialReward
		// at once, so Yes or No can be pressed again while the pop-up stays open.
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CharacterUnlockVideoAds, new ExternalInterfaceHandler.ExternalInterfaceCallBack (OnSplRewardsVideoCallBack));
		EnableSpecialRewardButtons ();
	}

	void EnableSpecialRewardButtons ()
	{
		StaticVariables.mGameState = e_GAME_STATE.SpecialReward;
	}

	void OnSplRewardsVideoCallBack (eBUTTON_CALL_STATE mState)
	{
		StaticVariables.iTotalCoins += SplRewardVal;
		ExternalInterfaceHandler.Instance.ShowToastMsg ("" + SplRewardVal + " Coins Added Successfully..!!");
		StartCoroutine (CloseSpecialRewardsPage (0f));
	}

	void OnNoSplRewards ()
	{
		StartCoroutine (CloseSpecialRewardsPage (0f));
	}

	void OnApplicationPause (bool isPaused)
	{
		if (isPaused) {
			Debug.Log ("PAuse::");
		} else {
			Debug.Log ("PAuse::False");
		}
	}

	/// <summary>
	/// Only GLOBAL mode checks connectivity, and only when focus returns. The lost-connection
	/// pop-up opens while it is lost. If the connection is back while it shows, it is hidden and
	/// play resumes, and a later loss opens it again.
	/// </summary>
	void OnApplicationFocus (bool hasFocus)
	{
		if (hasFocus && StaticVariables.mGameMode == e_GAME_MODE.GLOBAL) {
			Debug.Log ("Check for internet..");
			// Only carrier data or a local network count as connected; any other reachability
			// opens the pop-up.
			if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
				StaticVariables.bInternetConnectionStatus = true;
				if (isInternetPopUpVisible) {
					ConnectivityReset ();
				}
			} else {
				StaticVariables.bInternetConnectionStatus = false;
				if (!isInternetPopUpVisible) {
					StartCoroutine (ShowInternetConnectivity (0f));
				}
			}
		}
	}

	IEnumerator ShowInternetConnectivity (float delay = 0f)
	{
		yield return new WaitForSeconds (delay);
		// Setting None first blocks the Back key and all buttons while the pop-up opens.
		StaticVariables.mGameState = e_GAME_STATE.None;
		obj_InternetConnectivity.SetActive (true);
		isInternetPopUpVisible = true;
		StartCoroutine (obj_InternetConnectivity.GetComponent<PopUpAnimationHandler> ().OnEntryAnimation (e_GAME_STATE.InternetConnectivity));
	}

	void CloseInternetConnectivity ()
	{
		// Close leaves the match for the menu. Play resumes only through ConnectivityReset, when
		// focus returns with a connection.
		OnMenuClick ();
	}

	void ConnectivityReset ()
	{
		// Reverses ShowInternetConnectivity: play resumes and the pop-up is hidden without an exit
		// animation. Clearing the flag lets a later loss reopen it.
		StaticVariables.mGameState = e_GAME_STATE.GamePlay;
		obj_InternetConnectivity.SetActive (false);
		isInternetPopUpVisible = false;
	}
}
