using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a seat for the computer: rolls its dice and picks the piece to move. It also makes the
/// only possible move for a human seat.
/// </summary>
public class AIHandler : MonoBehaviour
{
	/// <summary>
	/// Waits a moment, as a player would, then rolls the dice.
	/// </summary>
	public IEnumerator StartRollingDice (float delay)
	{
		yield return new WaitForSeconds (delay);
		GamePlayHandler.Instance.OnPlayerDiceClick ();
	}

	/// <summary>
	/// Picks a legal piece: a capture first, then a piece reaching home, then leaving the nest on
	/// a six, else the piece furthest along.
	/// </summary>
	public void CalculateAIPiecesAfterDiceRoll (Piece[][] pieces, Colors col, int diceVal)
	{
		int selected = -1;
		int bestScore = int.MinValue;
		foreach (Piece piece in pieces[(int)col]) {
			if (!Board.CanMove (piece, diceVal)) {
				continue;
			}
			int score = piece.Steps;
			if (!piece.Active) {
				score = 1000;
			} else if (piece.Steps + diceVal == 56) {
				score = 2000;
			} else if (IsCapture (pieces, piece, diceVal)) {
				score = 3000;
			}
			if (score > bestScore) {
				bestScore = score;
				selected = piece.PieceId;
			}
		}
		if (selected != -1) {
			GamePlayHandler.Instance.SelectPlayerPiece (selected);
		}
	}

	bool IsCapture (Piece[][] pieces, Piece piece, int diceVal)
	{
		int target = (piece.Position + diceVal) % 52;
		if (piece.Steps + diceVal > 50 || Board.IsSafe (target)) {
			return false;
		}
		foreach (Piece[] colorPieces in pieces) {
			foreach (Piece other in colorPieces) {
				if (other.Color != piece.Color && other.Active && other.Alive && other.Steps <= 50 && other.Position == target) {
					return true;
				}
			}
		}
		return false;
	}
}
