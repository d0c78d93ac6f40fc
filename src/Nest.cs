using UnityEngine;


/// <summary>
/// Nest class is the six positions an occupant will wait in, before entering the game.
/// </summary>
public class Nest : BoardObject {

	/// <summary>
	///Nest constructor.
	/// <param name=col in Colors>the color of the nest </param>
	/// <param name=pieces in Piece[]>an occupants of the nest </param>
	/// </summary>
	/// 
	public Nest(Colors col, Piece[] pieces){
		
		// Color is the inherited BoardObject field, set once here.
		color        = col;
	}
	
}
