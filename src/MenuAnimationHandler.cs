using System.Collections;

/// <summary>
/// The menu page's entry and exit animations.
/// </summary>
public class MenuAnimationHandler : PopUpAnimationHandler
{
	public IEnumerator EntryAnimation (e_GAME_STATE mState)
	{
		return OnEntryAnimation (mState);
	}

	public IEnumerator ExitAnimation ()
	{
		return OnExitAnimation ();
	}
}
