/*
 * Checks the Ludo rules engine directly and the running game through the test host. OnTrack and
 * Move set up pieces on a fresh GameRules board and feed it one GameEvent at a time. The other
 * tests drive the live scene with scripted taps and waits through Run, and read the text that the
 * board command prints. Two tests seed Random so the rolls are known, and each scene test ends by
 * checking that no engine exception was logged.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class RulesAndGameTests : GameTest
{
	/// <summary>Puts a piece of a fresh rules board on the track, Steps squares from its start square.</summary>
	static Piece OnTrack (GameRules rules, Colors col, int id, int steps)
	{
		Piece piece = ((Piece[][])rules.ludoBoard.State ["pieces"]) [(int)col] [id];
		piece.Active = true;
		piece.Steps = steps;
		// Track squares wrap at 52: Red starts on 39, so 15 steps lands on (39 + 15) % 52 = 2.
		piece.Position = (Board.StartSquare (col) + steps) % 52;
		rules.ludoBoard.TrackSquare (piece.Position).Occupant.Add (piece);
		return piece;
	}

	static GameState Move (GameRules rules, Colors col, int id, int dice)
	{
		return rules.parseEvent (new GameEvent { Player = col, Piece = id, Dice = dice });
	}

	[Fact]
	public void AComputerGameRunsToTheGameCompletePage ()
	{
		StartCpuGame ();
		PlayToGameComplete ();
		// The computer seat (player 1, Yellow) finishes first and seat 0 (Blue) second.
		Assert.Equal (new[] { 1, 0 }, GamePlayHandler.Instance._winnersList.Select (w => w.PlayerID));
		Assert.Equal (new[] { Colors.Yellow, Colors.Blue }, GamePlayHandler.Instance._winnersList.Select (w => w.ColorPicked));
		Assert.Equal ("Win0", GamePlayHandler.Instance.obj_PlayerUI_HUD [1].transform.GetChild (6).GetComponent<Image> ().sprite.name);	// FIRST PLACE
		Assert.True (Scenes.pages ["GameComplete"].activeSelf);
		Assert.Equal (1, StaticVariables.iGamePlayed);
		Assert.Equal (1, StaticVariables.iGameLost);
		Assert.Equal (0, StaticVariables.iGameWin);								// A LOST GAME IS NO WIN
		// A lost game pays nothing, so the total stays at the starting 1000.
		Assert.Equal (1000, StaticVariables.iTotalCoins);
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void InALocalGameTheSecondSeatRollsAndMovesByTaps ()
	{
		AtMenu ();
		// Seat 0 rolls first and its turn passes to the second seat, which a person plays in local
		// mode.
		Run ("Local", "Play", "wait 2", "Dice");
		Assert.Equal (e_GAME_MODE.LOCAL, StaticVariables.mGameMode);
		Assert.Contains ("turn: Seat1", Run ("board"));
		string taps = Run ("Dice", "Yellow0");
		Assert.DoesNotContain ("does not take taps", taps);
		// Yellow starts on square 26, so the tapped piece has left the nest onto its start square.
		Assert.Contains ("Yellow0 track 26", Run ("board"));
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void ParseEventAppliesTheRules ()
	{
		// Start squares indexed by (int)color: 0, 26, 39 and 13, spaced 13 apart on the 52-square
		// track.
		int[] starts = { 0, 26, 39, 13 };
		foreach (Colors col in new[] { Colors.Blue, Colors.Yellow, Colors.Red, Colors.Green }) {
			GameRules fresh = new GameRules ();
			Piece nested = ((Piece[][])fresh.ludoBoard.State ["pieces"]) [(int)col] [1];
			// A nested piece needs a six; a 5 is Invalid and leaves the piece inactive.
			Assert.Equal (GameState.Invalid, Move (fresh, col, 1, 5));
			Assert.False (nested.Active);
			Assert.Equal (GameState.Moved, Move (fresh, col, 1, 6));
			Assert.True (nested.Active);
			Assert.Equal (0, nested.Steps);
			Assert.Equal (starts [(int)col], nested.Position);
			Assert.Contains (nested, fresh.ludoBoard.TrackSquare (starts [(int)col]).Occupant);
		}

		GameRules rules = new GameRules ();
		Piece red = OnTrack (rules, Colors.Red, 0, 10);
		Assert.Equal (GameState.Moved, Move (rules, Colors.Red, 0, 5));
		Assert.Equal (15, red.Steps);
		Assert.Equal (2, red.Position);
		Assert.Contains (red, rules.ludoBoard.TrackSquare (2).Occupant);
		Assert.DoesNotContain (red, rules.ludoBoard.TrackSquare (49).Occupant);

		// Yellow at 31 steps sits on (26 + 31) % 52 = 5, and Blue at 3 steps moving 2 lands there
		// too.
		Piece yellow = OnTrack (rules, Colors.Yellow, 0, 31);
		Piece blue = OnTrack (rules, Colors.Blue, 0, 3);
		Assert.Equal (GameState.Knocked, Move (rules, Colors.Blue, 0, 2));
		Assert.True (yellow.Knock);
		Assert.False (yellow.Active);
		// A knocked piece keeps its Steps and Position; only Knock and Active change.
		Assert.Equal (31, yellow.Steps);
		Assert.Equal (5, yellow.Position);
		Assert.Equal (new[] { blue }, rules.ludoBoard.TrackSquare (5).Occupant);
		// Green at 0 steps sits on its start square 13, and Blue1 moving from 10 by 3 reaches it
		// without knocking, so the square holds both.
		Piece green = OnTrack (rules, Colors.Green, 0, 0);
		OnTrack (rules, Colors.Blue, 1, 10);
		Assert.Equal (GameState.Moved, Move (rules, Colors.Blue, 1, 3));
		Assert.True (green.Active);
		Assert.False (green.Knock);
		Assert.Equal (2, rules.ludoBoard.TrackSquare (13).Occupant.Count);

		ExitSquare[] lane = ((ExitSquare[][])rules.ludoBoard.State ["exitsquares"]) [(int)Colors.Green];
		// Green1 at 49 steps is on (13 + 49) % 52 = 10; moving 4 makes 53 steps, which is lane
		// index 2.
		Piece runner = OnTrack (rules, Colors.Green, 1, 49);
		Assert.Equal (GameState.Moved, Move (rules, Colors.Green, 1, 4));
		Assert.Equal (53, runner.Steps);
		Assert.Contains (runner, lane [2].Occupant);
		Assert.Empty (rules.ludoBoard.TrackSquare (10).Occupant);
		// 53 + 4 = 57 overshoots, so the move is Invalid and nothing changes; an exact 3 (53 + 3 =
		// 56) reaches Home.
		Assert.Equal (GameState.Invalid, Move (rules, Colors.Green, 1, 4));
		Assert.Equal (53, runner.Steps);
		Assert.Contains (runner, lane [2].Occupant);
		Assert.Equal (GameState.Home, Move (rules, Colors.Green, 1, 3));
		Assert.False (runner.Alive);
		Assert.False (runner.Active);
		Assert.Equal (53, runner.Steps);
		Assert.Empty (lane.SelectMany (s => s.Occupant));
		Assert.Equal (GameState.Invalid, Move (rules, Colors.Green, 1, 6));
	}

	[Fact]
	public void TheComputerPrefersCaptureThenHomeThenNestThenFurthest ()
	{
		// THE LIVE GAME HOLDS A SIX FOR SEAT 0 WITH ALL ITS PIECES IN THE NEST, SO IT BRINGS OUT
		// WHICHEVER PIECE THE COMPUTER PICKS ON A MADE-UP BOARD; EACH ROUND TAKES AWAY THE BEST CHOICE
		StartCpuGame ();
		Random.InitState (79);																// NEXT ROLLS: 6, 6, 6, THEN 2
		Assert.Contains ("dice: Dice6, turn: Seat0", Run ("Dice", "board"));
		GameRules rules = new GameRules ();
		Piece[][] pieces = (Piece[][])rules.ludoBoard.State ["pieces"];
		// Round 1: Blue3 moves from 10 to 16, where Yellow0 stands at (26 + 42) % 52, so it
		// captures. Round 2: Blue2 moves 50 + 6 = 56, home. Round 3: Blue1 is the only nested
		// piece. Round 4: Blue0 at 20 is furthest.
		OnTrack (rules, Colors.Blue, 0, 20);
		OnTrack (rules, Colors.Blue, 2, 50);
		OnTrack (rules, Colors.Blue, 3, 10);
		OnTrack (rules, Colors.Yellow, 0, 42);
		System.Action[] takeAway = {
			() => pieces [(int)Colors.Yellow] [0].Active = false,
			() => pieces [0] [2].Alive = false,
			() => OnTrack (rules, Colors.Blue, 1, 5),
			() => { }
		};
		string[] expected = { "Blue3", "Blue2", "Blue1", "Blue0" };
		// The live piece must be nested before the call and on Blue's start square 0 after it;
		// takeAway then removes the reason for that round's pick.
		for (int i = 0; i < 4; i++) {
			string before = Run ("board");
			GamePlayHandler.Instance.scr_AIObjects [0].CalculateAIPiecesAfterDiceRoll (pieces, Colors.Blue, 6);
			string after = Run ("wait 1", "board");
			Assert.Contains (expected [i] + " nest", before);
			Assert.Contains (expected [i] + " track 0", after);
			takeAway [i] ();
		}
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void TheThirdSixInARowIsVoided ()
	{
		StartCpuGame ();
		Random.InitState (79);																// NEXT ROLLS: 6, 6, 6, THEN 2
		Run ("Dice", "Blue0", "wait 1", "Dice", "Blue0", "wait 2", "Dice");
		Assert.Equal (3, GamePlayHandler.Instance.iContinuousSixCount);
		Assert.Contains ("dice: Dice2, turn: Seat0", Run ("board"));
		string after = Run ("wait 2", "board");
		// Blue0 ends on 0 + 6 + 2 = 8: out on the first six, 6 on the second, 2 on the last roll,
		// so the third six moved nothing.
		Assert.Contains ("Blue0 track 8", after);
		Assert.Contains ("turn: Seat1", after);
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void ASeatWithNoMoveOrThatStaysIdlePassesItsTurn ()
	{
		StartCpuGame ();
		// A 3 with every piece still in the nest gives no move, so the turn passes on its own.
		Assert.Contains ("dice: Dice3, turn: Seat0", Run ("Dice", "board"));
		Assert.Contains ("turn: Seat1", Run ("wait 3", "board"));
		Assert.Contains ("Dice does not take taps", Run ("Dice"));							// THE COMPUTER'S DICE
		// The wait is capped at 10 s, so a computer turn that never ends fails the asserts instead
		// of hanging the test.
		for (int i = 0; i < 10 && !Run ("board").Contains ("turn: Seat0"); i++) {
			Run ("wait 1");
		}
		// SEAT 0 IDLES: ITS 15 S TIMER RUNS OUT BEFORE THE COMPUTER COULD HAND THE TURN BACK
		Assert.Contains ("turn: Seat0", Run ("wait 13", "board"));
		Assert.Contains ("turn: Seat1", Run ("wait 2", "board"));
		Assert.Equal (0, Engine.exceptionCount);
	}
}
