/*
 * Plays an AudioSource after a delay when activated. Each Activate starts its own wait, so two
 * calls within the delay play the sound twice.
 */
using UnityEngine;
using System.Collections;

public class TriggerSound : UseableObject {

	[SerializeField]
	private AudioSource audioSource;
	[SerializeField]
	private float delay;

	public override void Activate ()
	{
		StartCoroutine ( PlaySoundDelayed());
	}

	public override void Deactivate ()
	{
	
	}

	IEnumerator PlaySoundDelayed(){
		yield return new WaitForSeconds (delay);

		if(audioSource != null){
			audioSource.Play();
		}
	}

}
