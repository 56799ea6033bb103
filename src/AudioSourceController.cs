using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AudioSourceController : MonoBehaviour {
	
	#region Variables

	AudioSource[] audioSources;
	public SoundType type;

	public Vector3 pos;

	public bool isActive;

	#endregion

	#region Methods

	void Awake(){
		audioSources = GetComponentsInChildren<AudioSource>();
		StartCoroutine(UpdateAudioSources());
	}

	void Start(){
		// Position is cached once, so moving this object later does not change which distance is
		// measured.
		pos = transform.position;
		// Sources already playing on awake count as active, so the first check stops them when far.
		isActive = System.Array.Exists(audioSources, s => s.isPlaying);
	}

	void OnDrawGizmos(){
		if(isActive){
			Gizmos.color = Color.green;
		}else{
			Gizmos.color = Color.red;
		}


		Gizmos.DrawSphere(transform.position, 15/100f);
	}

	IEnumerator UpdateAudioSources(){

		while(true){

			// Distance is checked every half second rather than every frame.
			yield return new WaitForSeconds(0.5f);

			// Skipped while no camera is tagged MainCamera, such as during the VR camera switch.
			if(Camera.main != null){

				float distance = Vector3.Distance(pos, Camera.main.transform.position);

				// Sources more than 2 units from the main camera are stopped and disabled; the
				// isActive flag makes the loops run only on a change of state.
				if(distance > 2){ // too far away, disable audiosources.
					if(isActive){ // just changed state from active to unactive. Aka... disable audio sources.
						for(int i=0; i<audioSources.Length; i++){
							audioSources[i].Stop();
							audioSources[i].enabled = false;
						}

						isActive = false;
					}
				}else{ // close enough, activate audiosources.
					if(!isActive){ // just changed state from unactive to active. Aka... enable audio souces.
						for(int i=0; i<audioSources.Length; i++){
							audioSources[i].enabled = true;
							// Play restarts each clip from the start whenever the camera comes
							// back within range.
							audioSources[i].Play();
						}

						isActive = true;
					}
				}
			}

		}
	}


	#endregion
}
