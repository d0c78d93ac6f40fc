using UnityEngine;

/// <summary>
/// Base class for every object placed on the game board.
/// </summary>
public abstract class BoardObject {

	/// <summary>
	/// The color of the object.
	/// </summary>
	protected Colors color;
}
