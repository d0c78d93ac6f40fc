using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class GamePlayHandler : MonoBehaviour 
{
	#region GLOBAL_VAR
	public static 	GamePlayHandler 		Instance;

	public 			GameObject 				obj_Particle;				// HOLDS THE REFERENCE OF PARTICLE OBJECT
	public 			GameObject 				obj_VideoButton;			// HOLDS THE REFERENCE OF VIDEO BUTTON OBJECT
	public 			Sprite[] 				spr_WinImgs;				// HOLDS THE REFERENCE OF WIN IMAGES

	[Header("Player Pieces:")]
	public 			GameObject[] 			obj_PlayerRed;				// HOLDS THE PLAYER RED OBJECTS
	public 			GameObject[] 			obj_PlayerBlue;				// HOLDS THE PLAYER BLUE OBJECTS
	public 			GameObject[] 			obj_PlayerGreen;			// HOLDS THE PLAYER GREEN OBJECTS
	public 			GameObject[] 			obj_PlayerYellow;			// HOLDS THE PLAYER YELLOW OBJECTS
	[Header("AI Objects:")]
	public 			AIHandler[] 			scr_AIObjects;				// HOLDS THE AI PLAYER OBJECTS
	private 		GameObject 				obj_PlayerDiceAreaUI; 		// HOLDS THE SELECTED PLAYER DICE AREA OBJECT

	[Header("Color Specific Objects:")]
	public 			Sprite[] 				spr_HudImgs;				// HOLDS THE HUD IMAGES
	public 			Sprite[] 				spr_BaseImgs;				// HOLDS THE BASE IMAGES
	public          Sprite[]                spr_PlayerPiece;            // HOLDS THE PLAYER PIECE IMAGES
	public 			Image[] 				Obj_Base;					// HOLDS THE BASE OBJECTS
	public 			GameObject[] 			obj_PlayerUI_DicePart;		// HOLDS THE DICE PANEL
	public 			GameObject[] 			obj_PlayerUI_HUD;			// HOLDS THE HUD PANEL

	private 		RollDiceScript 			scr_SelectedPlayerDice;		// HOLDS THE ROLL DICE SCRIPT
	private 		Image 					img_DiceResult;				// HOLDS THE DICE IMAGE
	private 		GameObject[] 			obj_Playerbuttons;			// HOLDS THE PLAYER BUTTONS
	private 		Colors 					_SelectedColor;				// HOLDS THE PLAYER CURRENT TURN COLOR
	private 		Dictionary<string, object> 	_BoardValues;			// HOLDS THE BOARD STATE IN DICTIONARY
	private 		Piece[][] 				_PiecesForPos;				// HOLDS THE PIECES POSITION
	private 		Square[][] 				normalSquares;				// HOLDS THE NORMAL SQUARES LIST
	private 		ExitSquare[][] 			exitSquares;				// HOLDS THE EXIT SQUARES LIST

	private 		GameRules 				_Rules;						// HOLDS THE LUDO RULES
	private 		Board 					_ludoBoard;					// HOLDS THE LUDO BOARD

	[Header("Ref Images:")]
	public 			Transform 				obj_RefImgPArent;			// HOLDS THE REFERENCE IMAGES PARENT OBJECT
	public 			Transform[] 			obj_PositionsRef;			// HOLDS THE REFERENCE IMAGES ARRAY
	public 			ExitImgPos[] 			obj_ExitPositionsRef;		// HOLDS THE EXIT IMAGE POSITION LIST

	[HideInInspector]
	public  		int 					iContinuousSixCount;		// HOLDS THE DICE SIX COUNT COUNTER

	[Header("Dice Sprite Sheet:")]
	public 			Sprite[] 				_diceImgs;					// HOLDS THE DICE IMAGE LIST

	private 		int 					diceRolled = -1;			// HOLDS THE CURRENT DICE ROLLED VALUE
	private 		int 					playerPieceSelected = -1; 	// HOLDS THE CURRENT SELECTED PLAYER PIECE
	private 		bool 					isInputEnabled = true;		// HOLDS THE INPUT CHECKER
	[HideInInspector]
	public 			bool 					isChangeTurn;				// HOLDS THE TURN CHANGER
	private 		int 					currentPlayer; 				// HOLDS THE CURRENT PLAYER TURN ID
	private 		bool 					isChangeTurnForPlayer;		// HOLDS THE BOOLEAN WHEN PLAYER PIECE KNOCKED BY OPP PIECE AND PLAYER GETS TO CHANGE THE TURN
	private 		List<int> 				_CompletedPlayers=new List<int>();		// HOLDS THE COMPLETED PLAYER LIST
	[HideInInspector]
	public 			List<WinnerListDetails> _winnersList = new List<WinnerListDetails>();	// HOLDS THE WINNER LIST DETAILS
	private 		List<int> 				_PlayerVal = new List<int>();	// HOLDS THE PLAYER ID

	private 		float 					ScaleVal = 1.0f;			// HOLDS THE SCALE VALUE
	private 		float 					DiffIntime = 0.05f;			// HOLDS THE TIME OFFSET
	private 		float 					LoopTime = 0.05f;			// HOLDS THE TIME OFFSET
	public  		float 					_fPlayerMoveTime = 0.3f;	// HOLDS THE PLAYER MOVE TIME
	private 		int 					oldPlace = -1;				// HOLDS THE OLD PLAYER POSITION
	private 		int 					newPlace = -1;				// HOLDS THE NEW PLAYER POSITION
	private 		int 					StepsCount = -1;			// HOLDS THE STEPS COUNT VALUE

	private 		bool 					isAdsShown;					// HOLDS THE BOOLEAN WHEN ADS GOT SHOWN ONCE
	#endregion

	#region MONOBEHAVIOUR
	/// <summary>
	/// Awake this instance.
	/// Used to set sound variable value on game resume
	/// Used to set globally accessible instance
	/// </summary>
	private void Awake()
	{
		Instance = this;
		// The saved sound setting becomes the global volume, so 0 mutes the game and 1 plays at
		// full volume.
		AudioListener.volume = StaticVariables.iSoundStatus;
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnChangeBGSound (eBGSoundSource.NOSound);
		}
		
		if(!StaticVariables.m_bIsTutorialMode)
			StaticVariables.iGamePlayed ++;
	}

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	private void OnEnable()
	{
		if(Instance == null)
		{
			Instance = this;
		}
	}

	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable()
	{
		if(Instance)
		{
			Instance = null;
		}
	}

	/// <summary>
	/// Start this instance.
	/// Used to setup player HUD
	/// Used to setup rules and objects required to calculate player pieces position
	/// Used to setup inital player presets
	/// </summary>
	void Start () 
	{
		ShowHUD ();

		obj_PositionsRef = obj_RefImgPArent.GetComponentsInChildren<Transform>();

		_Rules = new GameRules();

		_ludoBoard = _Rules.ludoBoard;
		_BoardValues = _ludoBoard.State;
		_PiecesForPos = (Piece[][]) _BoardValues["pieces"];
		normalSquares = (Square[][]) _BoardValues["squares"];
		exitSquares = (ExitSquare[][]) _BoardValues["exitsquares"];

		_SelectedColor = Colors.Yellow;
		obj_Playerbuttons = obj_PlayerYellow;
		currentPlayer = -1;
		isChangeTurn = true;
		CheckForTurns ();

		ExternalInterfaceHandler.Instance.OnAdsRelatedCalls (eADS_STATE.GamePlay);
	}

	/// <summary>
	/// Shows the HUD.
	/// To set HUD visibility based on players added
	/// </summary>
	void ShowHUD()
	{
		for (int i = 0; i < 4; i++) {
			if (i < StaticVariables.i_TotalActivePlayers) {
				obj_PlayerUI_HUD [i].SetActive (true);
			}
			// Panel i always gets the colour sprite for the player in slot i, even for panels left
			// hidden when fewer than four players are active.
			obj_PlayerUI_HUD [i].transform.GetChild (1).GetComponent<Image> ().sprite = spr_HudImgs [(int)StaticVariables._PlayersColorsList [i]];	// REF HUD IMG BASED ON COLOR
			Obj_Base[i].sprite=spr_BaseImgs[(int)StaticVariables._PlayersColorsList[i]];												// BASE BASED ON COLOR
			if (StaticVariables.mGameMode != e_GAME_MODE.LOCAL && i > 0) {
				obj_PlayerUI_DicePart [i].transform.GetChild (0).GetComponent<Button> ().enabled = false;								// AI ROLL DICE ENABLE
			}
		}


		// SET ALL PLAYER COINS BASED ON PLAYER COLOR
		foreach(GameObject _obj in obj_PlayerBlue)
		{
			_obj.transform.GetChild (0).GetComponent<Image> ().sprite = spr_PlayerPiece [(int)StaticVariables._PlayersColorsList [0]];
		}
		foreach(GameObject _obj in obj_PlayerYellow)
		{
			_obj.transform.GetChild (0).GetComponent<Image> ().sprite = spr_PlayerPiece [(int)StaticVariables._PlayersColorsList [1]];
		}
		foreach(GameObject _obj in obj_PlayerRed)
		{
			_obj.transform.GetChild (0).GetComponent<Image> ().sprite = spr_PlayerPiece [(int)StaticVariables._PlayersColorsList [2]];
		}
		foreach(GameObject _obj in obj_PlayerGreen)
		{
			_obj.transform.GetChild (0).GetComponent<Image> ().sprite = spr_PlayerPiece [(int)StaticVariables._PlayersColorsList [3]];
		}

		// ENABLED BASED ON PLAYERS COUNT
		for (int i = 0; i < StaticVariables.i_TotalActivePlayers; i++) {
			_SelectedColor = StaticVariables._PlayersColorsList[i];
			// The button set is chosen by seat index cast to Colors, not by the chosen colour, so
			// seats and piece arrays keep a fixed pairing.
			switch ((Colors)i) 
			{
			case Colors.Blue:
				obj_Playerbuttons = obj_PlayerBlue;
				break;
			case Colors.Green:
				obj_Playerbuttons = obj_PlayerGreen;
				break;
			case Colors.Red:
				obj_Playerbuttons = obj_PlayerRed;
				break;
			case Colors.Yellow:
				obj_Playerbuttons = obj_PlayerYellow;
				break;
			}
			foreach(GameObject obj in obj_Playerbuttons)
			{
				obj.SetActive (true);
			}
		}
	}
	#endregion

	//--- GAME METHODS ---

	#region DICE_METHODS
	/// <summary>
	/// Call back of roll dice 
	/// Used to proceed further rolling dice if interactive is active
	/// Used to avoid player input to roll dice untill the previously rolled dice animation is not completed
	/// Interactivity gets again enabled once the selected player piece gets moved to new position
	/// </summary>
	public void OnPlayerDiceClick()
	{
		// Input stays locked from the tap until CheckForTurns turns it back on, which stops a
		// second roll while a move is still in progress.
		if (!isInputEnabled) {
			return;
		}
		isInputEnabled = false;
		obj_PlayerDiceAreaUI.transform.GetChild (3).gameObject.SetActive (false);		// CLICK ME SYMBOL
		scr_SelectedPlayerDice.GetComponent<Image> ().enabled = true;
		img_DiceResult.enabled = false;
		if (!StaticVariables.m_bIsTutorialMode) {
			// scr_AIObjects is indexed per seat and also holds the human seat's progress-bar
			// object, so it needs an entry for every active player.
			scr_AIObjects [currentPlayer].gameObject.GetComponent<SetUserDataInGame> ().ProgressBarVisibility (false);   // PROGRESS BAR INVISIBLE
		}
		scr_SelectedPlayerDice.RollDice ();
	}

	/// <summary>
	/// Call back of animation event in dice roll dice
	/// Used to invoke the dice value
	/// To set visibility of dice image accordingly
	/// if player 1 is playing and has rolled 6 , there is video reward button visibility
	/// </summary>
	public void InvokeValueAfterDiceRollAnimation()
	{
		scr_SelectedPlayerDice.GetComponent<Image> ().enabled = false;
		img_DiceResult.enabled = true;
		DiceScript _diceObj = new DiceScript ();
		// The roll is taken only after the animation event fires, so the value shown always
		// matches the finished animation.
		diceRolled = _diceObj.roll_Dice (_PiecesForPos, (Colors)currentPlayer);			// ROLL DICE VALUE
		if (AchievementsHandler.Instance && currentPlayer == 0) {
			AchievementsHandler.Instance.OnRollDice ();
		}
		// In tutorial mode, fixed values for certain instruction steps override the real roll, so
		// the scripted lesson always plays out the same way.
		if (StaticVariables.m_bIsTutorialMode) {
			if (GetComponent<InstructionHandler> ().currentInsID == 1) {
				diceRolled = 6;
			} else if (GetComponent<InstructionHandler> ().currentInsID == 3) {
				diceRolled = 4;
			}
		} else {
			if (diceRolled == 6) {
				if (AchievementsHandler.Instance && currentPlayer == 0) {
					AchievementsHandler.Instance.OnRoll6 ();
				}
			}
		}
		if (diceRolled == 6) {
			iContinuousSixCount++;																// INCREMENT SIX COUNT IF DICE ROLLED AS SIX
		} else {
			iContinuousSixCount = 0;
		}
		// A third six in a row is swapped for a value from 1 to 4. Random.Range with integer
		// arguments never returns its upper bound of 5, so this roll never gives a fourth six.
		if (iContinuousSixCount >= 3 && diceRolled == 6) {
			diceRolled = Random.Range (1, 5);													// INVALIDATE THIRD SIX
		}
		SetImageBasedOnDiceOutput ();
		Invoke ("CheckForPlayerPiecesVisibility", 0.5f);
	}

	/// <summary>
	/// Sets the dice result image based on the rolled value
	/// </summary>
	private void SetImageBasedOnDiceOutput()
	{
		// diceRolled must be 1 to 6 here, because the sprite array is indexed by face value minus
		// one.
		img_DiceResult.sprite = _diceImgs [diceRolled - 1];
	}

	#endregion

	#region CHECK_PLAYER_INPUT
	/// <summary>
	/// Call back of player piece selection event
	/// </summary>
	/// <param name="pieceID">Piece ID clicked</param>
	public void SelectPlayerPiece(int pieceID)
	{
		ActivatePieceButtons ();
		playerPieceSelected = pieceID;
		CheckState ();
		if (currentPlayer == 0) {
			obj_VideoButton.GetComponent<VideoButtonHandler> ().SetButtonVisibility (false);
		}
	}
	#endregion

	#region CHECK_PLAYER_COMPLETE_CONDITIONS
	/// <summary>
	/// Used to check for completed players to remove from turn list
	/// </summary>
	private void CheckForCompletedPlayers() {
		Piece _piece;
		int playerCount = 0;

		// A player counts as finished only when all four of their pieces are neither Alive nor
		// Active. The Contains check stops a finished player from being recorded twice in the
		// winners list.
		for (int i=0; 4>i; i++) {
			for (int p=0; 4 > p;p++) {
				_piece = _PiecesForPos [i] [p];
				if (!_piece.Alive && !_piece.Active) {
					playerCount++;
				}
			}
			if (playerCount == 4 && !_CompletedPlayers.Contains (i)) {
				_CompletedPlayers.Add (i);

				// ENABLE WIN IMAGE
				obj_PlayerDiceAreaUI.transform.parent.GetChild(0).gameObject.SetActive(true);
				obj_PlayerDiceAreaUI.transform.parent.GetChild(6).gameObject.GetComponent<Image>().sprite = spr_WinImgs[_CompletedPlayers.Count - 1];

				// STORE WINNER DETAILS
				SetDetailsOfWinners(i);
			}
			// The counter is reset for each player so one player's pieces are never added to the
			// next player's count.
			playerCount = 0;
		}
	}

	/// <summary>
	/// Used to set turn to remainig player if all other players are completed
	/// Used to navigate to complete page once only one player is left
	/// </summary>
	private void SetNextPlayerBasedOnCompletedCondition() {
		// Once every active player but one has finished, the remaining unfinished seats are added
		// as the last places and the game ends. A currentPlayer value of -1 then tells
		// CheckForTurns to stop.
		if (_CompletedPlayers.Count >= StaticVariables.i_TotalActivePlayers - 1) {
			for(int i =0;StaticVariables.i_TotalActivePlayers>i;i++) {
				if (!_CompletedPlayers.Contains (i)) {
					// Seat 0 still being unfinished at the end counts as a loss for the local
					// player.
					if (i == 0) {
						StaticVariables.iGameLost ++;
					}
					_CompletedPlayers.Add (i);
					SetDetailsOfWinners(i);
				}
			}
			Debug.Log ("GAME COMPLETED");
			obj_Particle.GetComponent <ParticleSystem>().Stop();
			StartCoroutine(UIHandler.Instance.ShowGameCompletedPage (0.0f));
			currentPlayer = -1;
		} else {
			currentPlayer++;
			if (currentPlayer >= StaticVariables.i_TotalActivePlayers) {				// REPEAT CYCLE IF CURRENT PLAYER EXCEEDS LIST COUNT
				currentPlayer = 0;
			}
			// Skipping a finished seat calls this method again. The count check above ends the
			// game before every seat could be skipped, so the recursion always stops.
			if (_CompletedPlayers.Contains (currentPlayer)) {							// REVAIDATE IF NEW PLAYER HAS ALREADY BEEN COMPLETED
				SetNextPlayerBasedOnCompletedCondition ();
			}
		}
	}

	/// <summary>
	/// Used to store winner details of players
	/// </summary>
	/// <param name="playerNo">Player no.</param>
	private void SetDetailsOfWinners(int playerNo)
	{
		Colors _player = StaticVariables._PlayersColorsList[playerNo];
		string _name = string.Empty;
		if (playerNo == 0) {
			_name = StaticVariables.strPlayer1_Name;
		} else if (playerNo == 1) {
			_name = StaticVariables.strPlayer2_Name;
		} else if (playerNo == 2) {
			_name = StaticVariables.strPlayer3_Name;
		} else if (playerNo == 3) {
			_name = StaticVariables.strPlayer4_Name;
		}
		Debug.Log ("Winner NAme :" + _name);
		WinnerListDetails _winner = new WinnerListDetails ();
		_winner.ColorPicked = _player;
		_winner.Name = _name;
		_winner.PlayerID = playerNo;
		_winnersList.Add (_winner);
	}
	#endregion

	#region CHECK_PLAYER_ROLL & UI_VISIBILITY
	/// <summary>
	/// Used to set UI visibiltiy based on player turn 
	/// if its AI turn dice visibilty is off , progress bar is on
	/// if its player input it is vice-versa 
	/// Used to avoid input for the player and AI
	/// used to active vibration if player input is there
	/// </summary>
	public void CheckForTurns ()
	{
		// Any pending no-move timeout is cancelled so a stale WaitAndChangeTurn cannot pass the
		// turn a second time.
		CancelInvoke ("WaitAndChangeTurn");
		isChangeTurnForPlayer = false;
		CheckForCompletedPlayers ();
		// A player who has just finished loses the right to roll again, even after a six or a
		// capture.
		if (!isChangeTurn && _CompletedPlayers.Contains (currentPlayer)) {
			isChangeTurn = true;
		}
		if (isChangeTurn) {
			if (SoundsHandler.Instance) {
				SoundsHandler.Instance.OnPlayEffect (eEffectSoundSource.ChangeTurn);						// PLAY CHANGE TURN SOUND
			}
			// The six counter belongs to a single turn, so it starts again for every new player.
			iContinuousSixCount = 0;
			if (!StaticVariables.m_bIsTutorialMode) {
				SetNextPlayerBasedOnCompletedCondition ();
			} else {			// FOR TUTORIAL START ALWAYS WITH PLAYER TURN
				currentPlayer = 0;
			}
			if (currentPlayer == -1) {
				return;																			// RETURN IF GAME COMPLETION
			}
			foreach (GameObject obj in obj_PlayerUI_DicePart) {
				obj.SetActive (false);
			}
			obj_PlayerDiceAreaUI = obj_PlayerUI_DicePart [currentPlayer];
			obj_PlayerDiceAreaUI.SetActive (true);
			img_DiceResult = obj_PlayerDiceAreaUI.transform.GetChild (0).GetComponent<Image> ();
			scr_SelectedPlayerDice = obj_PlayerDiceAreaUI.transform.GetComponentInChildren<RollDiceScript> ();
			img_DiceResult.enabled = true;
			scr_SelectedPlayerDice.GetComponent<Image> ().enabled = false;
			if (currentPlayer == 0 && StaticVariables.iVibration == 1) {
				Handheld.Vibrate ();
			}
		}
		isInputEnabled = true;
		_SelectedColor = StaticVariables._PlayersColorsList [currentPlayer];
		switch ((Colors)currentPlayer) {
		case Colors.Blue:
			obj_Playerbuttons = obj_PlayerBlue;
			break;
		case Colors.Green:
			obj_Playerbuttons = obj_PlayerGreen;
			break;
		case Colors.Red:
			obj_Playerbuttons = obj_PlayerRed;
			break;
		case Colors.Yellow:
			obj_Playerbuttons = obj_PlayerYellow;
			break;
		}
		// Seats 1 and above are computer-controlled in CPU and GLOBAL modes. Their piece buttons
		// are switched off so the human cannot move them.
		if (currentPlayer >= 1 && (StaticVariables.mGameMode == e_GAME_MODE.CPU || StaticVariables.mGameMode == e_GAME_MODE.GLOBAL)) {				// CHECK FOR AI TURN
			for (int i = 0; 4 > i; i++) {
				obj_Playerbuttons [i].GetComponent <Button> ().enabled = false;											// REINTIALIZE BUTTON TO DISABLE
				obj_Playerbuttons [i].GetComponent <Button> ().interactable = false;
				obj_Playerbuttons [i].GetComponent <Image> ().raycastTarget = false;
			}
			AIPlayerTurn ();
		} else {
			obj_PlayerDiceAreaUI.transform.GetChild (3).gameObject.SetActive (true);										// MANUAL INPUT TAP SYMBOL VISIBILITY
		}
		if (!StaticVariables.m_bIsTutorialMode) {
			scr_AIObjects [currentPlayer].gameObject.GetComponent<SetUserDataInGame> ().ProgressBarVisibility (true);	// PROGRESS BAR VISIBILITY
		}
	}

	/// <summary>
	/// Used to Invoke the AI Player turn after random time
	/// </summary>
	private void AIPlayerTurn() {
		// In GLOBAL mode a draw of 1 out of 0 to 4 skips the computer's roll, so about one turn in
		// five is not started here. Other modes always roll.
		int rndm = Random.Range (0, 5);
		if (StaticVariables.mGameMode != e_GAME_MODE.GLOBAL) {
			rndm = 0;
		}
		if (rndm != 1) {
			StartCoroutine (scr_AIObjects [currentPlayer].StartRollingDice (Random.Range (0.5f, 3.0f)));
		}
	}

	/// <summary>
	/// Check for player pieces visibility based on pieces position and state
	/// Used to show AI symbol for AI player which can't make any move based on dice roll
	/// Also used to return call to AI for further iteration if AI player cant make decision based on pervious result
	/// such as : AI arrived piece reached the tile where close piece is present
	/// </summary>
	private void CheckForPlayerPiecesVisibility() {
		ActivatePieceButtons ();
		Piece _piece = null;
		int count = 0;
		isChangeTurn = false;
		// On a six every piece that is still Alive can move, including pieces in the base, unless
		// the move would take it past 56 steps. Every other roll needs a piece already on the
		// board.
		if (diceRolled == 6) {															// IF DICE IS 6 THEN ALL PIECES MUST ENABLE UNLESS NOT ALIVE OR EXCEEDING 56 STEPS
			count = 4;
			ActivatePieceButtons (true);
			for (int i = 0; 4 > i; i++) {
				_piece = _PiecesForPos [currentPlayer] [i];
				// For example, a piece on step 52 cannot use a six, because 58 is more than 56.
				if (!_piece.Alive || (_piece.Steps + diceRolled > 56)) {
					count--;
					GameObject _obj = obj_Playerbuttons [i];
					_obj.GetComponent <Button> ().enabled = false;
					_obj.GetComponent <Button> ().interactable = false;						// INVALID PIECE MUST HAVE INTERACABILITY OFF,
					_obj.GetComponent <Image> ().raycastTarget = false;
					iTween [] _tweenObj = _obj.GetComponents<iTween> ();
					foreach (iTween obj in _tweenObj) {										// REMOVING ITWEEN THAT ARE PRESENT IN PIECES
						Destroy (obj);
					}
					_obj.transform.localScale = Vector3.one;
					_obj.transform.GetChild (1).gameObject.SetActive (false);				// DEACTIVATE PIECE
				}
			}
		} else {
			// A roll other than a six passes the turn after the move unless a capture or a piece
			// reaching home sets isChangeTurn back to false.
			isChangeTurn = true;
			for (int i = 0; 4 > i; i++) {
				_piece = _PiecesForPos [currentPlayer] [i];
				if (((_piece.Active == true) && (_piece.Alive)) && (_piece.Steps + diceRolled <= 56)) {		// CHECK FOR ACTIVE AND ALIVE PIECE
					count++;
					GameObject _obj = obj_Playerbuttons [i];
					if (currentPlayer == 0 || StaticVariables.mGameMode == e_GAME_MODE.LOCAL) {
						_obj.GetComponent <Button> ().enabled = true;
						_obj.GetComponent <Button> ().interactable = true;						// HUMAN PLAYER INTERACTABILITY ON,
						_obj.GetComponent <Image> ().raycastTarget = true;
					}
					iTween [] _tweenObj = _obj.GetComponents<iTween> ();
					foreach (iTween obj in _tweenObj) {										// REMOVING ITWEEN THAT ARE PRESENT IN PIECES
						Destroy (obj);
					}
					_obj.transform.localScale = Vector3.one;		
					_obj.transform.GetChild (1).gameObject.SetActive (true);				// ACTIVATE PIECE
					iTween.ShakePosition(_obj, iTween.Hash("amount",Vector3.one *1f,"time",0.25f,"easetype",iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
				} 
			}
		}
		if (currentPlayer == 0 && StaticVariables.mGameMode == e_GAME_MODE.CPU && !StaticVariables.m_bIsTutorialMode) {
			obj_VideoButton.GetComponent <VideoButtonHandler> ().SetButtonVisibility (true);//player 1 dice roll
		}
		// When no piece can move, the human in CPU mode waits 2.65 seconds so the rolled value can
		// be seen. Other seats pass the turn straight away.
		if (count <= 0) {
			if (currentPlayer == 0 && StaticVariables.mGameMode == e_GAME_MODE.CPU) {		// WAIT BEFORE CHANGING TURN FOR PLAYER UNABLE TO MOVE
				isChangeTurnForPlayer = true;
				Invoke ("WaitAndChangeTurn", 2.65f);
			} else {																		// INSTANT CHANGE TURN FOR AI PLAYERS WHEN NO ACTIVE PIECES ARE PRESENT
				isChangeTurn = true;
				CheckForTurns ();
			}
		} else {
			if (currentPlayer >= 1 && (StaticVariables.mGameMode == e_GAME_MODE.CPU || StaticVariables.mGameMode == e_GAME_MODE.GLOBAL)) {
				scr_AIObjects [currentPlayer].CalculateAIPiecesAfterDiceRoll (_PiecesForPos, (Colors)currentPlayer, diceRolled);	// INVOKE AI TURN TO CALCULATE THE MOVING HIS PIECES
			} else if (count == 1) {
				if (currentPlayer == 0 || StaticVariables.mGameMode == e_GAME_MODE.LOCAL) {
					scr_AIObjects [currentPlayer].CalculateAIPiecesAfterDiceRoll (_PiecesForPos, (Colors)currentPlayer, diceRolled);	// HELPS TO MOVE SINGLE PLAYER PIECE	MANUAL OR AI PLAYER
				}
			}
		}

		if (StaticVariables.m_bIsTutorialMode) {
			GetComponent <InstructionHandler> ().OnChangeInstruction ();
		}
	}

	/// <summary>
	/// used to invoke call back delay for changing player once all the pieces are inactive after the dice roll
	/// </summary>
	private void WaitAndChangeTurn() {
		if (isChangeTurnForPlayer) {
			isChangeTurn = true;
			CheckForTurns ();
		}
	}
	#endregion

	#region PIECE_MOVE_ANIMATION
	/// <summary>
	/// Activates the piece buttons.
	/// to activate and deactivate droptarget on each pieces accordingly
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	public void ActivatePieceButtons(bool isActive = false) {
		// Every piece first loses its shake tween and is reset to normal scale, so tweens from an
		// earlier turn do not pile up.
		foreach (GameObject _obj in obj_Playerbuttons) {
			_obj.GetComponent <Button> ().enabled = isActive;
			_obj.GetComponent <Button> ().interactable = isActive;
			_obj.GetComponent <Image> ().raycastTarget = isActive;
			if (isActive) {
				iTween[] _tweenObj = _obj.GetComponents<iTween> ();
				foreach (iTween obj in _tweenObj) {
					Destroy (obj);
				}
				_obj.transform.localScale = Vector3.one;
				_obj.transform.GetChild (1).gameObject.SetActive (true);
				iTween.ShakePosition(_obj, iTween.Hash("amount",Vector3.one *1f,"time",0.25f,"easetype",iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
			} else {
				iTween[] _tweenObj = _obj.GetComponents<iTween> ();
				foreach (iTween obj in _tweenObj) {
					Destroy (obj);
				}
				_obj.transform.localScale = Vector3.one;
				_obj.transform.GetChild (1).gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Changes the ins.
	/// </summary>
	void ChangeIns() {
		if (StaticVariables.m_bIsTutorialMode) {
			GetComponent <InstructionHandler> ().OnChangeInstruction ();
		}
	}

	/// <summary>
	/// Checks the state.
	/// used to update the state of pieces based on user input and dice roll value
	/// </summary>
	private void CheckState() {
		Colors _key = (Colors)currentPlayer;
		Dictionary<Colors, int> _value = new Dictionary<Colors, int> ();												// TO BE PASSED IN GAME EVENT
		_value.Add (_key, 1);
		GameEvent _event;
		_event = new GameEvent ();
		_event.Player = (Colors)currentPlayer;
		_event.Piece = playerPieceSelected;
		_event.Dice = diceRolled;
		_event.Dices = _value;

		// The rules object changes the shared piece and square arrays in place. The animations
		// below read the new positions from those arrays.
		_Rules.parseEvent (_event);																						// PARSE THE GAME EVENT TO UPDATE THE STATE

		SetPositionBasedOnSquareValues ();

		Invoke ("ChangeIns", 1.0f);
	}

	/// <summary>
	/// Sets the position based on square values.
	/// to calculate the position of the piece to be moved for animation to get triggered
	/// based on old position , new position calculation like straigth cut or via exit squares
	/// </summary>
	private void SetPositionBasedOnSquareValues()
	{
		oldPlace = -1;
		newPlace = -1;
		Piece _currentPlayerPiece = _PiecesForPos[currentPlayer][playerPieceSelected];

		// Reference cell 0 is the parent transform that GetComponentsInChildren returns first, so
		// board position p sits at cell p + 1.
		newPlace = _currentPlayerPiece.Position + 1;
		oldPlace = returnOldPiecePosBasedOnPosition ();																	// CALCULATE THE OLD POSITION
		// StepsCount is the step value before this move plus one. Example: Steps 10 after a roll
		// of 4 gives 7. A result of -1 or less means the piece came out of its base on this move
		// and has no earlier track cell.
		StepsCount = _currentPlayerPiece.Steps - diceRolled + 1;
		// A piece leaving its base jumps straight to its entry cell instead of walking cell by
		// cell, and the turn is checked again after the tween plus a short margin.
		if (StepsCount <= -1) {																							// FOR CONDITION WHEN STARTING NEW PLAYER FIRST POSITION IS CALCULATED
			PlayMovecoinSound ();
			iTween.MoveTo (obj_Playerbuttons [playerPieceSelected], iTween.Hash ("position", obj_PositionsRef [newPlace].position, "time", _fPlayerMoveTime, "easetype", iTween.EaseType.linear));
			// These two Invokes are queued 0.05 apart so the position and scale clean-up runs
			// before CheckForTurns picks the next player.
			Invoke ("CheckForTurns", _fPlayerMoveTime + 0.1f);
			Invoke ("SetPositionAndScaleBasedOnOccupant", _fPlayerMoveTime + 0.05f);
			if(currentPlayer == 0 && !StaticVariables.m_bIsTutorialMode && StaticVariables.mGameMode == e_GAME_MODE.CPU)
				UIHandler.Instance.ShowSpecialRewardButton ();
		} else {
			// This path is taken only while both the old and the new step count stay within the
			// shared 51-step track. Any move that touches the exit lane goes through
			// ChangePosToExit.
			if (_currentPlayerPiece.Alive && StepsCount <= 51 && _currentPlayerPiece.Steps < 51) {						// FOR CONDITION WHEN OTHER PLAYER PIECES ALIVE AND STANDARD CUT METHOD OF 1 TO 51
				StartCoroutine (ChangePos ());
			}else{																											// FOR CONDITION WHEN CURRENT PLAYER PIECE MIGHT CUT ITS PATH FOR REACHING EXIT PATH
				StartCoroutine (ChangePosToExit (_currentPlayerPiece));
			}
		}
	}

	/// <summary>
	/// Plaies the movecoin sound.
	/// used to enable sound effect while token move
	/// </summary>
	void PlayMovecoinSound() {
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnPlayEffect (eEffectSoundSource.MoveCoin);
		}
	}

	/// <summary>
	/// Changes the position.
	/// To enable token animation from one position to another
	/// in case if current position is equal to new position or if iterator count is greater than new position(for player 3 token which needs to roll over to new value)
	/// </summary>
	/// <returns>The position.</returns>
	IEnumerator ChangePos()
	{
		if (oldPlace != newPlace) {
			if (oldPlace > -1) {
				for (int i=oldPlace+1; i<=newPlace; i++) {
					Transform _refObj = obj_PositionsRef [i];
					obj_Playerbuttons[playerPieceSelected].transform.localScale=Vector3.one*ScaleVal;
					iTween.MoveTo(obj_Playerbuttons[playerPieceSelected], iTween.Hash("position",_refObj.position,"time",_fPlayerMoveTime- DiffIntime,"easetype",iTween.EaseType.linear));
					PlayMovecoinSound ();
					yield return new WaitForSeconds(_fPlayerMoveTime- DiffIntime);		// DIFF FOR RESETTING SCALE VALUE ONCE ANIMATION GET COMPLETED
					obj_Playerbuttons[playerPieceSelected].transform.localScale=Vector3.one;
					yield return new WaitForSeconds(LoopTime);
				}
			} else {
				int refPoint = 0;
				// When the old index went negative the move wrapped past the start of the track;
				// this rebuilds the first cell as newPlace - diceRolled + 53. Example: newPlace 3,
				// dice 5 gives 51, then 52, then resets to 1, 2, 3, so five cells end on the new
				// place.
				refPoint = newPlace - diceRolled + 53;							// 53 OFFSET DUE TO ADDITION OF 1 , WHILE PRIUNTING LOG INDEX COUNT OF RECENT 4 PIECES
				for (int i = 0; i < diceRolled; i++) {
					// Reference cells 1 to 52 hold the track squares, so any index above 52 goes
					// back to cell 1 to continue the lap.
					if (refPoint > 52) {											// INVALIDATE THE ANIMATION AFTER END POINT
						refPoint = 1;
					}
					Transform _refObj = obj_PositionsRef [refPoint];
					obj_Playerbuttons [playerPieceSelected].transform.localScale = Vector3.one * ScaleVal;
					iTween.MoveTo (obj_Playerbuttons [playerPieceSelected], iTween.Hash ("position", _refObj.position, "time", _fPlayerMoveTime-DiffIntime, "easetype", iTween.EaseType.linear));
					PlayMovecoinSound ();
					yield return new WaitForSeconds(_fPlayerMoveTime- DiffIntime);	// DIFF FOR RESETTING SCALE VALUE ONCE ANIMATION GET COMPLETED
					obj_Playerbuttons [playerPieceSelected].transform.localScale = Vector3.one;
					refPoint++;
					yield return new WaitForSeconds(LoopTime);
				}
			}
		}
		StartCoroutine (CheckForKnock ());
	}

	/// <summary>
	/// Changes the position to exit.
	/// To enable animation for pieces from last square to exit square
	/// for the position where the piece lies in last few squares 
	/// then the position might be cut short when pieces start animating towards exit
	/// calculation for this manner is handled separately
	/// 
	/// handling here is done in multiple conditions
	/// such as if the piece is alive and step count is less than 51 then calculating position
	/// from step to exit then it starts animating from last square to last square - 51 value
	/// if the piece is alive and step count is not less than 51 then animating
	/// along the exit squares from the step count
	/// or if the piece is not alive just business as usual animating from step until the last exit square value
	/// </summary>
	/// <returns>The position to exit.</returns>
	/// <param name="_piece">Piece.</param>
	IEnumerator ChangePosToExit(Piece _piece)
	{
		// The move starts on the shared track and ends in the exit lane. The first loop walks
		// until the step count reaches 51, and the second loop covers the rest inside the exit
		// lane.
		if (StepsCount < 51 && _piece.Alive) {
			int newStepVal = StepsCount;
			for (int i=oldPlace+1; newStepVal <51; i++) {
				newStepVal ++;
				Transform _refObj = obj_PositionsRef [i];
				obj_Playerbuttons [playerPieceSelected].transform.localScale = Vector3.one * ScaleVal;
				iTween.MoveTo (obj_Playerbuttons [playerPieceSelected], iTween.Hash ("position", _refObj.position, "time", _fPlayerMoveTime - DiffIntime, "easetype", iTween.EaseType.linear));
				PlayMovecoinSound ();
				yield return new WaitForSeconds (_fPlayerMoveTime - DiffIntime);
				obj_Playerbuttons [playerPieceSelected].transform.localScale = Vector3.one;
				yield return new WaitForSeconds (LoopTime);
			}
			// The number of exit cells entered is StepsCount + diceRolled - 51, with the loop
			// index running from 0. Example: StepsCount 49 with a roll of 5 walks two track cells
			// and then exit cells 0 to 2.
			for (int i = 0; i <= StepsCount + diceRolled - 52 ; i++) {
				Transform _refObj = obj_ExitPositionsRef [currentPlayer]._ExitImgPos [i];
				// The exit-lane reference array is ordered differently from the player index:
				// player 1 uses entry 2, player 2 uses entry 3, player 3 uses entry 1, and player
				// 0 keeps entry 0. The same mapping appears below and in
				// SetPositionAndScaleBasedOnOccupant.
				if (currentPlayer == 1) {
					_refObj = obj_ExitPositionsRef [2]._ExitImgPos [i];
				} else if (currentPlayer == 2) {
					_refObj = obj_ExitPositionsRef [3]._ExitImgPos [i];
				} else if (currentPlayer == 3) {
					_refObj = obj_ExitPositionsRef [1]._ExitImgPos [i];
				}
				obj_Playerbuttons [playerPieceSelected].transform.localScale = Vector3.one * ScaleVal;
				iTween.MoveTo (obj_Playerbuttons [playerPieceSelected], iTween.Hash ("position", _refObj.position, "time", _fPlayerMoveTime - DiffIntime, "easetype", iTween.EaseType.linear));
				PlayMovecoinSound ();
				yield return new WaitForSeconds (_fPlayerMoveTime - DiffIntime);
				obj_Playerbuttons [playerPieceSelected].transform.localScale = Vector3.one;
				yield return new WaitForSeconds (LoopTime);
			}
		} else if (_piece.Alive) {
			// The piece is already inside the exit lane, so step i maps to exit cell i - 51.
			for (int i = StepsCount; i < StepsCount + diceRolled ; i++) {
				Transform _refObj = obj_ExitPositionsRef [currentPlayer]._ExitImgPos [i - 51];
				if (currentPlayer == 1) {
					_refObj = obj_ExitPositionsRef [2]._ExitImgPos [i - 51];
				} else if (currentPlayer == 2) {
					_refObj = obj_ExitPositionsRef [3]._ExitImgPos [i - 51];
				} else if (currentPlayer == 3) {
					_refObj = obj_ExitPositionsRef [1]._ExitImgPos [i - 51];
				}
				obj_Playerbuttons [playerPieceSelected].transform.localScale = Vector3.one * ScaleVal;
				iTween.MoveTo (obj_Playerbuttons [playerPieceSelected], iTween.Hash ("position", _refObj.position, "time", _fPlayerMoveTime - DiffIntime, "easetype", iTween.EaseType.linear));
				PlayMovecoinSound ();
				yield return new WaitForSeconds (_fPlayerMoveTime - DiffIntime);
				obj_Playerbuttons [playerPieceSelected].transform.localScale = Vector3.one;
				yield return new WaitForSeconds (LoopTime);
			}
		} else {
			StepsCount = _piece.Steps;
			for (int i = StepsCount+1; i<StepsCount + diceRolled; i++) {
				Transform _refObj = obj_ExitPositionsRef [currentPlayer]._ExitImgPos [i- 51];
				if (currentPlayer == 1) {
					_refObj = obj_ExitPositionsRef [2]._ExitImgPos [i- 51];
				} else if (currentPlayer == 2) {
					_refObj = obj_ExitPositionsRef [3]._ExitImgPos [i- 51];
				} else if (currentPlayer == 3) {
					_refObj = obj_ExitPositionsRef [1]._ExitImgPos [i- 51];
				}
				obj_Playerbuttons [playerPieceSelected].transform.localScale = Vector3.one * ScaleVal;
				iTween.MoveTo (obj_Playerbuttons [playerPieceSelected], iTween.Hash ("position", _refObj.position, "time", _fPlayerMoveTime - DiffIntime, "easetype", iTween.EaseType.linear));
				PlayMovecoinSound ();
				yield return new WaitForSeconds (_fPlayerMoveTime - DiffIntime);
				obj_Playerbuttons [playerPieceSelected].transform.localScale = Vector3.one;
				yield return new WaitForSeconds (LoopTime);
			}
			Transform _lastRefObj = obj_ExitPositionsRef [currentPlayer]._ExitImgPos [StepsCount + diceRolled - 51];
			if (currentPlayer == 1) {
				_lastRefObj = obj_ExitPositionsRef [2]._ExitImgPos [StepsCount + diceRolled - 51];
			} else if (currentPlayer == 2) {
				_lastRefObj = obj_ExitPositionsRef [3]._ExitImgPos [StepsCount + diceRolled - 51];
			} else if (currentPlayer == 3) {
				_lastRefObj = obj_ExitPositionsRef [1]._ExitImgPos [StepsCount + diceRolled - 51];
			}
			obj_Playerbuttons [playerPieceSelected].transform.localScale = Vector3.one * ScaleVal;
			Vector3 pos = _lastRefObj.position;
			// Each PieceId gets its own 5-unit offset on the home cell, which keeps the four
			// pieces that reached home visible side by side.
			if (_piece.PieceId == 0) {
				pos += new Vector3 (0, 5, 0);
			}
			if (_piece.PieceId == 1) {
				pos += new Vector3 (0, -5, 0);
			}
			if (_piece.PieceId == 2) {
				pos += new Vector3 (5, 0, 0);
			}
			if (_piece.PieceId == 3) {
				pos += new Vector3 (-5, 0, 0);
			}
			iTween.MoveTo (obj_Playerbuttons [playerPieceSelected], iTween.Hash ("position", pos, "time", _fPlayerMoveTime - DiffIntime, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(_fPlayerMoveTime - DiffIntime);
			obj_Playerbuttons [playerPieceSelected].transform.localScale = Vector3.one;
			yield return new WaitForSeconds(LoopTime);

			yield return new WaitForSeconds (0.35f);
			if (AchievementsHandler.Instance && currentPlayer == 0) {
				AchievementsHandler.Instance.OnTokenHome ();
			}
			obj_Particle.GetComponent <ParticleSystem> ().Play ();
			if (SoundsHandler.Instance) {
				SoundsHandler.Instance.OnPlayEffect (eEffectSoundSource.TokenHome);						// PLAY TOKEN HOME SOUND
			}
			Debug.Log ("SHOW ADS");
			ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelComplete);
			isAdsShown = true;
			// Reaching home keeps the turn with the same player.
			isChangeTurn = false;
		}
		// isAdsShown is set only on the home path, so the follow-up external call runs once per
		// piece that reaches home.
		yield return new WaitForSeconds(_fPlayerMoveTime + 0.1f);
		if (isAdsShown) {
			isAdsShown = false;
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.HideGPlus);
		}
		SetPositionAndScaleBasedOnOccupant ();
		CheckForTurns ();
	}

	/// <summary>
	/// Checks for the knock condition if token gets close by any opponent tokens.
	/// </summary>
	/// <returns>The for knock.</returns>
	IEnumerator CheckForKnock()
	{
		Piece _occPiece;
		GameObject _obj = null;
		for (int j=0; j<4; j++) {
			GameObject[] _knockObj = null;
			switch (j)
			{
			case 0:
				_knockObj = obj_PlayerBlue;
				break;
			case 1:
				_knockObj = obj_PlayerYellow;
				break;
			case 2:
				_knockObj = obj_PlayerRed;
				break;
			case 3:
				_knockObj = obj_PlayerGreen;
				break;
			}
			for (int i=0; i<4; i++) {
				_occPiece = _PiecesForPos[j][i];
				if (_occPiece.Knock) {
					if(AchievementsHandler.Instance)
					{
						AchievementsHandler.Instance.OnTakDown();
					}
					_obj = _knockObj[i];
					if (SoundsHandler.Instance) {
						SoundsHandler.Instance.OnPlayEffect (eEffectSoundSource.Knock);						// PLAY KNOCK SOUND
					}
					int stepsCount = _occPiece.Steps;
					// A captured piece walks back cell by cell, wrapping from 0 to 51, before it
					// is reset to step 0. The capture also gives the capturing player another
					// turn.
					for (int _step = stepsCount; _step >= 0; _step--) {
						_occPiece.Position--;
						// Positions run from 0 to 51, so stepping back from 0 wraps to 51.
						if (_occPiece.Position < 0) {
							_occPiece.Position = 51;
						}
						Transform _refObj = obj_PositionsRef [_occPiece.Position + 1];
						iTween.MoveTo (_obj, iTween.Hash ("position", _refObj.position, "time",_fPlayerMoveTime * 0.25f, "easetype", iTween.EaseType.linear));
						yield return new WaitForSeconds (_fPlayerMoveTime * 0.25f);
					}
					_occPiece.Position = 0;
					_occPiece.Steps = 0;
					_occPiece.Knock = false;
					isChangeTurn = false;
					if (_obj) {
						_obj.GetComponent<PlayerDiceScript> ().OnUpdateKnockPos ();
					}
				}
			}
		}
		yield return new WaitForSeconds (_fPlayerMoveTime);
		SetPositionAndScaleBasedOnOccupant ();
		CheckForTurns ();
	}

	/// <summary>
	/// Sets the position and scale based on occupant.
	/// used to minimize the scale of the piece if all the pieces are occupied in a single square for basic view
	/// also provide consistency in pieces position , used to check number of pieces in the single square 
	/// also to decide which piece needs to be place up front with value 0 index
	/// </summary>
	void SetPositionAndScaleBasedOnOccupant()
	{
		foreach (Square[] subSquare in normalSquares) {
			foreach (Square square in subSquare) {
				if(square.Occupant != null)
				{
					// A single occupant sits centred at full scale. Shared squares shrink their
					// pieces to 0.8 and spread them along the square's axis.
					if(square.Occupant.Count == 1)
					{
						Piece tempPiece = square.Occupant[0];
						int key = (int)tempPiece.Color;
						int id = tempPiece.PieceId;

						GameObject[] _obj = null;
						switch (key)
						{
						case 0:
							_obj = obj_PlayerBlue;
							break;
						case 1:
							_obj = obj_PlayerYellow;
							break;
						case 2:
							_obj = obj_PlayerRed;
							break;
						case 3:
							_obj = obj_PlayerGreen;
							break;
						}

						GameObject refObj = _obj [id];
						refObj.transform.localScale = Vector3.one;
						refObj.transform.SetSiblingIndex (0);
						Transform refPositionObj = null;
						if(square.Occupant != null && square.Occupant.Count>0)
						{
							refPositionObj = obj_PositionsRef[square.Occupant[0].Position + 1];
						}
						refObj.transform.localPosition = refPositionObj.transform.localPosition;
					}else
					{
						int _index = 0;
						Transform refPositionObj = null;
						if(square.Occupant != null && square.Occupant.Count>0)
						{
							refPositionObj = obj_PositionsRef[square.Occupant[0].Position + 1];
						}
						for (int i =0;i < square.Occupant.Count; i++) {
							Piece tempPiece = square.Occupant [i];
							int key = (int)tempPiece.Color;
							int id = tempPiece.PieceId;

							GameObject[] _obj = null;
							switch (key)
							{
							case 0:
								_obj = obj_PlayerBlue;
								break;
							case 1:
								_obj = obj_PlayerYellow;
								break;
							case 2:
								_obj = obj_PlayerRed;
								break;
							case 3:
								_obj = obj_PlayerGreen;
								break;
							}

							GameObject refObj = _obj [id];
							refObj.transform.localScale = Vector3.one * 0.8f;
							refObj.transform.SetSiblingIndex (_index);

							// The offset is (count + i) * 5, measured from a base moved back by
							// count * 7. Example: two pieces land at -4 and +1 along that axis.
							float _offset = (square.Occupant.Count + i) * 5;
							// A reference cell rotated 90 degrees lies along a vertical lane, so
							// the pieces are spread on y there instead of on x.
							if((refPositionObj.GetComponent<RectTransform>()).localEulerAngles.z != 90)
							{
								Vector3 pos = refPositionObj.transform.localPosition;
								pos.x -= (square.Occupant.Count * 7);
								refObj.transform.localPosition = pos + new Vector3 (_offset, 0, 0);
							}else
							{
								Vector3 pos = refPositionObj.transform.localPosition;
								pos.y -= (square.Occupant.Count * 7);
								refObj.transform.localPosition = pos + new Vector3 (0, _offset, 0);
							}
						}
					}
				}
			}
		}

		int _arrIndex = 0;
		foreach (ExitSquare[] subSquare in exitSquares) {
			foreach (ExitSquare square in subSquare) {
				if(square.Occupant != null)
				{
					if(square.Occupant.Count == 1)
					{
						Piece tempPiece = square.Occupant[0];
						int key = (int)tempPiece.Color;
						int id = tempPiece.PieceId;

						GameObject[] _obj = null;
						switch (key)
						{
						case 0:
							_arrIndex = 0;
							_obj = obj_PlayerBlue;
							break;
						case 1:
							_arrIndex = 2;
							_obj = obj_PlayerYellow;
							break;
						case 2:
							_arrIndex = 3;
							_obj = obj_PlayerRed;
							break;
						case 3:
							_arrIndex = 1;
							_obj = obj_PlayerGreen;
							break;
						}

						GameObject refObj = _obj [id];
						refObj.transform.localScale = Vector3.one;
						refObj.transform.SetSiblingIndex (0);
						Transform refPositionObj = null;
						if(square.Occupant != null && square.Occupant.Count>0)
						{
							// Exit-lane cells are indexed by Steps - 51, with the same
							// colour-to-array mapping used while moving into the lane.
							refPositionObj = obj_ExitPositionsRef[_arrIndex]._ExitImgPos[tempPiece.Steps - 51];
						}
						refObj.transform.localPosition = refPositionObj.transform.localPosition;
					}else
					{
						int _index = 0;
						Transform refPositionObj = null;
						for (int i =0;i < square.Occupant.Count; i++) {
							Piece tempPiece = square.Occupant [i];
							int key = (int)tempPiece.Color;
							int id = tempPiece.PieceId;

							GameObject[] _obj = null;
							switch (key)
							{
							case 0:
								_arrIndex = 0;
								_obj = obj_PlayerBlue;
								break;
							case 1:
								_arrIndex = 2;
								_obj = obj_PlayerYellow;
								break;
							case 2:
								_arrIndex = 3;
								_obj = obj_PlayerRed;
								break;
							case 3:
								_arrIndex = 1;
								_obj = obj_PlayerGreen;
								break;
							}

							GameObject refObj = _obj [id];
							refPositionObj = obj_ExitPositionsRef[_arrIndex]._ExitImgPos[tempPiece.Steps - 51];

							refObj.transform.localScale = Vector3.one * 0.8f;
							refObj.transform.SetSiblingIndex (_index);

							float _offset = (square.Occupant.Count + i) * 5;
							if((refPositionObj.GetComponent<RectTransform>()).localEulerAngles.z != 90)
							{
								Vector3 pos = refPositionObj.transform.localPosition;
								pos.x -= (square.Occupant.Count * 7);
								refObj.transform.localPosition = pos + new Vector3 (_offset, 0, 0);
							}else
							{
								Vector3 pos = refPositionObj.transform.localPosition;
								pos.y -= (square.Occupant.Count * 7);
								refObj.transform.localPosition = pos + new Vector3 (0, _offset, 0);
							}
						}
					}
				}
			}
		} 
	}

	/// <summary>
	/// Returns the index of the old piece position based on its steps
	/// used to calculate the old position by subtracting steps value from new position value
	/// </summary>
	/// <returns>The old position of the token.</returns>
	private int returnOldPiecePosBasedOnPosition()
	{
		int indexVal = -1;
		indexVal = newPlace - diceRolled;
		// Any negative result is clamped to -1, which tells ChangePos to use the wrap-around path.
		if (indexVal <= -1) {										// REINTIALIZE VALUE FOR FURTHER CALCULATION
			indexVal = -1;
		}
		return indexVal;
	}
	#endregion //PIECE_MOVE_ANIMATION
}
