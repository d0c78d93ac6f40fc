using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// While enabled, a tap on the button gives it a short scale bounce.
/// </summary>
public class ButtonClickAnimation : MonoBehaviour
{
	void Awake ()
	{
		GetComponent<Button> ().onClick.AddListener (OnClickAnimation);
	}

	void OnClickAnimation ()
	{
		if (enabled && gameObject.activeInHierarchy) {
			StartCoroutine (Bounce ());
		}
	}

	IEnumerator Bounce ()
	{
		transform.localScale = Vector3.one * 0.9f;
		yield return new WaitForSeconds (0.1f);
		transform.localScale = Vector3.one;
	}
}
