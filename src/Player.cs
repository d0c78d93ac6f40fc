using UnityEngine;

/// <summary>
/// Player class represents a player in the game.
/// </summary>
public class Player : BoardObject {
	

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="BoardObject.Player"/> is active.
	/// </summary>
	/// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
	private bool isActive;
	/// <summary>
	/// Initializes a new instance of the <see cref="BoardObject.Player"/> class.
	/// </summary>
	/// <param name="color">Color.</param>
	public Player(Colors color){

		// The identifier is the inherited color field, so changing PlayerID also changes the
		// player's color. There is no separate ID value.
		PlayerID = color;
		// A new player starts inactive until something sets Active.
		isActive=false;
	}
	
	/// <summary>
	/// Gets or sets the player identifier.
	/// </summary>
	/// <value>The player identifier.</value>
	public Colors PlayerID {
		get{
			return color;
		}
		set{
			color = value;
		}
	}
	
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="BoardObject.Player"/> is active.
	/// </summary>
	/// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
	public bool Active {
		get{
			return isActive;
		}
		set{
			isActive = value;
		}
	}
	
	/// <summary>
	/// Returns a <see cref="System.String"/> that represents the current <see cref="Player"/>.
	/// </summary>
	/// <returns>A <see cref="System.String"/> that represents the current <see cref="Player"/>.</returns>
	public override string ToString ()
	{
		return string.Format ("[Player: PlayerID={0}, Active={1}]", PlayerID, Active);
	}
}
