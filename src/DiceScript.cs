using UnityEngine;

/// <summary>
/// DiceScript class rolls the dice for a player.
/// </summary>
public class DiceScript {

	/// <summary>
	/// Rolls one dice.
	/// </summary>
	/// <returns>A value from 1 to 6.</returns>
	public int roll_Dice (Piece[][] pieces, Colors col)
	{
		return Random.Range (1, 7);
	}
}
