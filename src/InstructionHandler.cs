using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The tutorial's instruction panels: 0 intro, 1 roll (the game fixes a six), 2 tap the piece,
/// 3 roll again (a four), 4 the piece moves, 5 done. Past the last panel the tutorial ends.
/// </summary>
public class InstructionHandler : MonoBehaviour
{
	public GameObject[] obj_Instructions;
	[HideInInspector]
	public int currentInsID;

	void Start ()
	{
		currentInsID = 0;
		if (StaticVariables.m_bIsTutorialMode) {
			obj_Instructions [currentInsID].SetActive (true);
		}
	}

	/// <summary>
	/// Hides the current panel and shows the next; after the last one the tutorial is marked done
	/// and the menu loads.
	/// </summary>
	public void OnChangeInstruction ()
	{
		obj_Instructions [currentInsID].SetActive (false);
		currentInsID++;
		if (currentInsID < obj_Instructions.Length) {
			obj_Instructions [currentInsID].SetActive (true);
		} else {
			PlayerPrefs.SetInt ("LUDO_TUTORIALS", 1);
			StaticVariables.m_bIsTutorialMode = false;
			StaticVariables.sSceneToBeLoaded = "MenuScene";
			SceneManager.LoadScene ("Loading");
		}
	}
}
