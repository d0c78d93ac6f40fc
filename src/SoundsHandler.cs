using UnityEngine;

/// <summary>
/// Plays the effects and the background music, and switches the sound on and off.
/// </summary>
public class SoundsHandler : MonoBehaviour
{
	public static SoundsHandler Instance;

	public AudioSource _EffectSource, _BGSource;
	public AudioClip[] _EffectClips;		// ONE PER eEffectSoundSource VALUE
	public AudioClip[] _BGClips;			// ONE PER eBGSoundSource VALUE

	void Awake ()
	{
		Instance = this;
	}

	public void OnPlayEffect (eEffectSoundSource mSource)
	{
		_EffectSource.PlayOneShot (_EffectClips [(int)mSource]);
	}

	public void OnChangeBGSound (eBGSoundSource mSource)
	{
		if (mSource == eBGSoundSource.NOSound) {
			_BGSource.Stop ();
			return;
		}
		_BGSource.clip = _BGClips [(int)mSource];
		_BGSource.loop = true;
		_BGSource.Play ();
	}

	public void ChangeSoundState ()
	{
		StaticVariables.iSoundStatus = StaticVariables.iSoundStatus == 1 ? 0 : 1;
		AudioListener.volume = StaticVariables.iSoundStatus;
	}
}
