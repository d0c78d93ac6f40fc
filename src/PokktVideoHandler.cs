/*
 * Drives video ads through the static VideoAd events. CheckAdAvailabilty shows a loading dialog
 * and requests caching, and the caching callback closes the dialog and at once shows an ad of the
 * same rewarded or non-rewarded kind. Listeners learn the outcome through OnVideoFinishedEvent:
 * true once an ad is displayed, false when caching or showing fails. Handlers are attached in
 * OnEnable and removed in OnDisable, so callbacks are handled only while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Pokkt.PokktAds;

public class PokktVideoHandler : MonoBehaviour
{
    private static PokktVideoHandler _instance;
    public delegate void OnVideoFinished(bool isFinished);

    /// <summary>
    /// Found with FindObjectOfType on first access and cached. If no such component is in the scene
    /// it stays null, and the search runs again on the next access.
    /// </summary>
    public static PokktVideoHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<PokktVideoHandler>();
            }
            return _instance;
        }
    }
    public static event OnVideoFinished OnVideoFinishedEvent;

    /// <summary>
    /// Each subscription here has a matching removal in OnDisable. Keeping the two lists in step
    /// stops the static events from holding this object after it is disabled.
    /// </summary>
    void OnEnable()
    {
        VideoAd.AdCachingCompletedEvent += OnAdCached;

        VideoAd.AdCachingFailedEvent += OnAdCachingFailed;

        VideoAd.AdDisplayedEvent += OnAdDisplayed;

        VideoAd.AdFailedToShowEvent += OnAdFailedToShow;

        VideoAd.AdSkippedEvent += OnAdSkipped;

        VideoAd.AdCompletedEvent += OnAdCompleted;

        VideoAd.AdClosedEvent += OnAdClosed;

        VideoAd.AdGratifiedEvent += OnAdGratified;
    }

    void OnDisable()
    {
        VideoAd.AdCachingCompletedEvent -= OnAdCached;

        VideoAd.AdCachingFailedEvent -= OnAdCachingFailed;

        VideoAd.AdDisplayedEvent -= OnAdDisplayed;

        VideoAd.AdFailedToShowEvent -= OnAdFailedToShow;

        VideoAd.AdSkippedEvent -= OnAdSkipped;

        VideoAd.AdCompletedEvent -= OnAdCompleted;

        VideoAd.AdClosedEvent -= OnAdClosed;

        VideoAd.AdGratifiedEvent -= OnAdGratified;
    }

    private void OnAdAvailability(string screenName, bool isRewarded, bool isAvailable)
    {
        BigCodeLibHandler.Instance.DismissLoading();
        if (isAvailable)
        {
            if (isRewarded)
            {
                OnClickShowRewardedAd();
            }
            else
            {
                OnClickShowNonRewardedAd();
            }
        }
        else
        {
            OnVideoFinishedEvent(false);            
        }
    }

    /// <summary>
    /// Showing follows caching directly, so one CheckAdAvailabilty call plays an ad with no further
    /// input.
    /// </summary>
    private void OnAdCached(string screenName, bool isRewarded, float vc)
    {
        BigCodeLibHandler.Instance.DismissLoading();
        if (isRewarded)
        {
            OnClickShowRewardedAd();
        }
        else
        {
            OnClickShowNonRewardedAd();
        }
    }

    private void OnAdCachingFailed(string screenName, bool isRewarded, string message)
    {
        BigCodeLibHandler.Instance.DismissLoading();
        // The event is invoked without a null check, so it needs at least one subscriber or this
        // call throws.
        OnVideoFinishedEvent(false);
    }

    /// <summary>
    /// True means an ad appeared, not that it was watched to the end. The reward is credited in
    /// OnAdCompleted.
    /// </summary>
    private void OnAdDisplayed(string screenName, bool isRewarded)
    {
        OnVideoFinishedEvent(true);
    }

    /// <summary>
    /// A rewarded ad that fails to show falls back to caching a non-rewarded one, which OnAdCached
    /// then shows. A non-rewarded failure ends with false.
    /// </summary>
    private void OnAdFailedToShow(string screenName, bool isRewarded, string message)
    {
        if (isRewarded)
        {
            CheckAdAvailabilty(false);
        }
        else
        {
            OnVideoFinishedEvent(false);
        }
    }

    private void OnAdCompleted(string screenName, bool isRewarded)
    {
        AdsManager.Instance.VideoRewardSuccess();
    }

    private void OnAdSkipped(string screenName, bool isRewarded)
    {

    }

    private void OnAdClosed(string screenName, bool isRewarded)
    {

    }

    private void OnAdGratified(string screenName, float reward)
    {

    }

    public void CheckAdAvailabilty(bool isRewarded)
    {
        // The dialog stays up until OnAdCached or OnAdCachingFailed dismisses it.
        BigCodeLibHandler.Instance.ShowLoading("Please Wait", "Loading video");
        if (isRewarded)
        {
            OnClickCacheRewardedAd();
        }
        else
        {
            OnClickCacheNonRewardedAd();
        }
    }

    public void OnClickCacheRewardedAd()
    {
        VideoAd.CacheRewarded(PokktConfigure.screenName);
    }

    public void OnClickCacheNonRewardedAd()
    {
        VideoAd.CacheNonRewarded(PokktConfigure.screenName);
    }

    public void OnClickShowRewardedAd()
    {
        VideoAd.ShowRewarded(PokktConfigure.screenName);
    }

    public void OnClickShowNonRewardedAd()
    {
        VideoAd.ShowNonRewarded(PokktConfigure.screenName);
    }
}
