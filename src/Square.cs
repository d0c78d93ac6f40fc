using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Square class repesnts positions on the game board.
/// Its unique squareID number, its current color and occupants, if any.
/// </summary>
public class Square : BoardObject {

	/// <summary>
	/// The square identifier.
	/// </summary>
	private int SquareID;
	/// <summary>
	/// occupation list.
	/// </summary>
	public List<Piece> Occupant;

	/// <summary>
	/// Initializes a new instance of the <see cref="BoardObject.Square"/> class.
	/// </summary>
	/// <param name="Col">Col.</param>
	/// <param name="num">Number.</param>
	public Square (Colors Col, int num)
   {
		
		color          = Col;
		SquareID       = num;
		// Starts as an empty list, so a new square has no occupants.
		Occupant       = new List<Piece> ();
   }

	
	/// <summary>
	/// Returns a <see cref="System.String"/> that represents the current <see cref="Square"/>.
	/// </summary>
	/// <returns>A <see cref="System.String"/> that represents the current <see cref="Square"/>.</returns>
	public override string ToString ()
	{
		// Occupant is a public field and can be set to null; this prints none in that case.
		return Occupant != null ?
			                          string.Format ("\nSquare, color: {0}, id: {1}, is occupied by: {2}", color, SquareID, Occupant):
			                          string.Format ("\nSquare, color: {0}, id: {1}, is occupied by: {2}", color, SquareID, "none") ;
	}
}
