using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Board class holds the 52 track squares, the exit lanes, the nests and every piece.
/// Track position p is squares[p / 13][p % 13]; the quadrants are Blue, Green, Yellow and Red,
/// and each colour starts on the first square of its quadrant.
/// </summary>
public class Board {

	/// <summary>
	/// The colour of each quadrant of the track, in track order.
	/// </summary>
	public static readonly Colors[] Quadrants = { Colors.Blue, Colors.Green, Colors.Yellow, Colors.Red };

	/// <summary>
	/// The board state: "pieces", "squares", "exitsquares" and "nests".
	/// </summary>
	public Dictionary<string, object> State;

	public Board ()
	{
		Piece[][] pieces = new Piece[4][];
		Square[][] squares = new Square[4][];
		ExitSquare[][] exitSquares = new ExitSquare[4][];
		Nest[] nests = new Nest[4];
		for (int c = 0; c < 4; c++) {
			pieces [c] = new Piece[4];
			for (int id = 0; id < 4; id++) {
				pieces [c] [id] = new Piece ((Colors)c, id);
			}
			squares [c] = new Square[13];
			for (int i = 0; i < 13; i++) {
				squares [c] [i] = new Square (Quadrants [c], c * 13 + i);
			}
			exitSquares [c] = new ExitSquare[5];
			for (int i = 0; i < 5; i++) {
				exitSquares [c] [i] = new ExitSquare ((Colors)c, i);
			}
			nests [c] = new Nest ((Colors)c, pieces [c]);
		}
		State = new Dictionary<string, object> ();
		State.Add ("pieces", pieces);
		State.Add ("squares", squares);
		State.Add ("exitsquares", exitSquares);
		State.Add ("nests", nests);
	}

	/// <summary>
	/// The track position where a colour's pieces come out of the nest.
	/// </summary>
	public static int StartSquare (Colors col)
	{
		return System.Array.IndexOf (Quadrants, col) * 13;
	}

	/// <summary>
	/// Start squares are safe: nobody is captured there.
	/// </summary>
	public static bool IsSafe (int position)
	{
		return position % 13 == 0;
	}

	/// <summary>
	/// Whether a piece may move by the dice value: any living piece on a six, else a living piece
	/// out of its nest, and never past home (56 steps).
	/// </summary>
	public static bool CanMove (Piece piece, int dice)
	{
		return piece.Alive && (piece.Active || dice == 6) && piece.Steps + dice <= 56;
	}

	public Square TrackSquare (int position)
	{
		return ((Square[][])State ["squares"]) [position / 13] [position % 13];
	}
}
