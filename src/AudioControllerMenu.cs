/*
 * Plays menu sounds through the one AudioSource on this object: a one-shot button press and a
 * looping volume indicator. Each request is ignored while that source is already playing.
 */
using UnityEngine;

public class AudioControllerMenu : MonoBehaviour {

	public static AudioControllerMenu instance;

	private AudioSource audioSource;

	[SerializeField] AudioClip buttonPress;
	[SerializeField] AudioClip buttonRelease;
	[SerializeField] AudioClip volumeIndicator;

	void Awake(){
		instance = this;
		audioSource = GetComponent<AudioSource>();
	}

	public void PlayButtonSoundPressed(){
		if(audioSource.isPlaying){
			return;
		}else{
			audioSource.loop = false;
			audioSource.clip = buttonPress;
			audioSource.Play();
		}
	}

	public void StartVolumeIndicator(){
		if(audioSource.isPlaying){
			return;
		}else{
			audioSource.clip = volumeIndicator;
			audioSource.loop = true;
			audioSource.Play();
		}
	}

	public void StopVolumeIndicator(){
		// Only clears looping, so the indicator finishes its current pass before it stops.
		audioSource.loop = false;
	}

}
