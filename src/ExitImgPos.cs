/*
 * Serializable wrapper exposing a Transform array in Unity's Inspector.
 */
using UnityEngine;

[System.Serializable]
public class ExitImgPos
{
	public Transform[] _ExitImgPos;
}
