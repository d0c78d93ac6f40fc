using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reward videos and the rate and share prompts: keeps the reward callback until the video
/// completes, and the completed-game counts at which to ask for a rating or a share.
/// </summary>
public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;

	public List<int> rateLevels = new List<int> { 2, 5, 10 };
	public List<int> shareLevels = new List<int> { 3, 7 };
	public string rateMessage = "Enjoying Ludo? Rate us 5 stars!";
	public string shareMessage = "Share Ludo with your friends!";

	ExternalInterfaceHandler.ExternalInterfaceCallBack mRewardCallBack;
	eBUTTON_CALL_STATE mRewardState;

	public bool IsRated {
		get { return PlayerPrefs.GetInt ("LUDO_RATED") == 1; }
		set { PlayerPrefs.SetInt ("LUDO_RATED", value ? 1 : 0); }
	}

	public bool IsShared {
		get { return PlayerPrefs.GetInt ("LUDO_SHARED") == 1; }
		set { PlayerPrefs.SetInt ("LUDO_SHARED", value ? 1 : 0); }
	}

	void Awake ()
	{
		Instance = this;
	}

	void OnEnable ()
	{
		PokktVideoHandler.OnVideoFinishedEvent += OnVideoFinished;
	}

	void OnDisable ()
	{
		PokktVideoHandler.OnVideoFinishedEvent -= OnVideoFinished;
	}

	public void ShowRewardVideo (eBUTTON_CALL_STATE mState, ExternalInterfaceHandler.ExternalInterfaceCallBack callBack)
	{
		mRewardState = mState;
		mRewardCallBack = callBack;
		PokktVideoHandler.Instance.CheckAdAvailabilty (true);
	}

	/// <summary>
	/// A video ran to the end: the waiting reward is paid once.
	/// </summary>
	public void VideoRewardSuccess ()
	{
		ExternalInterfaceHandler.ExternalInterfaceCallBack callBack = mRewardCallBack;
		mRewardCallBack = null;
		if (callBack != null) {
			callBack (mRewardState);
		}
	}

	void OnVideoFinished (bool isFinished)
	{
		if (!isFinished && mRewardCallBack != null) {
			mRewardCallBack = null;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("No video available right now, please try again later.");
		}
	}
}
