using UnityEngine;
using System.Collections;

/// <summary>
/// Scales a page in and out. Once a page is in, the game state becomes the page's state, so its
/// buttons answer; None leaves the state as it is.
/// </summary>
public class PopUpAnimationHandler : MonoBehaviour
{
	public float _fAnimTime = 0.25f;

	public IEnumerator OnEntryAnimation (e_GAME_STATE mState)
	{
		transform.localScale = Vector3.zero;
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", Vector3.one, "time", _fAnimTime, "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds (_fAnimTime);
		if (mState != e_GAME_STATE.None) {
			StaticVariables.mGameState = mState;
		}
	}

	public virtual IEnumerator OnExitAnimation ()
	{
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", Vector3.zero, "time", _fAnimTime, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (_fAnimTime);
		gameObject.SetActive (false);
		transform.localScale = Vector3.one;
	}
}
