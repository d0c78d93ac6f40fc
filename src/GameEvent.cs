using System.Collections.Generic;

/// <summary>
/// GameEvent class is one move asked for: the player, which of its pieces and the dice value.
/// </summary>
public class GameEvent {

	public Colors Player;
	public int Piece;
	public int Dice;
	public Dictionary<Colors, int> Dices;
}
