/// <summary>
/// What a move did on the board.
/// </summary>
public enum GameState {
	Invalid,
	Moved,
	Knocked,
	Home
}
