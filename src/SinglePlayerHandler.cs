using System.Collections;

/// <summary>
/// A colour picker's animations. Leaving a picker returns the game to the menu state.
/// </summary>
public class SinglePlayerHandler : PopUpAnimationHandler
{
	public override IEnumerator OnExitAnimation ()
	{
		IEnumerator exit = base.OnExitAnimation ();
		while (exit.MoveNext ()) {
			yield return exit.Current;
		}
		StaticVariables.mGameState = e_GAME_STATE.Menu;
	}
}
