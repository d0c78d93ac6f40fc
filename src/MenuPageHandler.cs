/*
 * Runs the main menu scene of a board game. Every UI button sends a name to OnButtonClick, which
 * first branches on the shared StaticVariables.mGameState, so a name only acts while the state of
 * its page is current. Pages open and close through coroutines that wait a delay, activate the
 * page and start an animation on its handler component, passing along the state the page stands
 * for. While a page animates, most branches set the state to None, and close coroutines set it
 * back, with mPrevState recording where Shop and user-data pages return to. Coins, bet, names and
 * avatar live in StaticVariables, and purchases and videos go through ExternalInterfaceHandler
 * with callbacks that credit coins.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class MenuPageHandler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, set again in OnEnable when empty, and cleared in OnDisable, so it is null
    /// while this object is disabled.
    /// </summary>
    public static MenuPageHandler Instance;

    /// <summary>
    /// txt_SignIn switches between "Sign In" and "Sign Out" through CheckForSignIn, OnSignedIn and
    /// OnSignedOut.
    /// </summary>
    public Text txt_GamePlayed, txt_GameWin, txt_GameLost, txt_VibrateState, txt_SignIn;
    public Image img_SoundBtn;
    /// <summary>
    /// SetSoundButton picks _SoundOn when StaticVariables.iSoundStatus is 1 and _SoundOff for any
    /// other value.
    /// </summary>
    public Sprite _SoundOn, _SoundOff;

    /// <summary>
    /// ParticleVisibility always switches both effects together; most pages hide them while open
    /// and their close coroutines show them again.
    /// </summary>
    public GameObject SP_Particle, LP_Particle;

    /// <summary>
    /// The state CloseShopPage restores, and the state CloseUserDataPage tests. Shop branches
    /// record Menu, ColorSelection or Settings here, and the Stats branch records Stats before
    /// opening user data.
    /// </summary>
    e_GAME_STATE mPrevState;

    public GameObject obj_Menu;

    [Header("GAME PLAY SELECTION:")]
    public GameObject obj_SinglePlayer;
    public GameObject obj_LocalMultiPlayer;
    public GameObject obj_GlobalMultiPlayer, obj_GlobalMultiPlayerConnectivity;
    public GameObject obj_InternetConnectivity;
    public Text txt_BetAmount;

    /// <summary>
    /// Index into _BetValues, kept within 0 to Length-1 by the Increase and Decrease branches and
    /// reset to 0 each time the online picker opens.
    /// </summary>
    int currentBetID;

    [Header("OTHERS:")]
    public GameObject obj_Settings;
    public GameObject obj_Help, obj_Store, obj_DailyBonus;

    public Text txt_Player1, txt_Player2, txt_Player3, txt_Player4, txt_Player1_SinglePlayer;
    /// <summary>
    /// Needs at least five slots: 0 and 4 both edit player 1, and 1 to 3 edit players 2 to 4, as
    /// OnPlayerNameEdit maps them.
    /// </summary>
    public InputField[] ip_Player;

    [Header("USER DATA:")]
    public ToggleGroup _AvatarToggle;
    public InputField _PlayerNameInput;
    /// <summary>
    /// The avatar numbers in this page are 1-based, so toggle i stands for avatar i+1.
    /// </summary>
    public Toggle[] _AvatarToggleBtns;
    public Text[] _AvatarUserName;
    public GameObject UD_OkButton;
    public Image[] _UserImage;
    /// <summary>
    /// Indexed by avatar number minus one, so avatar 3 shows _sprAvatars[2].
    /// </summary>
    public Sprite[] _sprAvatars;

    public GameObject obj_UserData, obj_Stats, obj_Discount, obj_FreeCash, obj_Rate1, Rate2;
    public Text txt_Discount,txt_OldCost,txt_NewCost;
    /// <summary>
    /// Start sets this to false, then to true only when no daily bonus popup is due.
    /// </summary>
    public bool isShowDiscount;

    public GameObject obj_FBLike, obj_Insta, obj_Tweet, obj_Youtube, obj_RateBtn;

    [Header("STORE & VIDEOS:")]
    public Text[] txt_Shop_Coins;
    public GameObject plusBtn;
	/// <summary>
	/// SetTextVal fills these five labels from buy-button price strings 0 to 4.
	/// </summary>
	public Text txt_StoreVal1, txt_StoreVal2, txt_StoreVal3, txt_StoreVal4, txt_StoreVal5;

    string _FirstEntryStr = "GAME_FIRSTENTRY";
    /// <summary>
    /// Bets in ascending order; currentBetID 0 gives 500 and 4 gives 10000.
    /// </summary>
    int[] _BetValues = { 500, 1000, 2500, 5000, 10000 };

    /// <summary>
    /// PlayerPrefs keys for the free-cash social buttons. Once a key exists, its button is hidden
    /// for good, whatever value it holds.
    /// </summary>
    string fbLike = "GameLike";
    string instaLike = "GameInsta";
    string twitterLike = "GameTweet";
    string youtubeLike = "GameYoutube";

    /// <summary>
    /// Switches the background music to the menu track when a SoundsHandler exists. It then applies
    /// the stored sound status as the global volume, so a status of 1 plays at full volume and 0
    /// mutes.
    /// </summary>
    void Awake()
    {
        Instance = this;
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Menu);
        }
        AudioListener.volume = StaticVariables.iSoundStatus;
    }

    void OnEnable()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Clears the shared reference whatever it points to, so callers must test Instance before
    /// using it.
    /// </summary>
    void OnDisable()
    {
        if (Instance)
        {
            Instance = null;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Keeps the device screen from dimming while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        isShowDiscount = false;
        // With the state None, OnButtonClick ignores every button until a page's entry animation
        // or close coroutine sets a real state.
        StaticVariables.mGameState = e_GAME_STATE.None;
        // An empty player-1 name counts as a first run. The user-data page is forced, and
        // mPrevState is set to Menu so that closing that page opens the menu through
        // CloseUserDataPage.
        if ((StaticVariables.strPlayer1_Name == string.Empty))
        {
            mPrevState = e_GAME_STATE.Menu;
            StartCoroutine(ShowUserDataPage());
        }
        else
        {
            // The menu appears after 0.1 s. The daily bonus popup follows at 1.5 s, only when a
            // bonus is available and its claimed flag reads 0. PlayerPrefs.GetInt also returns 0
            // for a missing key.
            StartCoroutine(ShowMenuPage(0.1f));
            if ((DailyBonusScript.isDailyBonusAvaliable) && (PlayerPrefs.GetInt(DailyBonusScript._dailyBonusClaimed) == 0))
            {
                StartCoroutine(ShowDailyBonusPage(1.5f));
            }
            else
            {
                isShowDiscount = true;
            }
        }
        // Hides free-cash buttons already used in earlier sessions before any page opens.
        CheckVisibilityOfFreeCashBtn();
        CallDataInStart();
	}

    void CallDataInStart()
    {
        ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.Menu);
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus);
        // Invoke calls the method by its string name, so renaming CheckForSignIn silently stops
        // the label update; the half-second delay gives the sign-in handler time to start.
        Invoke("CheckForSignIn", 0.5f);
    }

    void CheckForSignIn()
    {
        if (PlayGameServicesHandler.Instance.IsSignedIn)
        {
            txt_SignIn.text = "Sign Out";
        }
        else
        {
            txt_SignIn.text = "Sign In";
        }
    }

    /// <summary>
    /// Public hooks that set the label directly when the sign-in state changes after the initial
    /// check.
    /// </summary>
    public void OnSignedIn()
    {
        txt_SignIn.text = "Sign Out";
    }

    public void OnSignedOut()
    {
        txt_SignIn.text = "Sign In";
    }

    #region BUTTON SETUP
    /// <summary>
    /// Reads the status after the caller has toggled it, so the sprite mirrors the new value;
    /// without a SoundsHandler the status and sprite stay as they were.
    /// </summary>
    void SetSoundButton()
    {
        if (StaticVariables.iSoundStatus == 1)
        {
            img_SoundBtn.sprite = _SoundOn;
        }
        else
        {
            img_SoundBtn.sprite = _SoundOff;
        }
    }

    void SetVibrateButton()
    {
        if (StaticVariables.iVibration == 1)
        {
            txt_VibrateState.text = "On";
        }
        else
        {
            txt_VibrateState.text = "Off";
        }
    }

    /// <summary>
    /// Concatenating with string.Empty turns each integer counter into its text.
    /// </summary>
    void UpdateStatsValues()
    {
        txt_GamePlayed.text = string.Empty + StaticVariables.iGamePlayed;
        txt_GameWin.text = string.Empty + StaticVariables.iGameWin;
        txt_GameLost.text = string.Empty + StaticVariables.iGameLost;
    }
    #endregion

    void ParticleVisibility(bool isVisible)
    {
        SP_Particle.SetActive(isVisible);
        LP_Particle.SetActive(isVisible);
    }

    #region BUTTON ACTION
    /// <summary>
    /// Single entry point for every menu button, keyed by the string set on each button. It
    /// branches first on the current state, then on the name, so the same name, such as "Close",
    /// acts differently per page. Names unknown to the current state do nothing beyond the bet copy
    /// and click sound.
    /// </summary>
    public void OnButtonClick(string btnName)
    {
        // Runs on every click, so iBetAmount always matches currentBetID before any branch acts;
        // with currentBetID 2 it becomes 2500.
        StaticVariables.iBetAmount = _BetValues[currentBetID];

        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
        }

        // Main menu state. Most branches set the state to None at once, so a second tap during the
        // transition falls through every branch.
        if (StaticVariables.mGameState == e_GAME_STATE.Menu)
        {
            if (btnName == "Single")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                ParticleVisibility(false);
                // With no "LUDO_TUTORIALS" key saved, the first game of any mode loads the
                // tutorial scene instead of opening a colour picker; the Local and Global branches
                // repeat this check.
                if (!PlayerPrefs.HasKey("LUDO_TUTORIALS"))
                {
                    OnTutorialScene();
                }
                else
                {
                    StartCoroutine(ShowSinglePlayerColorPicker(0.25f));
                }
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
            }
            else if (btnName == "Local")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                ParticleVisibility(false);
                if (!PlayerPrefs.HasKey("LUDO_TUTORIALS"))
                {
                    OnTutorialScene();
                }
                else
                {
                    StartCoroutine(ShowLocalPlayerColorPicker(0.25f));
                }
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
            }
            else if (btnName == "Global")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                ParticleVisibility(false);
                if (!PlayerPrefs.HasKey("LUDO_TUTORIALS"))
                {
                    OnTutorialScene();
                }
                else
                {
                    // The online picker always opens at the lowest bet, 500, and its label is set
                    // to match.
                    currentBetID = 0;
                    StaticVariables.iBetAmount = _BetValues[currentBetID];
                    txt_BetAmount.text = string.Empty + StaticVariables.iBetAmount;
                    StartCoroutine(ShowGlobalPlayerColorPicker(0.25f));
                }
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
            }
            else if (btnName == "Shop")
            {
                // Recording Menu here makes CloseShopPage return to the menu and show the sign-in
                // overlay again.
                mPrevState = StaticVariables.mGameState;
                ParticleVisibility(false);
                StaticVariables.mGameState = e_GAME_STATE.None;
                StartCoroutine(ShowShopPage(0.25f));
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
            }
            else if (btnName == "Settings")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                ParticleVisibility(false);
                // The menu's exit starts at 0.25 s and the settings page enters at 0.55 s, so the
                // two animations do not overlap.
                StartCoroutine(CloseMenuPage(0.25f));
                StartCoroutine(ShowSettingsPage(0.55f));
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
            }
            else if (btnName == "UserData")
            {
                // In the menu the "UserData" button opens the stats page; the user-data page
                // itself is reached from the Stats branch.
                StaticVariables.mGameState = e_GAME_STATE.None;
                StartCoroutine(ShowStatsPage(0.25f));
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
            }else if (btnName == "FreeCash")
            {
                OnFREECASHClick();
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
            }
            else if (btnName == "Close")
            {
                // In the Menu state "Close" dismisses the daily bonus popup, which is opened with
                // the Menu state.
                ParticleVisibility(true);
                StartCoroutine(CloseDailyBonusPage(0.1f));
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus);
            }else if(btnName == "SingIn")
            {
                ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SignIn); 
            }else if(btnName == "LB")
            {
                ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.ShowLeaderboard);
            }else if(btnName == "ACH")
            {
                ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.ShowAchievement);
            }else if(btnName == "MoreGames")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
            }else if(btnName == "CloseDiscount")
            {
                StartCoroutine(CloseDiscountPage(0.25f));
            }else if(btnName == "DiscountBuy")
            {
                // The discount purchase reports back through OnBuyClick, which credits it like
                // coin pack 5; the popup closes without waiting for the result.
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.Discount, OnBuyClick);
                StartCoroutine(CloseDiscountPage(0.25f));
            }else if (btnName == "DownLoadGame")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                ParticleVisibility(false);
                StartCoroutine(ShowFreeCashPage(0.25f));
            }else if (btnName == "Rate")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                ParticleVisibility(false);
                StartCoroutine(ShowRatePage(0.25f));
            }
        }
        else if (StaticVariables.mGameState == e_GAME_STATE.ColorSelection)
        {
            if (btnName == "Close")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus);
                StaticVariables.mGameState = e_GAME_STATE.None;
                if (StaticVariables.mGameMode == e_GAME_MODE.CPU)
                {
                    StartCoroutine(CloseSinglePlayerColorPicker(0.25f));
                }
                else if (StaticVariables.mGameMode == e_GAME_MODE.LOCAL)
                {
                    StartCoroutine(CloseLocalPlayerColorPicker(0.25f));
                }
                else if (StaticVariables.mGameMode == e_GAME_MODE.GLOBAL)
                {
                    StartCoroutine(CloseGlobalPlayerColorPicker(0.25f));
                }
            }
            else if (btnName == "Play")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                // Invoke works by method name after 0.25 s, and the None state keeps further taps
                // from acting in that gap.
                Invoke("OnPlayButtonClick", 0.25f);
            }
            else if (btnName == "Shop")
            {
                mPrevState = StaticVariables.mGameState;
                StaticVariables.mGameState = e_GAME_STATE.None;
                StartCoroutine(ShowShopPage(0.25f));
            }
            else if(btnName == "Increase")
            {
                // Stops at the last index. At 10000 another Increase leaves the bet unchanged and
                // only rewrites the label.
                if(currentBetID < _BetValues.Length - 1)
                {
                    ++currentBetID;
                    StaticVariables.iBetAmount = _BetValues[currentBetID];
                }
                txt_BetAmount.text = string.Empty + StaticVariables.iBetAmount;
                Debug.Log("Bet Amoutn ::" + StaticVariables.iBetAmount + " ID ::" +currentBetID);
            }else if(btnName == "Decrease")
            {
                // Stops at index 0, so the bet never drops below 500.
                if (currentBetID > 0)
                {
                    --currentBetID;

                    StaticVariables.iBetAmount = _BetValues[currentBetID];
                }
                txt_BetAmount.text = string.Empty + StaticVariables.iBetAmount;
                Debug.Log("Bet Amoutn ::" + StaticVariables.iBetAmount);
            }else if (btnName == "FreeCash")
            {
                OnFREECASHClick();
            }else if (btnName == "MoreGames")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
            }
        }
        else if (StaticVariables.mGameState == e_GAME_STATE.Connectivity)
        {
            if (btnName == "Close")
            {
                // The state becomes None at once, so the 3 s check in ShowGlobalPlayerConnectivity
                // fails even though the close coroutine only sets ColorSelection 0.25 s later.
                StaticVariables.mGameState = e_GAME_STATE.None;
                StartCoroutine(CloseGlobalPlayerConnectivity(0.25f));
            }
            else if (btnName == "FreeCash")
            {
                OnFREECASHClick();
            }
            else if (btnName == "MoreGames")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
            }
        }
        else if (StaticVariables.mGameState == e_GAME_STATE.Settings)
        {
            if (btnName == "Back")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                StartCoroutine(CloseSettingsPage(0.25f));
                StartCoroutine(ShowMenuPage(0.55f));
            }
            else if (btnName == "Shop")
            {
                // Recording Settings makes the shop close back into the settings page.
                mPrevState = StaticVariables.mGameState;
                StaticVariables.mGameState = e_GAME_STATE.None;
                StartCoroutine(ShowShopPage(0.25f));
            }
            else if (btnName == "Help")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                StartCoroutine(ShowHelpPage(0.25f));
            }
            else if (btnName == "FreeCash")
            {
                OnFREECASHClick();
            }
            else if (btnName == "Sound")
            {
                if (SoundsHandler.Instance)
                {
                    // SoundsHandler flips the stored status; SetSoundButton then reads it back to
                    // pick the sprite.
                    SoundsHandler.Instance.ChangeSoundState();
                }
                SetSoundButton();
            }
            else if (btnName == "Vibrate")
            {
                // Flips between 1 and 0; any value other than 1 becomes 1.
                if (StaticVariables.iVibration == 1)
                {
                    StaticVariables.iVibration = 0;
                }
                else
                {
                    StaticVariables.iVibration = 1;
                }
                SetVibrateButton();
            }
            else if (btnName == "MoreGames")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
            }else if (btnName == "PromoCode")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.PromoCode);
            }
        }
        else if (StaticVariables.mGameState == e_GAME_STATE.Store)
        {
            if (btnName == "Close")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                ParticleVisibility(true);
                StartCoroutine(CloseShopPage(0.25f));
            }
            else if (btnName == "FreeCash")
            {
                OnFREECASHClick();
            }else if (btnName == "ShopVideo")
            {
                // The shop video pays through OnBuyClick, which maps ResumeVideoAds to
                // iShopCoinVal[0].
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ResumeVideoAds, OnBuyClick);
            }
            else if (btnName == "Buy1")
            {
                // Buy1 to Buy5 map to coin packs 1 to 5, and OnBuyClick credits iShopCoinVal[1] to
                // [5] for them.
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack1, OnBuyClick);
            }
            else if (btnName == "Buy2")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack2, OnBuyClick);
            }
            else if (btnName == "Buy3")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack3, OnBuyClick);
            }
            else if (btnName == "Buy4")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack4, OnBuyClick);
            }
            else if (btnName == "Buy5")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack5, OnBuyClick);
            }else if (btnName == "MoreGames")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
            }
        }
        else if (StaticVariables.mGameState == e_GAME_STATE.UserDetails)
        {
            if (btnName == "Close")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                StartCoroutine(CloseUserDataPage(0.25f));
            }
            else if (btnName == "FreeCash")
            {
                OnFREECASHClick();
            }
            else if (btnName == "MoreGames")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
            }
        }
        else if (StaticVariables.mGameState == e_GAME_STATE.Help)
        {
            if (btnName == "Close")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                StartCoroutine(CloseHelpPage(0.25f));
            }
            else if (btnName == "FreeCash")
            {
                OnFREECASHClick();
            }
            else if (btnName == "MoreGames")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
            }
        }
        else if (StaticVariables.mGameState == e_GAME_STATE.Stats)
        {
            if (btnName == "Close")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                StartCoroutine(CloseStatsPage(0.25f));
            }
            else if (btnName == "UserData")
            {
                // Recording Stats makes closing the user-data page return to the stats page and
                // refresh the avatar and name there.
                mPrevState = e_GAME_STATE.Stats;
                StaticVariables.mGameState = e_GAME_STATE.None;
                StartCoroutine(ShowUserDataPage(0.25f));
            }
            else if (btnName == "FreeCash")
            {
                OnFREECASHClick();
            }
            else if (btnName == "MoreGames")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
            }
        }
        else if (StaticVariables.mGameState == e_GAME_STATE.InternetConnectivity)
        {
            if (btnName == "Close")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                StartCoroutine(CloseInternetConnectivity(0.25f));
            }
            else if (btnName == "MoreGames")
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
            }
        }
        else if (StaticVariables.mGameState == e_GAME_STATE.DownloadGame)
        {
            // Free-cash page state. Each social button saves its key before calling out, then
            // rechecks after 1 s, so its button is gone by the time the player comes back.
            if (btnName == "Close")
            {
                StaticVariables.mGameState = e_GAME_STATE.None;
                StartCoroutine(CloseFreeCashPage(0.25f));
            }else if (btnName == "FBLike")
            {
                PlayerPrefs.SetInt(fbLike, 1);
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_FB);
                Invoke("CheckVisibilityOfFreeCashBtn", 1f);
            }else if(btnName == "YouTube")
            {
                PlayerPrefs.SetInt(youtubeLike, 1);
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_Youtube);
                Invoke("CheckVisibilityOfFreeCashBtn", 1f);
            }else if(btnName == "Insta")
            {
                PlayerPrefs.SetInt(instaLike, 1);
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_Insta);
                Invoke("CheckVisibilityOfFreeCashBtn", 1f);
            }else if(btnName == "Twitter")
            {
                PlayerPrefs.SetInt(twitterLike, 1);
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_twitter);
                Invoke("CheckVisibilityOfFreeCashBtn", 1f);
            }
        }else if(StaticVariables.mGameState == e_GAME_STATE.Rate)
        {
            if(btnName == "Cancel")
            {
                StartCoroutine(CloseRatePage(0.25f));
            }
            else if(btnName == "Rate")
            {
                StartCoroutine(ShowRate2Page(0.25f));
            }
            if(btnName == "CloseRate2")
            {
                StartCoroutine(CloseRate2Page(0.25f));
            }else if(btnName == "Rate2")
            {
                // The rate call goes out first, and the second rate page stays up for 1 s before
                // closing.
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.Rate);
                StartCoroutine(CloseRate2Page(1f));
            }
        }
    }
    #endregion

    #region SCENE FLOW
    /// <summary>
    /// Refreshes the avatar and name on the menu before its entry animation, so edits made on the
    /// user-data page appear when the menu returns.
    /// </summary>
    IEnumerator ShowMenuPage(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        obj_Menu.SetActive(true);
        ParticleVisibility(true);
        SetUserDataAndName();
        StartCoroutine(obj_Menu.GetComponent<MenuAnimationHandler>().EntryAnimation(e_GAME_STATE.Menu));
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus);
    }
    /// <summary>
    /// Only starts the exit animation; the menu object is not deactivated here.
    /// </summary>
    IEnumerator CloseMenuPage(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        StartCoroutine(obj_Menu.GetComponent<MenuAnimationHandler>().ExitAnimation());
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
    }

    /// <summary>
    /// Sets mGameMode before the picker shows, so the Close and Play branches of the ColorSelection
    /// state act on the CPU picker.
    /// </summary>
    IEnumerator ShowSinglePlayerColorPicker(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        StaticVariables.mGameMode = e_GAME_MODE.CPU;
        // Players 2 to 4 are renamed to CPU names each time this picker opens, replacing any
        // earlier edits.
        ResetPlayerNamesVsCPU(true);
        // A game against the CPU always starts with two active players; the local and online
        // pickers set back the four seats their pages show.
        StaticVariables.i_TotalActivePlayers = 2;
        obj_SinglePlayer.SetActive(true);
        StartCoroutine(obj_SinglePlayer.GetComponent<SinglePlayerHandler>().OnEntryAnimation(e_GAME_STATE.ColorSelection));
    }

    IEnumerator CloseSinglePlayerColorPicker(float delay)
    {
        yield return new WaitForSeconds(delay);
        ParticleVisibility(true);
        StartCoroutine(obj_SinglePlayer.GetComponent<SinglePlayerHandler>().OnExitAnimation());
    }

    IEnumerator ShowLocalPlayerColorPicker(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        StaticVariables.mGameMode = e_GAME_MODE.LOCAL;
        ResetPlayerNamesVsCPU(false);
        // Local play seats all four players, with the default "Player" names.
        StaticVariables.i_TotalActivePlayers = 4;
        obj_LocalMultiPlayer.SetActive(true);
        StartCoroutine(obj_LocalMultiPlayer.GetComponent<SinglePlayerHandler>().OnEntryAnimation(e_GAME_STATE.ColorSelection));
    }

    IEnumerator CloseLocalPlayerColorPicker(float delay)
    {
        yield return new WaitForSeconds(delay);
        ParticleVisibility(true);
        StartCoroutine(obj_LocalMultiPlayer.GetComponent<SinglePlayerHandler>().OnExitAnimation());
    }

    /// <summary>
    /// Sets the online mode, which makes OnPlayButtonClick check coins and the connection before
    /// loading.
    /// </summary>
    IEnumerator ShowGlobalPlayerColorPicker(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        StaticVariables.mGameMode = e_GAME_MODE.GLOBAL;
        ResetPlayerNamesVsCPU(false);
        StaticVariables.i_TotalActivePlayers = 4;
        obj_GlobalMultiPlayer.SetActive(true);
        StartCoroutine(obj_GlobalMultiPlayer.GetComponent<SinglePlayerHandler>().OnEntryAnimation(e_GAME_STATE.ColorSelection));
    }

    IEnumerator CloseGlobalPlayerColorPicker(float delay)
    {
        yield return new WaitForSeconds(delay);
        ParticleVisibility(true);
        StartCoroutine(obj_GlobalMultiPlayer.GetComponent<SinglePlayerHandler>().OnExitAnimation());
    }

    /// <summary>
    /// Shows the search popup in the Connectivity state. Only if that state still holds after 3 s
    /// does it load the loading scene, which reads sSceneToBeLoaded set by OnPlayButtonClick.
    /// </summary>
    IEnumerator ShowGlobalPlayerConnectivity(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        ResetPlayerNamesVsCPU(false);
        obj_GlobalMultiPlayerConnectivity.SetActive(true);
        StartCoroutine(obj_GlobalMultiPlayerConnectivity.GetComponent<PopUpAnimationHandler>().OnEntryAnimation(e_GAME_STATE.Connectivity));
        // The search ends after a few seconds: unless it was closed, the online game loads.
        yield return new WaitForSeconds(3f);
        if (StaticVariables.mGameState == e_GAME_STATE.Connectivity)
        {
            SceneManager.LoadScene("Loading");
        }
    }

    /// <summary>
    /// Returns to ColorSelection so the picker's buttons respond again once the popup has gone.
    /// </summary>
    IEnumerator CloseGlobalPlayerConnectivity(float delay)
    {
        yield return new WaitForSeconds(delay);
        StartCoroutine(obj_GlobalMultiPlayerConnectivity.GetComponent<PopUpAnimationHandler>().OnExitAnimation());
        StaticVariables.mGameState = e_GAME_STATE.ColorSelection;
    }

    IEnumerator ShowInternetConnectivity(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        obj_InternetConnectivity.SetActive(true);
        StartCoroutine(obj_InternetConnectivity.GetComponent<PopUpAnimationHandler>().OnEntryAnimation(e_GAME_STATE.InternetConnectivity));
    }

    /// <summary>
    /// Like the search popup, this hands control back to the colour picker.
    /// </summary>
    IEnumerator CloseInternetConnectivity(float delay)
    {
        yield return new WaitForSeconds(delay);
        StartCoroutine(obj_InternetConnectivity.GetComponent<PopUpAnimationHandler>().OnExitAnimation());
        StaticVariables.mGameState = e_GAME_STATE.ColorSelection;
    }

    /// <summary>
    /// Called by name from the "Play" branch. Offline modes load at once. Online play needs the bet
    /// to fit the balance and a connection: with a 2500 bet and 2000 coins the shop opens instead,
    /// with mPrevState ColorSelection so closing it returns to the picker.
    /// </summary>
    void OnPlayButtonClick()
    {
        StaticVariables.sSceneToBeLoaded = "GamePlay";
        if (StaticVariables.mGameMode != e_GAME_MODE.GLOBAL)
        {
            SceneManager.LoadScene("Loading");
        }
        else
        {
            if(StaticVariables.iBetAmount <= StaticVariables.iTotalCoins)
            {
                if (StaticVariables.bInternetConnectionStatus)
                {
                    StartCoroutine(ShowGlobalPlayerConnectivity());
                }
                else
                {
                    StartCoroutine(ShowInternetConnectivity());
                }
            }
            else
            {
                mPrevState = e_GAME_STATE.ColorSelection;
                StartCoroutine(ShowShopPage());
            }
        }
    }

    /// <summary>
    /// The tutorial flag is set before the load, so the gameplay scene reached through "Loading"
    /// starts in tutorial mode.
    /// </summary>
    void OnTutorialScene()
    {
        StaticVariables.m_bIsTutorialMode = true;
        StaticVariables.sSceneToBeLoaded = "GamePlay";
        SceneManager.LoadScene("Loading");
    }

    /// <summary>
    /// Sound and vibrate labels are refreshed from the stored values before the page animates in.
    /// </summary>
    IEnumerator ShowSettingsPage(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        obj_Settings.SetActive(true);
        SetSoundButton();
        SetVibrateButton();
        StartCoroutine(obj_Settings.GetComponent<OtherAnimationHandler>().EntryAnimation(e_GAME_STATE.Settings));
    }

    IEnumerator CloseSettingsPage(float delay)
    {
        yield return new WaitForSeconds(delay);
        StartCoroutine(obj_Settings.GetComponent<OtherAnimationHandler>().ExitAnimation());
    }

    /// <summary>
    /// Price and coin labels are filled before the entry animation, so the page never shows stale
    /// values.
    /// </summary>
    IEnumerator ShowShopPage(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        obj_Store.SetActive(true);
        SetTextVal();
		SetShopCost();
        StartCoroutine(obj_Store.GetComponent<PopUpAnimationHandler>().OnEntryAnimation(e_GAME_STATE.Store));
    }

    /// <summary>
    /// Brings back the plus button that SetShopCost hid, then restores the state recorded in
    /// mPrevState. The sign-in overlay reappears only when that state is the menu.
    /// </summary>
    IEnumerator CloseShopPage(float delay)
    {
        yield return new WaitForSeconds(delay);
        plusBtn.SetActive(true);
        StartCoroutine(obj_Store.GetComponent<PopUpAnimationHandler>().OnExitAnimation());
        StaticVariables.mGameState = mPrevState;
        if(mPrevState == e_GAME_STATE.Menu)
        {
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus);
        }
    }

    IEnumerator ShowHelpPage(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        obj_Help.SetActive(true);
        StartCoroutine(obj_Help.GetComponent<PopUpAnimationHandler>().OnEntryAnimation(e_GAME_STATE.Help));
    }

    /// <summary>
    /// Help is opened only from settings, so closing it always returns to the Settings state.
    /// </summary>
    IEnumerator CloseHelpPage(float delay)
    {
        yield return new WaitForSeconds(delay);
        StartCoroutine(obj_Help.GetComponent<PopUpAnimationHandler>().OnExitAnimation());
        StaticVariables.mGameState = e_GAME_STATE.Settings;
    }

    #region DAILY BONUS
    /// <summary>
    /// Entered with the Menu state because its dismiss button is handled by the Menu branch of
    /// OnButtonClick.
    /// </summary>
    IEnumerator ShowDailyBonusPage(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        obj_DailyBonus.SetActive(true);
        ParticleVisibility(false);
        StartCoroutine(obj_DailyBonus.GetComponent<PopUpAnimationHandler>().OnEntryAnimation(e_GAME_STATE.Menu));
    }

    IEnumerator CloseDailyBonusPage(float delay)
    {
        yield return new WaitForSeconds(delay);
        StartCoroutine(obj_DailyBonus.GetComponent<PopUpAnimationHandler>().OnExitAnimation());
        StaticVariables.mGameState = e_GAME_STATE.Menu;
    }
    #endregion

    /// <summary>
    /// Player 1 keeps its name; players 2 to 4 get CPU or generic names. The result is pushed to
    /// every name label and input field.
    /// </summary>
    void ResetPlayerNamesVsCPU(bool isCPU)
    {
        if(isCPU)
        {
            StaticVariables.strPlayer2_Name = "CPU 1";
            StaticVariables.strPlayer3_Name = "CPU 2";
            StaticVariables.strPlayer4_Name = "CPU 3";
        }
        else
        {
            StaticVariables.strPlayer2_Name = "Player 2";
            StaticVariables.strPlayer3_Name = "Player 3";
            StaticVariables.strPlayer4_Name = "Player 4";
        }
        SetUserData();
    }

    /// <summary>
    /// Copies the four stored names into the labels and input fields. Slots 1 to 3 of ip_Player are
    /// written without a null check, so they must be assigned.
    /// </summary>
    void SetUserData()
    {
        txt_Player1.text = StaticVariables.strPlayer1_Name;
        txt_Player2.text = StaticVariables.strPlayer2_Name;
        txt_Player3.text = StaticVariables.strPlayer3_Name;
        txt_Player4.text = StaticVariables.strPlayer4_Name;
        
        txt_Player1_SinglePlayer.text = StaticVariables.strPlayer1_Name;

        if (ip_Player[0] != null)
        {
            ip_Player[0].text = StaticVariables.strPlayer1_Name;
        }
        ip_Player[1].text = StaticVariables.strPlayer2_Name;
        ip_Player[2].text = StaticVariables.strPlayer3_Name;
        ip_Player[3].text = StaticVariables.strPlayer4_Name;
        if (ip_Player[0] != null)
        {
            ip_Player[4].text = StaticVariables.strPlayer1_Name;
        }
    }

    /// <summary>
    /// Slots 0 and 4 both write player 1. SetUserData then copies all names back, so a new name
    /// typed in slot 4 also appears in slot 0. An id outside the array throws on the first line.
    /// </summary>
    public void OnPlayerNameEdit(int id)
    {
        string nameStr = ip_Player[id].text;
        if(id == 0 || id == 4)
        {
            StaticVariables.strPlayer1_Name = nameStr;
        }
        else if(id == 1)
        {
            StaticVariables.strPlayer2_Name = nameStr;
        }
        else if(id == 2)
        {
            StaticVariables.strPlayer3_Name = nameStr;
        }
        else if (id == 3)
        {
            StaticVariables.strPlayer4_Name = nameStr;
        }
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
        }
        SetUserData();
    }

    /// <summary>
    /// Expects iPlayer1_Avatar to be at least 1, because the sprite index is the avatar minus one;
    /// avatar 3 shows _sprAvatars[2] in every avatar image.
    /// </summary>
    void SetUserDataAndName()
    {
        for(int i = 0; i < _UserImage.Length; ++i)
        {
            _UserImage[i].sprite = _sprAvatars[StaticVariables.iPlayer1_Avatar - 1];
        }
        for (int i = 0; i < _AvatarUserName.Length; ++i)
        {
            _AvatarUserName[i].text = StaticVariables.strPlayer1_Name;
        }
    }

    /// <summary>
    /// Called with the 1-based number of the chosen toggle; it updates the stored avatar and every
    /// avatar image at once.
    /// </summary>
    public void OnUD_AvatarSelect(int avatarNo)
    {
        StaticVariables.iPlayer1_Avatar = avatarNo;
        for (int i = 0; i < _UserImage.Length; ++i)
        {
            _UserImage[i].sprite = _sprAvatars[avatarNo - 1];
        }
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
        }
    }

    /// <summary>
    /// Stores the typed name even when empty. It then dims the OK button to quarter alpha and
    /// blocks clicks on it, so it cannot be pressed until a name is typed.
    /// </summary>
    public void OnUD_NameSelect()
    {
        StaticVariables.strPlayer1_Name = _PlayerNameInput.text;
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
        }
        if (_PlayerNameInput.text == string.Empty)
        {
            UD_OkButton.GetComponent<Image>().raycastTarget = false;
            UD_OkButton.GetComponent<Button>().enabled = false;
            UD_OkButton.GetComponent<Button>().interactable = false;
            UD_OkButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.25f);
        }
        else
        {
            UD_OkButton.GetComponent<Image>().raycastTarget = true;
            UD_OkButton.GetComponent<Button>().enabled = true;
            UD_OkButton.GetComponent<Button>().interactable = true;
            UD_OkButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
        for (int i = 0; i < _AvatarUserName.Length; ++i)
        {
            _AvatarUserName[i].text = StaticVariables.strPlayer1_Name;
        }
    }

    /// <summary>
    /// Prepares the page before the delay: the toggles mirror the stored avatar only when it is
    /// non-zero, and with no stored name the OK button starts blocked. Otherwise the stored name
    /// fills the input field.
    /// </summary>
    IEnumerator ShowUserDataPage(float delay = 0f)
    {
        if (StaticVariables.iPlayer1_Avatar != 0)
        {
            for(int i = 0; i < _AvatarToggleBtns.Length; ++i)
            {
                if (i == StaticVariables.iPlayer1_Avatar - 1)
                {
                    _AvatarToggleBtns[i].isOn = true;
                }
                else
                {
                    _AvatarToggleBtns[i].isOn = false;
                }
            }
        }
        for (int i = 0; i < _AvatarUserName.Length; ++i)
        {
            _AvatarUserName[i].text = StaticVariables.strPlayer1_Name;
        }
        if (StaticVariables.strPlayer1_Name == string.Empty)
        {
            UD_OkButton.GetComponent<Image>().raycastTarget = false;
            UD_OkButton.GetComponent<Button>().enabled = false;
            UD_OkButton.GetComponent<Button>().interactable = false;
            UD_OkButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.25f);
        }
        else
        {
            _PlayerNameInput.text = StaticVariables.strPlayer1_Name;
        }
        yield return new WaitForSeconds(delay);
        obj_UserData.SetActive(true);
        StartCoroutine(obj_UserData.GetComponent<PopUpAnimationHandler>().OnEntryAnimation(e_GAME_STATE.UserDetails));
    }

    /// <summary>
    /// After the first-run or menu path (mPrevState Menu), the state stays None until the menu is
    /// shown again. Any other path refreshes the avatar and name and returns to the recorded state.
    /// </summary>
    IEnumerator CloseUserDataPage(float delay)
    {
        yield return new WaitForSeconds(delay);
        StartCoroutine(obj_UserData.GetComponent<PopUpAnimationHandler>().OnExitAnimation());
        if(mPrevState == e_GAME_STATE.Menu)
        {
            StaticVariables.mGameState = e_GAME_STATE.None;
            StartCoroutine(ShowMenuPage(0.1f));
        }
        else
        {
            SetUserDataAndName();
            StaticVariables.mGameState = mPrevState;
        }
    }

    /// <summary>
    /// Counters are written before the page animates in, so it shows the current totals.
    /// </summary>
    IEnumerator ShowStatsPage(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        obj_Stats.SetActive(true);
        ParticleVisibility(false);
        UpdateStatsValues();
        StartCoroutine(obj_Stats.GetComponent<PopUpAnimationHandler>().OnEntryAnimation(e_GAME_STATE.Stats));
    }

    /// <summary>
    /// Stats is opened only from the menu, so closing it sets Menu and shows the sign-in overlay
    /// again.
    /// </summary>
    IEnumerator CloseStatsPage(float delay)
    {
        yield return new WaitForSeconds(delay);
        ParticleVisibility(true);
        StartCoroutine(obj_Stats.GetComponent<PopUpAnimationHandler>().OnExitAnimation());
        StaticVariables.mGameState = e_GAME_STATE.Menu;
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus);
    }

    /// <summary>
    /// Public, so it can be started from outside this class. It shows the caller's text, with price
    /// string 4 as the old cost and 5 as the new one; its buttons belong to the Menu branch.
    /// </summary>
    public IEnumerator ShowDiscountPage(string _str, float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        obj_Discount.SetActive(true);
        ParticleVisibility(false);
        txt_Discount.text = string.Empty + _str;
        txt_OldCost.text = string.Empty + ExternalInterfaceHandler.Instance.getStringForBuyButtons(4);
        txt_NewCost.text = string.Empty + ExternalInterfaceHandler.Instance.getStringForBuyButtons(5);
        StartCoroutine(obj_Discount.GetComponent<PopUpAnimationHandler>().OnEntryAnimation(e_GAME_STATE.None));
    }

    IEnumerator CloseDiscountPage(float delay)
    {
        yield return new WaitForSeconds(delay);
        ParticleVisibility(true);
        StartCoroutine(obj_Discount.GetComponent<PopUpAnimationHandler>().OnExitAnimation());
        StaticVariables.mGameState = e_GAME_STATE.Menu;
    }

    /// <summary>
    /// Refreshes which social buttons remain before the page appears, so buttons already used stay
    /// hidden.
    /// </summary>
    public IEnumerator ShowFreeCashPage(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        obj_FreeCash.SetActive(true);
        CheckVisibilityOfFreeCashBtn();
        ParticleVisibility(false);
        StartCoroutine(obj_FreeCash.GetComponent<PopUpAnimationHandler>().OnEntryAnimation(e_GAME_STATE.DownloadGame));
    }

    IEnumerator CloseFreeCashPage(float delay)
    {
        yield return new WaitForSeconds(delay);
        ParticleVisibility(true);
        StartCoroutine(obj_FreeCash.GetComponent<PopUpAnimationHandler>().OnExitAnimation());
        StaticVariables.mGameState = e_GAME_STATE.Menu;
    }

    public IEnumerator ShowRatePage(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        obj_Rate1.SetActive(true);
        ParticleVisibility(false);
        StartCoroutine(obj_Rate1.GetComponent<PopUpAnimationHandler>().OnEntryAnimation(e_GAME_STATE.Rate));
    }

    /// <summary>
    /// Closing either rate page also rechecks the free-cash buttons, so the rate button hides once
    /// the ad layer reports the game as rated.
    /// </summary>
    IEnumerator CloseRatePage(float delay)
    {
        yield return new WaitForSeconds(delay);
        ParticleVisibility(true);
        StartCoroutine(obj_Rate1.GetComponent<PopUpAnimationHandler>().OnExitAnimation());
        StaticVariables.mGameState = e_GAME_STATE.Menu;
        CheckVisibilityOfFreeCashBtn();
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus);
    }

    /// <summary>
    /// Swaps the first rate page for the second by deactivating it outright instead of playing its
    /// exit animation.
    /// </summary>
    public IEnumerator ShowRate2Page(float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        obj_Rate1.SetActive(false);
        Rate2.SetActive(true);
        ParticleVisibility(false);
        StartCoroutine(Rate2.GetComponent<PopUpAnimationHandler>().OnEntryAnimation(e_GAME_STATE.None));
    }

    IEnumerator CloseRate2Page(float delay)
    {
        yield return new WaitForSeconds(delay);
        ParticleVisibility(true);
        StartCoroutine(Rate2.GetComponent<PopUpAnimationHandler>().OnExitAnimation());
        StaticVariables.mGameState = e_GAME_STATE.Menu;
        CheckVisibilityOfFreeCashBtn();
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus);
    }

    #region FREECASH PAGE HANDLING METHODS
    /// <summary>
    /// Only ever hides buttons, never shows them again. The social buttons depend on whether their
    /// PlayerPrefs key exists, the rate button on AdsManager.IsRated, so AdsManager.Instance must
    /// exist whenever this runs, including from Start.
    /// </summary>
    void CheckVisibilityOfFreeCashBtn()
    {
        if (PlayerPrefs.HasKey(fbLike))
        {
            obj_FBLike.SetActive(false);
        }
        if (PlayerPrefs.HasKey(instaLike))
        {
            obj_Insta.SetActive(false);
        }
        if (PlayerPrefs.HasKey(twitterLike))
        {
            obj_Tweet.SetActive(false);
        }
        if (PlayerPrefs.HasKey(youtubeLike))
        {
            obj_Youtube.SetActive(false);
        }
        if (AdsManager.Instance.IsRated)
        {
            obj_RateBtn.SetActive(false);
        }
    }

    #endregion

    #region TEXT SET METHODS
    /// <summary>
    /// Hides the plus button while the shop is open, since CloseShopPage shows it again. The label
    /// loop needs iShopCoinVal to have at least as many entries as txt_Shop_Coins.
    /// </summary>
    void SetShopCost()
    {
        plusBtn.SetActive(false);
        for (int i = 0; i < txt_Shop_Coins.Length; ++i)
        {
            txt_Shop_Coins[i].text = "Get " + StaticVariables.iShopCoinVal[i] + " Coins";
        }
    }
    #endregion
    
    #region IN-APP METHODS

    /// <summary>
    /// Callback from the purchase and video layer. It maps the finished request to an index into
    /// iShopCoinVal, so CoinPack3 credits iShopCoinVal[3]. Discount credits the same amount as pack
    /// 5, and any unlisted state keeps 0 and pays like the shop video.
    /// </summary>
    private void OnBuyClick(eBUTTON_CALL_STATE mState)
    {
        int inAppValid = 0;
        switch (mState)
        {
            case eBUTTON_CALL_STATE.ResumeVideoAds: inAppValid = 0;
                break;
            case eBUTTON_CALL_STATE.CoinPack1: inAppValid = 1;
                break;
            case eBUTTON_CALL_STATE.CoinPack2: inAppValid = 2;
                break;
            case eBUTTON_CALL_STATE.CoinPack3: inAppValid = 3;
                break;
            case eBUTTON_CALL_STATE.CoinPack4: inAppValid = 4;
                break;
            case eBUTTON_CALL_STATE.CoinPack5: inAppValid = 5;
                break;
            case eBUTTON_CALL_STATE.Discount: inAppValid = 5;
                break;
        }
        OnInAppPurchaseSuccess(inAppValid);
    }

    /// <summary>
    /// Adds the pack's coins to the shared balance; index 5 requires iShopCoinVal to hold at least
    /// six entries.
    /// </summary>
    void OnInAppPurchaseSuccess(int inAppVal)
    {
        StaticVariables.iTotalCoins += StaticVariables.iShopCoinVal[inAppVal];
    }

    #endregion

    #region FREE CASH METHODS
    /// <summary>
    /// Asks the ad layer for a coin reward video, which pays through OnWatchVideoFreeCashSuccess.
    /// </summary>
    void OnFREECASHClick()
    {
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, OnWatchVideoFreeCashSuccess);
    }

    /// <summary>
    /// Ignores the state passed in and always adds the fixed iFreeCashVal to the balance.
    /// </summary>
    void OnWatchVideoFreeCashSuccess(eBUTTON_CALL_STATE mState)
    {
        StaticVariables.iTotalCoins += StaticVariables.iFreeCashVal;
    }
    #endregion
	
	/// <summary>
	/// Writes price strings 0 to 4 into the five store labels; ShowShopPage calls it before the
	/// store animates in.
	/// </summary>
	void SetTextVal(){
		txt_StoreVal1.text = string.Empty+ExternalInterfaceHandler.Instance.getStringForBuyButtons(0);
		txt_StoreVal2.text = string.Empty+ExternalInterfaceHandler.Instance.getStringForBuyButtons(1);
		txt_StoreVal3.text = string.Empty+ExternalInterfaceHandler.Instance.getStringForBuyButtons(2);
		txt_StoreVal4.text = string.Empty+ExternalInterfaceHandler.Instance.getStringForBuyButtons(3);
		txt_StoreVal5.text = string.Empty+ExternalInterfaceHandler.Instance.getStringForBuyButtons(4);
	}

    #endregion
}
