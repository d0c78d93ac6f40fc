using UnityEngine;

/// <summary>
/// GameRules class applies a move to the board. Steps count the squares a piece has walked from
/// its start square: 0 to 50 on the track, 51 to 55 in its exit lane and 56 home.
/// </summary>
public class GameRules {

	public Board ludoBoard;

	public GameRules ()
	{
		ludoBoard = new Board ();
	}

	/// <summary>
	/// Moves the event's piece by its dice value and tells what the move did. An illegal move
	/// changes nothing.
	/// </summary>
	public GameState parseEvent (GameEvent ev)
	{
		Piece[][] pieces = (Piece[][])ludoBoard.State ["pieces"];
		Piece piece = pieces [(int)ev.Player] [ev.Piece];
		if (!Board.CanMove (piece, ev.Dice)) {
			return GameState.Invalid;
		}
		if (!piece.Active) {																// OUT OF THE NEST ONTO THE START SQUARE
			piece.Active = true;
			piece.Steps = 0;
			piece.Position = Board.StartSquare (piece.Color);
			ludoBoard.TrackSquare (piece.Position).Occupant.Add (piece);
			return GameState.Moved;
		}
		LeaveSquare (piece);
		int oldSteps = piece.Steps;
		piece.Steps += ev.Dice;
		piece.Position += ev.Dice;
		if (piece.Steps <= 50) {
			Square square = ludoBoard.TrackSquare (piece.Position);
			GameState result = GameState.Moved;
			if (!Board.IsSafe (piece.Position)) {
				foreach (Piece other in square.Occupant.ToArray ()) {
					if (other.Color != piece.Color) {										// CAPTURE: CheckForKnock WALKS IT BACK TO ITS NEST
						other.Knock = true;
						other.Active = false;
						square.Occupant.Remove (other);
						result = GameState.Knocked;
					}
				}
			}
			square.Occupant.Add (piece);
			return result;
		}
		if (piece.Steps <= 55) {
			ExitSquares (piece) [piece.Steps - 51].Occupant.Add (piece);
			return GameState.Moved;
		}
		piece.Steps = oldSteps;																// HOME: ChangePosToExit WALKS THE LANE FROM THE OLD STEPS
		piece.Alive = false;
		piece.Active = false;
		return GameState.Home;
	}

	ExitSquare[] ExitSquares (Piece piece)
	{
		return ((ExitSquare[][])ludoBoard.State ["exitsquares"]) [(int)piece.Color];
	}

	void LeaveSquare (Piece piece)
	{
		if (piece.Steps <= 50) {
			ludoBoard.TrackSquare (piece.Position).Occupant.Remove (piece);
		} else {
			ExitSquares (piece) [piece.Steps - 51].Occupant.Remove (piece);
		}
	}
}
