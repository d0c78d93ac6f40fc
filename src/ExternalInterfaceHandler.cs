/*
 * Routes the game's button requests to ads, billing, native phone actions and Play Games, by
 * switching on eBUTTON_CALL_STATE or eADS_STATE. Callers reach it through the static Instance set
 * in Awake. Reward videos hand the optional callback to AdsManager, while purchases call it
 * themselves only when the store answers paid. Update copies network reachability into
 * StaticVariables every frame, so other code reads the connection state from there.
 */
using UnityEngine;

/// <summary>
/// The one door from the game to the outside: reward videos and interstitials, purchases, Play
/// Games and the phone's native actions.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so with more than one handler the last one to wake wins.
	/// </summary>
	public static ExternalInterfaceHandler Instance;
	/// <summary>
	/// The callback receives the same state that was requested, so one method can serve several
	/// buttons.
	/// </summary>
	public delegate void ExternalInterfaceCallBack (eBUTTON_CALL_STATE mState);

	// PRICES OF PACKS 1 TO 5, THEN THE DISCOUNTED PACK 5
	public string[] _BuyButtonPrices = { "$0.99", "$1.99", "$3.99", "$7.99", "$14.99", "$7.49" };
	/// <summary>
	/// Passed as the offer text to MenuPageHandler.ShowDiscountPage in OnAdsRelatedCalls.
	/// </summary>
	public string strDiscountOffer = "50% OFF";

	void Awake ()
	{
		Instance = this;
	}

	void Update ()
	{
		// Any reachability other than NotReachable counts as connected, whether carrier data or
		// local network.
		StaticVariables.bInternetConnectionStatus = Application.internetReachability != NetworkReachability.NotReachable;
	}

	public void OnExternalCallFromGame (eBUTTON_CALL_STATE mState, ExternalInterfaceCallBack callBack = null)
	{
		// States with no case here, such as SignIn, ShowLeaderboard and ShowAchievement, do
		// nothing; OnPGSRelatedCalls handles those.
		switch (mState) {
		case eBUTTON_CALL_STATE.RewardVideoAds:
		case eBUTTON_CALL_STATE.CoinVideoAds:
		case eBUTTON_CALL_STATE.ResumeVideoAds:
		case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:
			AdsManager.Instance.ShowRewardVideo (mState, callBack);
			break;
		case eBUTTON_CALL_STATE.CoinPack1:
		case eBUTTON_CALL_STATE.CoinPack2:
		case eBUTTON_CALL_STATE.CoinPack3:
		case eBUTTON_CALL_STATE.CoinPack4:
		case eBUTTON_CALL_STATE.CoinPack5:
		case eBUTTON_CALL_STATE.Discount:
			// The product id is the enum name, for example "CoinPack3" or "Discount". An unpaid
			// answer or a null callback runs nothing further.
			BillingStore.Purchase (mState.ToString (), isPaid => {
				if (isPaid && callBack != null) {
					callBack (mState);
				}
			});
			break;
		case eBUTTON_CALL_STATE.Rate:
			// The flag is set as soon as the rating page is asked for, whatever the user then does
			// there.
			AdsManager.Instance.IsRated = true;
			BigCodeLibHandler.Instance.RateApp ();
			break;
		case eBUTTON_CALL_STATE.FBShare:
			AdsManager.Instance.IsShared = true;
			BigCodeLibHandler.Instance.ShareText ("Play Ludo with me!");
			break;
		case eBUTTON_CALL_STATE.FreeCash_FB:
		case eBUTTON_CALL_STATE.FreeCash_Insta:
		case eBUTTON_CALL_STATE.FreeCash_Youtube:
		case eBUTTON_CALL_STATE.FreeCash_twitter:
			// Coins are credited before the page opens, and each press pays iFreeCashVal again.
			StaticVariables.iTotalCoins += StaticVariables.iFreeCashVal;
			// Substring(9) drops the nine-character "FreeCash_" prefix, so FreeCash_Insta opens
			// "Insta page".
			BigCodeLibHandler.Instance.OpenPage (mState.ToString ().Substring (9) + " page");
			break;
		case eBUTTON_CALL_STATE.MoreGames:
			BigCodeLibHandler.Instance.OpenPage ("more games");
			break;
		case eBUTTON_CALL_STATE.FBLike:
			BigCodeLibHandler.Instance.OpenPage ("FB page");
			break;
		case eBUTTON_CALL_STATE.PromoCode:
			BigCodeLibHandler.Instance.ShowPromoCodeDialog ();
			break;
		case eBUTTON_CALL_STATE.ShowGPlus:
		case eBUTTON_CALL_STATE.HideGPlus:
			// One branch serves both states: the button is visible only for ShowGPlus.
			BigCodeLibHandler.Instance.SetGPlusButtonVisible (mState == eBUTTON_CALL_STATE.ShowGPlus);
			break;
		}
	}

	/// <summary>
	/// Shows an interstitial; on the menu it also offers the discount when the menu allows it.
	/// </summary>
	public void OnAdsRelatedCalls (eADS_STATE mState)
	{
		PokktVideoHandler.Instance.CheckAdAvailabilty (false);
		// The discount page is offered only for the Menu state when a MenuPageHandler exists and
		// its isShowDiscount is set. The coroutine runs on that handler, so it lives and stops
		// with that object.
		if (mState == eADS_STATE.Menu && MenuPageHandler.Instance && MenuPageHandler.Instance.isShowDiscount) {
			MenuPageHandler.Instance.StartCoroutine (MenuPageHandler.Instance.ShowDiscountPage (strDiscountOffer, 1f));
		}
	}

	public void OnPGSRelatedCalls (eBUTTON_CALL_STATE mState)
	{
		// SignIn works as a toggle, signing out when already signed in.
		if (mState == eBUTTON_CALL_STATE.SignIn) {
			if (PlayGameServicesHandler.Instance.IsSignedIn) {
				PlayGameServicesHandler.Instance.SignOut ();
			} else {
				PlayGameServicesHandler.Instance.SignIn ();
			}
		} else if (mState == eBUTTON_CALL_STATE.ShowLeaderboard) {
			PlayGameServicesHandler.Instance.ShowLeaderboard ();
		} else if (mState == eBUTTON_CALL_STATE.ShowAchievement) {
			PlayGameServicesHandler.Instance.ShowAchievements ();
		}
	}

	public void ShowToastMsg (string msg)
	{
		BigCodeLibHandler.Instance.ShowToast (msg);
	}

	public string getStringForBuyButtons (int index)
	{
		// Index 0 to 4 are packs 1 to 5 and index 5 is the discounted pack; any other index throws
		// IndexOutOfRangeException.
		return _BuyButtonPrices [index];
	}
}
