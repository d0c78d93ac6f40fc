// Builds what each scene's scripts need, as the Unity scenes would hold it: objects named after
// the fields and buttons they stand for, blank sprites and clips, and buttons wired to the
// handlers. The board lays the 52 track cells on a ring, each exit lane running inwards.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

/// <summary>
/// Scene builders that Engine runs on each LoadScene, plus the shared tables Host reads afterwards.
/// Every builder first resets pages and board, since the previous scene's objects are gone.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Records where GamePlay put things, so Host can name a piece's place from its position alone.
	/// </summary>
	public class BoardLayout
	{
		/// <summary>
		/// Parent of Cell0 to Cell51; a child's index is its track position.
		/// </summary>
		public Transform track;
		/// <summary>
		/// Indexed by quadrant, then by cell 0 to 5 from the outside inwards.
		/// </summary>
		public Transform[][] lanes;
		/// <summary>
		/// Indexed by seat, then by piece id 0 to 3.
		/// </summary>
		public GameObject[][] pieces;
		/// <summary>
		/// Each piece's world position when it was built, which Host treats as its nest spot.
		/// </summary>
		public Dictionary<GameObject, Vector3> nests = new Dictionary<GameObject, Vector3> ();
		/// <summary>
		/// One Dice image per seat, in seat order.
		/// </summary>
		public List<Image> diceResults = new List<Image> ();
	}

	/// <summary>The pages of the current scene, whose showing and hiding the host prints.</summary>
	public static Dictionary<string, GameObject> pages = new Dictionary<string, GameObject> ();
	/// <summary>
	/// Null outside GamePlay, which is how Host's board command knows there is no board.
	/// </summary>
	public static BoardLayout board;

	public static void Register ()
	{
		// These names are the ones Engine.LoadScene is called with.
		Engine.RegisterScene ("Loading", Loading);
		Engine.RegisterScene ("MenuScene", MenuScene);
		Engine.RegisterScene ("GamePlay", GamePlay);
	}

	/// <summary>
	/// Parents the object before setting its active flag; passing false gives an object that exists
	/// but stays hidden until scripts show it.
	/// </summary>
	static GameObject Obj (string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.transform.SetParent (parent);
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// Pages start hidden and are recorded under their name so Host prints them as they show; T
	/// must be a PopUpAnimationHandler, which becomes the page's script.
	/// </summary>
	static T Page<T> (string name, Transform parent) where T : PopUpAnimationHandler, new()
	{
		GameObject go = Obj (name, parent, false);
		pages [name] = go;
		return go.AddComponent<T> ();
	}

	/// <summary>
	/// Every button carries an Image, which Host uses both for the raycast check and to print the
	/// button's sprite.
	/// </summary>
	static Button Btn (string name, Component parent, Action onClick)
	{
		GameObject go = Obj (name, parent.transform);
		go.AddComponent<Image> ();
		Button button = go.AddComponent<Button> ();
		button.onClick.AddListener (onClick);
		return button;
	}

	static Text Txt (string name, Component parent)
	{
		return Obj (name, parent.transform).AddComponent<Text> ();
	}

	static Image Img (string name, Component parent, bool active = true)
	{
		return Obj (name, parent.transform, active).AddComponent<Image> ();
	}

	/// <summary>
	/// Builds sprites named prefix plus index: Sprites("Dice", 6, 1) gives Dice1 to Dice6.
	/// </summary>
	static Sprite[] Sprites (string prefix, int count, int first = 0)
	{
		return Enumerable.Range (first, count).Select (i => new Sprite (prefix + i)).ToArray ();
	}

	/// <summary>
	/// Each listener calls onClick with its own button's name, so a tap typed by that name reaches
	/// the handler with the same string. The foreach variable is fresh on each pass, so every
	/// lambda keeps its own name.
	/// </summary>
	static void Buttons (Component page, Action<string> onClick, params string[] names)
	{
		foreach (string name in names) {
			Btn (name, page, () => onClick (name));
		}
	}

	/// <summary>
	/// The one object that survives scene loads; Boot builds it once, before any scene.
	/// </summary>
	public static void Managers ()
	{
		GameObject go = new GameObject ("Managers");
		UnityEngine.Object.DontDestroyOnLoad (go);
		go.AddComponent<ExternalInterfaceHandler> ();
		go.AddComponent<AdsManager> ();
		go.AddComponent<PokktVideoHandler> ();
		go.AddComponent<PlayGameServicesHandler> ();
		go.AddComponent<AchievementsHandler> ();
		SoundsHandler sounds = go.AddComponent<SoundsHandler> ();
		// Two separate AudioSources, one for effects and one for background music.
		sounds._EffectSource = go.AddComponent<AudioSource> ();
		sounds._BGSource = go.AddComponent<AudioSource> ();
		// One clip per enum member, named after it, in the order Enum.GetNames returns, which is
		// by value.
		sounds._EffectClips = Enum.GetNames (typeof(eEffectSoundSource)).Select (n => new AudioClip (n)).ToArray ();
		sounds._BGClips = Enum.GetNames (typeof(eBGSoundSource)).Select (n => new AudioClip (n)).ToArray ();
	}

	static void Loading ()
	{
		pages.Clear ();
		board = null;
		// The Loading scene holds only its LoadingHandler: no canvas and no pages.
		new GameObject ("Loading").AddComponent<LoadingHandler> ();
	}

	static void MenuScene ()
	{
		pages.Clear ();
		board = null;
		Transform canvas = new GameObject ("Canvas").transform;
		MenuPageHandler m = new GameObject ("MenuPageHandler").AddComponent<MenuPageHandler> ();
		// Menu buttons pass their string to MenuPageHandler.OnButtonClick.
		Action<string> click = m.OnButtonClick;
		m._SoundOn = new Sprite ("SoundOn");
		m._SoundOff = new Sprite ("SoundOff");
		m._sprAvatars = Sprites ("Avatar", 4, 1);
		m.SP_Particle = Obj ("SP_Particle", canvas);
		m.LP_Particle = Obj ("LP_Particle", canvas);
		List<Image> userImages = new List<Image> ();
		List<Text> userNames = new List<Text> ();

		MenuAnimationHandler menu = Page<MenuAnimationHandler> ("Menu", canvas);
		m.obj_Menu = menu.gameObject;
		Buttons (menu, click, "Single", "Local", "Global", "Shop", "Settings", "UserData", "FreeCash", "LB", "ACH", "MoreGames", "DownLoadGame");
		// Buttons made with Btn directly can send a string other than their name: SignIn sends
		// "SingIn", Plus sends "Shop", and OK below sends "Close".
		m.txt_SignIn = Txt ("txt_SignIn", Btn ("SignIn", menu, () => click ("SingIn")));
		m.obj_RateBtn = Btn ("Rate", menu, () => click ("Rate")).gameObject;
		m.plusBtn = Btn ("Plus", menu, () => click ("Shop")).gameObject;
		Obj ("Coins", menu.transform).AddComponent<UpdateCoinCount> ()._CoinText = Txt ("txt_Coins", menu);
		userImages.Add (Img ("img_Avatar", menu));
		userNames.Add (Txt ("txt_UserName", menu));
		Obj ("Glow", menu.transform).AddComponent<GlowImageHandler> ()._glowImgs = new[] { Img ("Glow1", menu), Img ("Glow2", menu) };

		SinglePlayerHandler single = Page<SinglePlayerHandler> ("SinglePlayer", canvas);
		m.obj_SinglePlayer = single.gameObject;
		Buttons (single, click, "Close", "Play");
		m.txt_Player1_SinglePlayer = Txt ("txt_Player1_SinglePlayer", single);

		// Five name fields: four on the local page, and a fifth that is moved to the global page
		// below.
		m.ip_Player = new InputField[5];
		SinglePlayerHandler local = Page<SinglePlayerHandler> ("LocalMultiPlayer", canvas);
		m.obj_LocalMultiPlayer = local.gameObject;
		Buttons (local, click, "Close", "Play");
		for (int i = 0; i < 5; i++) {
			int id = i;
			// i % 4 + 1 names the fifth field Player1 as well, but it is built hidden. Host's Type
			// sees only active fields, so the page on screen decides which Player1 is typed into.
			m.ip_Player [i] = Obj ("Player" + (i % 4 + 1), local.transform, i < 4).AddComponent<InputField> ();
			// id is a copy made on each pass; the listener ignores the typed text and passes only
			// the field index.
			m.ip_Player [i].onEndEdit.AddListener (text => m.OnPlayerNameEdit (id));
		}

		SinglePlayerHandler global = Page<SinglePlayerHandler> ("GlobalMultiPlayer", canvas);
		m.obj_GlobalMultiPlayer = global.gameObject;
		Buttons (global, click, "Close", "Play", "Increase", "Decrease", "Shop", "FreeCash", "MoreGames");
		m.txt_BetAmount = Txt ("txt_BetAmount", global);
		// Reparenting after the loop puts the fifth field on the global page so it shows with it;
		// the field is then made active itself.
		m.ip_Player [4].transform.SetParent (global.transform);
		m.ip_Player [4].gameObject.SetActive (true);

		OtherAnimationHandler settings = Page<OtherAnimationHandler> ("Settings", canvas);
		m.obj_Settings = settings.gameObject;
		Buttons (settings, click, "Back", "Shop", "Help", "FreeCash", "MoreGames", "PromoCode");
		// The Sound button's own Image is kept, so the sprite set on it is what Host prints for
		// Sound.
		m.img_SoundBtn = Btn ("Sound", settings, () => click ("Sound")).GetComponent<Image> ();
		m.txt_VibrateState = Txt ("txt_VibrateState", Btn ("Vibrate", settings, () => click ("Vibrate")));

		PopUpAnimationHandler stats = Page<PopUpAnimationHandler> ("Stats", canvas);
		m.obj_Stats = stats.gameObject;
		Buttons (stats, click, "Close", "UserData", "FreeCash", "MoreGames");
		m.txt_GamePlayed = Txt ("txt_GamePlayed", stats);
		m.txt_GameWin = Txt ("txt_GameWin", stats);
		m.txt_GameLost = Txt ("txt_GameLost", stats);
		userImages.Add (Img ("img_StatsAvatar", stats));
		userNames.Add (Txt ("txt_StatsName", stats));

		PopUpAnimationHandler profile = Page<PopUpAnimationHandler> ("UserData", canvas);
		m.obj_UserData = profile.gameObject;
		m._PlayerNameInput = Obj ("Name", profile.transform).AddComponent<InputField> ();
		m._PlayerNameInput.onEndEdit.AddListener (text => m.OnUD_NameSelect ());
		// Four Toggles, Avatar1 to Avatar4, share one ToggleGroup; each reports only when it turns
		// on, giving its avatar number 1 to 4.
		m._AvatarToggle = Obj ("Avatars", profile.transform).AddComponent<ToggleGroup> ();
		m._AvatarToggleBtns = new Toggle[4];
		for (int i = 0; i < 4; i++) {
			int avatar = i + 1;
			Toggle toggle = Obj ("Avatar" + avatar, m._AvatarToggle.transform).AddComponent<Toggle> ();
			toggle.group = m._AvatarToggle;
			toggle.onValueChanged.AddListener (isOn => {
				if (isOn) {
					m.OnUD_AvatarSelect (avatar);
				}
			});
			m._AvatarToggleBtns [i] = toggle;
		}
		m.UD_OkButton = Btn ("OK", profile, () => click ("Close")).gameObject;
		userImages.Add (Img ("img_ProfileAvatar", profile));
		// _UserImage holds img_Avatar, img_StatsAvatar and img_ProfileAvatar in that order;
		// _AvatarUserName holds txt_UserName and txt_StatsName.
		m._UserImage = userImages.ToArray ();
		m._AvatarUserName = userNames.ToArray ();

		PopUpAnimationHandler help = Page<PopUpAnimationHandler> ("Help", canvas);
		m.obj_Help = help.gameObject;
		Buttons (help, click, "Close");

		PopUpAnimationHandler store = Page<PopUpAnimationHandler> ("Store", canvas);
		m.obj_Store = store.gameObject;
		Buttons (store, click, "Close", "FreeCash", "ShopVideo", "Buy1", "Buy2", "Buy3", "Buy4", "Buy5", "MoreGames");
		// Six texts, txt_ShopCoins0 to txt_ShopCoins5.
		m.txt_Shop_Coins = Enumerable.Range (0, 6).Select (i => Txt ("txt_ShopCoins" + i, store)).ToArray ();
		m.txt_StoreVal1 = Txt ("txt_StoreVal1", store);
		m.txt_StoreVal2 = Txt ("txt_StoreVal2", store);
		m.txt_StoreVal3 = Txt ("txt_StoreVal3", store);
		m.txt_StoreVal4 = Txt ("txt_StoreVal4", store);
		m.txt_StoreVal5 = Txt ("txt_StoreVal5", store);

		PopUpAnimationHandler search = Page<PopUpAnimationHandler> ("GlobalMultiPlayerConnectivity", canvas);
		m.obj_GlobalMultiPlayerConnectivity = search.gameObject;
		Buttons (search, click, "Close");
		m.txt_Player1 = Txt ("txt_Player1", search);
		m.txt_Player2 = Txt ("txt_Player2", search);
		m.txt_Player3 = Txt ("txt_Player3", search);
		m.txt_Player4 = Txt ("txt_Player4", search);

		PopUpAnimationHandler offline = Page<PopUpAnimationHandler> ("InternetConnectivity", canvas);
		m.obj_InternetConnectivity = offline.gameObject;
		Buttons (offline, click, "Close");

		PopUpAnimationHandler freeCash = Page<PopUpAnimationHandler> ("FreeCash", canvas);
		m.obj_FreeCash = freeCash.gameObject;
		Buttons (freeCash, click, "Close");
		// These four buttons send the names given here: FBLike, YouTube, Insta and Twitter.
		m.obj_FBLike = Btn ("FBLike", freeCash, () => click ("FBLike")).gameObject;
		m.obj_Youtube = Btn ("YouTube", freeCash, () => click ("YouTube")).gameObject;
		m.obj_Insta = Btn ("Insta", freeCash, () => click ("Insta")).gameObject;
		m.obj_Tweet = Btn ("Twitter", freeCash, () => click ("Twitter")).gameObject;

		PopUpAnimationHandler rate1 = Page<PopUpAnimationHandler> ("Rate1", canvas);
		m.obj_Rate1 = rate1.gameObject;
		Buttons (rate1, click, "Cancel", "Rate");
		PopUpAnimationHandler rate2 = Page<PopUpAnimationHandler> ("Rate2", canvas);
		m.Rate2 = rate2.gameObject;
		Buttons (rate2, click, "CloseRate2", "Rate2");

		PopUpAnimationHandler discount = Page<PopUpAnimationHandler> ("Discount", canvas);
		m.obj_Discount = discount.gameObject;
		Buttons (discount, click, "CloseDiscount", "DiscountBuy");
		m.txt_Discount = Txt ("txt_Discount", discount);
		m.txt_OldCost = Txt ("txt_OldCost", discount);
		m.txt_NewCost = Txt ("txt_NewCost", discount);

		PopUpAnimationHandler bonus = Page<PopUpAnimationHandler> ("DailyBonus", canvas);
		m.obj_DailyBonus = bonus.gameObject;
		// The daily bonus script sits on the page object itself.
		bonus.gameObject.AddComponent<DailyBonusScript> ();
		Buttons (bonus, click, "Close");
	}

	static void GamePlay ()
	{
		pages.Clear ();
		// A fresh layout is made on each GamePlay load, filled below and read by Host.
		board = new BoardLayout ();
		Transform canvas = new GameObject ("Canvas").transform;
		GamePlayHandler g = new GameObject ("GamePlayHandler").AddComponent<GamePlayHandler> ();
		// The tutorial script shares the GamePlayHandler object.
		InstructionHandler tutorial = g.gameObject.AddComponent<InstructionHandler> ();
		g.spr_WinImgs = Sprites ("Win", 4);
		g.spr_HudImgs = Sprites ("Hud", 4);
		g.spr_BaseImgs = Sprites ("Base", 4);
		g.spr_PlayerPiece = Sprites ("Piece", 4);
		g._diceImgs = Sprites ("Dice", 6, 1);
		g.obj_Particle = Obj ("Particle", canvas);
		g.obj_Particle.AddComponent<ParticleSystem> ();

		// THE BOARD: TRACK POSITION p ON A RING, QUADRANTS BLUE, GREEN, YELLOW, RED; EACH LANE RUNS
		// INWARDS FROM BESIDE ITS COLOUR'S START SQUARE, ITS LAST CELL HOME
		Transform boardRoot = Obj ("Board", canvas).transform;
		// The Track transform serves both as the layout's track and as obj_RefImgPArent, so the
		// game and Host read the same 52 cells.
		g.obj_RefImgPArent = board.track = Obj ("Track", boardRoot).transform;
		for (int p = 0; p < 52; p++) {
			// Ring(p, 400) puts p 0 at (0, 400), p 13 at (400, 0) and p 26 at (0, -400), so
			// positions run clockwise from the top.
			Obj ("Cell" + p, board.track).transform.localPosition = Ring (p, 400);
		}
		g.obj_ExitPositionsRef = new ExitImgPos[4];
		board.lanes = new Transform[4][];
		for (int q = 0; q < 4; q++) {
			// Lane parents are named after Board.Quadrants (LaneBlue, LaneGreen, LaneYellow,
			// LaneRed), while their cells are Lane0 to Lane5.
			Transform lane = Obj ("Lane" + Board.Quadrants [q], boardRoot).transform;
			board.lanes [q] = Enumerable.Range (0, 6).Select (i => Obj ("Lane" + i, lane).transform).ToArray ();
			for (int i = 0; i < 6; i++) {
				// Quadrant q's lane lies on the ray of position 13q - 1, one cell before its start
				// square; for q 0 that is -1, the same ray as cell 51. The radii 340, 285, 230,
				// 175, 120 and 65 step inwards inside the 400 track.
				board.lanes [q] [i].localPosition = Ring (13 * q - 1, 340 - 55 * i);
			}
			// The game gets the same lane transforms.
			g.obj_ExitPositionsRef [q] = new ExitImgPos { _ExitImgPos = board.lanes [q] };
		}
		g.Obj_Base = Enumerable.Range (0, 4).Select (i => Img ("Base" + i, boardRoot)).ToArray ();
		Transform piecesRoot = Obj ("Pieces", boardRoot).transform;
		board.pieces = new GameObject[4][];
		for (int seat = 0; seat < 4; seat++) {
			// Seat s is the colour whose enum value is s; its pieces are named after that colour
			// and their id.
			Colors col = (Colors)seat;
			board.pieces [seat] = new GameObject[4];
			for (int id = 0; id < 4; id++) {
				int pieceID = id;
				// Only the piece id 0 to 3 is passed, not the seat.
				Button button = Btn (col.ToString () + id, piecesRoot, () => GamePlayHandler.Instance.SelectPlayerPiece (pieceID));
				GameObject piece = button.gameObject;
				// Built untappable: disabled, not interactable and with no raycasts, so Host
				// reports that it does not take taps unless something turns these on.
				button.enabled = button.interactable = false;
				piece.GetComponent<Image> ().raycastTarget = false;
				piece.AddComponent<PlayerDiceScript> ();
				Img ("Image", piece.transform);
				Obj ("Glow", piece.transform, false);
				// The nest spot is the ray six cells past the colour's start square at radius 560,
				// outside the track, plus a 2-by-2 grid 40 apart: id 0 gets (-20, -20) and id 3
				// gets (20, 20).
				piece.transform.localPosition = Ring (Board.StartSquare (col) + 6, 560) + new Vector3 (id % 2 * 40 - 20, id / 2 * 40 - 20, 0);
				// Recorded right after placing, before the piece is hidden; Place compares against
				// it.
				board.nests [piece] = piece.transform.position;
				piece.SetActive (false);
				board.pieces [seat] [id] = piece;
			}
		}
		g.obj_PlayerBlue = board.pieces [0];
		g.obj_PlayerYellow = board.pieces [1];
		g.obj_PlayerRed = board.pieces [2];
		g.obj_PlayerGreen = board.pieces [3];

		// PER SEAT A HUD: 0 WIN MARK, 1 COLOUR, 2 DICE PART, 3 NAME, 4 PROGRESS BAR, 5 PLAYER, 6 WIN IMAGE
		g.obj_PlayerUI_HUD = new GameObject[4];
		g.obj_PlayerUI_DicePart = new GameObject[4];
		g.scr_AIObjects = new AIHandler[4];
		for (int seat = 0; seat < 4; seat++) {
			// Each seat's HUD starts hidden; its children follow the order in the comment above.
			GameObject hud = g.obj_PlayerUI_HUD [seat] = Obj ("HUD" + seat, canvas, false);
			Obj ("WinMark", hud.transform, false);
			Img ("HudColour", hud.transform);
			GameObject dicePart = g.obj_PlayerUI_DicePart [seat] = Obj ("Seat" + seat, hud.transform, false);
			// The seat's Dice button image goes into diceResults in seat order; its parent is
			// named Seat plus the seat number, which Host prints as the turn.
			board.diceResults.Add (Btn ("Dice", dicePart.transform, () => GamePlayHandler.Instance.OnPlayerDiceClick ()).GetComponent<Image> ());
			Image rolling = Img ("RollDice", dicePart.transform);
			// The rolling image starts disabled, and its RollDiceScript gets the image and the
			// sprites DiceRoll1 to DiceRoll6.
			rolling.enabled = false;
			RollDiceScript roll = rolling.gameObject.AddComponent<RollDiceScript> ();
			roll._img = rolling;
			roll._dice = Sprites ("DiceRoll", 6, 1);
			Obj ("DiceShadow", dicePart.transform);
			Obj ("TapHere", dicePart.transform, false);
			Text playerName = Txt ("txt_PlayerName" + seat, hud.transform);
			Image progressBar = Img ("ProgressBar" + seat, hud.transform, false);
			GameObject player = Obj ("Player" + seat, hud.transform);
			// Each seat gets its own AIHandler and a SetUserDataInGame that holds its seat number,
			// name text and progress bar.
			g.scr_AIObjects [seat] = player.AddComponent<AIHandler> ();
			SetUserDataInGame userData = player.AddComponent<SetUserDataInGame> ();
			userData.iPlayerID = seat;
			userData.txt_PlayerName = playerName;
			userData.img_ProgressBar = progressBar;
			Img ("WinImage", hud.transform);
		}

		// The lambda looks up VideoButtonHandler only when tapped, so it works even though
		// obj_VideoButton is set and the handler added after this line.
		GameObject video = Btn ("VideoButton", canvas, () => g.obj_VideoButton.GetComponent<VideoButtonHandler> ().OnButtonClick ()).gameObject;
		g.obj_VideoButton = video;
		video.AddComponent<CanvasGroup> ();
		video.AddComponent<ButtonClickAnimation> ();
		VideoButtonHandler videoHandler = video.AddComponent<VideoButtonHandler> ();
		videoHandler._CVGroup = video.GetComponent<CanvasGroup> ();
		videoHandler._txtCount = Txt ("txt_Count", video.transform);
		videoHandler._imgVideo = Img ("VideoIcon", video.transform);
		videoHandler._imgProgressBar = Img ("VideoProgressBar", video.transform);

		tutorial.obj_Instructions = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			// Instruction panels start hidden and go into pages, so Host prints each one as it
			// shows.
			GameObject panel = tutorial.obj_Instructions [i] = Obj ("Instruction" + i, canvas, false);
			pages [panel.name] = panel;
			// Each panel's text is picked from the array by its index.
			Txt ("txt_Instruction" + i, panel.transform).text = new[] { "Welcome to Ludo! Let us learn to play.", "Tap your dice to roll it.", "A six! Tap a piece to bring it out.", "Roll again.", "Your piece moves by the dice value.", "Well done! You are ready to play." } [i];
			// Only the first and last panels get a Next button.
			if (i == 0 || i == 5) {
				Btn ("Next", panel.transform, tutorial.OnChangeInstruction);
			}
		}

		UIHandler ui = new GameObject ("UIHandler").AddComponent<UIHandler> ();
		Action<string> click = ui.OnButtonClick;
		PopUpAnimationHandler exit = Page<PopUpAnimationHandler> ("Exit", canvas);
		ui.obj_Exit = exit.gameObject;
		Buttons (exit, click, "Yes", "No");

		// The SpecialReward button starts hidden and is tracked as a page, so its appearing is
		// printed like a page.
		ui.obj_SpecialRewardsButton = Btn ("SpecialReward", canvas, () => click ("SpecialReward")).gameObject;
		ui.obj_SpecialRewardsButton.SetActive (false);
		pages ["SpecialReward"] = ui.obj_SpecialRewardsButton;
		PopUpAnimationHandler reward = Page<PopUpAnimationHandler> ("SpecialRewardPopUp", canvas);
		ui.obj_SpecialRewardPopUp = reward.gameObject;
		ui.txt_SplRewards = Txt ("txt_SplRewards", reward);
		Buttons (reward, click, "Yes", "No");

		PopUpAnimationHandler complete = Page<PopUpAnimationHandler> ("GameComplete", canvas);
		ui.obj_GameWin_GameComplete = complete.gameObject;
		GameCompletePopUpHandler completeHandler = complete.gameObject.AddComponent<GameCompletePopUpHandler> ();
		// Four texts, txt_Winner1 to txt_Winner4.
		completeHandler.txt_Winners = Enumerable.Range (1, 4).Select (i => Txt ("txt_Winner" + i, complete)).ToArray ();
		completeHandler.txt_Rewards = Txt ("txt_Rewards", complete);
		Buttons (complete, click, "Menu", "Share", "MoreGames", "Like", "FreeCash");
		ui.obj_2X = Btn ("2X", complete, () => click ("2X")).gameObject;

		PopUpAnimationHandler rate = Page<PopUpAnimationHandler> ("Rate", canvas);
		ui.obj_Rate = rate.gameObject;
		ui.txt_Rate = Txt ("txt_Rate", rate);
		Buttons (rate, click, "Rate_LC", "Rate_Close");
		PopUpAnimationHandler share = Page<PopUpAnimationHandler> ("Share", canvas);
		ui.obj_Share = share.gameObject;
		ui.txt_Share = Txt ("txt_Share", share);
		Buttons (share, click, "Share_LC", "Share_Close");

		// Shares its name with the menu's page; pages was cleared at the top of this builder, so
		// this entry belongs to GamePlay.
		PopUpAnimationHandler offline = Page<PopUpAnimationHandler> ("InternetConnectivity", canvas);
		ui.obj_InternetConnectivity = offline.gameObject;
		Buttons (offline, click, "Close");
	}

	/// <summary>
	/// The angle starts at the top and falls by 2π/52 per position, turning clockwise. Negative or
	/// large positions wrap onto the same ray, and coordinates are rounded to whole units.
	/// </summary>
	static Vector3 Ring (int position, float radius)
	{
		// Example: position 6 at radius 560 gives an angle of π/2 − 12π/52 ≈ 0.846 rad, so about
		// (371, 419).
		double angle = Math.PI / 2 - 2 * Math.PI * position / 52;
		return new Vector3 ((float)Math.Round (radius * Math.Cos (angle)), (float)Math.Round (radius * Math.Sin (angle)), 0);
	}
}
