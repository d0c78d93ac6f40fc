/*
 * While enabled, shows one glow image at a time, advancing every half second and wrapping back to
 * the first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GlowImageHandler : MonoBehaviour
{
	
	public Image[] _glowImgs;
	int iGlowVal = 0;
	
	
	void OnEnable()
	{
		iGlowVal = 0;
		StartCoroutine(SwapGlow());
	}
	IEnumerator SwapGlow()
	{
		
		for (int i = 0; i < _glowImgs.Length; i++)
		{
			_glowImgs[i].enabled = false;
		}
		_glowImgs[iGlowVal].enabled = true;
		
		iGlowVal++;
		
		if (iGlowVal >= _glowImgs.Length)
			iGlowVal = 0;
		
		yield return new WaitForSeconds(0.5f);
		// Each pass restarts itself; OnDisable's StopAllCoroutines ends the chain.
		StartCoroutine(SwapGlow());
	}
	
	
	void OnDisable()
	{
		StopAllCoroutines();
	}
}
