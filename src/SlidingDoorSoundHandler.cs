/*
 * Plays door sounds on its own AudioSource. StartMoveLoop loops the movement clip, and
 * PlayStopSound replaces it with a one-shot stop clip.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
public class SlidingDoorSoundHandler : MonoBehaviour {

	[SerializeField]
	private AudioClip sfxMoveLoop, sfxStop;
	private AudioSource audioSource;

	[Range(0,2)]
	[SerializeField]
	private float volumeModifier = 1;

	private void Awake(){
		audioSource = GetComponent<AudioSource> ();
		audioSource.maxDistance = 6;
	}

	public void StartMoveLoop(){
		UpdateAudioSource (sfxMoveLoop, true);
	}

	public void PlayStopSound(){
		UpdateAudioSource (sfxStop, false);
	}

	/// <summary>
	/// Stops any current clip first. Volume is 0.75 times the modifier, and pitch varies between
	/// 0.88 and 0.92 on each play.
	/// </summary>
	private void UpdateAudioSource (AudioClip _clip, bool _loop)
	{
		if(audioSource.isPlaying)
			audioSource.Stop();
		audioSource.volume = 0.75f * volumeModifier;
		audioSource.loop = _loop;
		audioSource.clip = _clip;
		audioSource.pitch = 0.90f + UnityEngine.Random.Range(-0.02f, 0.02f);
		audioSource.Play();
	}

}
