/*
 * Remembers where the object starts so it can be returned there later.
 */
using UnityEngine;

public class PlayerDiceScript : MonoBehaviour
{
	
	Vector3 _pos;
	void Start ()
	{
		
		_pos = gameObject.transform.position;
	}
	
	public void OnUpdateKnockPos()
	{
		// Tweens back over a quarter of the player move time.
		iTween.MoveTo(gameObject, iTween.Hash("position", _pos, "time", GamePlayHandler.Instance._fPlayerMoveTime * 0.25f, "easetype", iTween.EaseType.linear));
	}
	
	public void OnUpdateStartPos()
	{
		gameObject.transform.position = _pos;
	}
	
}
