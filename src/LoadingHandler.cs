using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// The Loading scene: loads StaticVariables.sSceneToBeLoaded after a short wait.
/// </summary>
public class LoadingHandler : MonoBehaviour
{
	void Start ()
	{
		StartCoroutine (LoadScene (1f));
	}

	IEnumerator LoadScene (float delay)
	{
		yield return new WaitForSeconds (delay);
		SceneManager.LoadScene (StaticVariables.sSceneToBeLoaded);
	}
}
