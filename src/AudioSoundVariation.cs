/*
 * Plays the configured global sounds through AudioController in list order, one per call, and does
 * nothing once the last entry has played.
 */
using UnityEngine;

public class AudioSoundVariation : MonoBehaviour {

	int variation;

	#region ClassMembers

	[System.Serializable]
	struct SoundVariation {

		public GlobalSounds globalSound;

		public int index;
		
	}

	#endregion

	[SerializeField] SoundVariation[] variations;
	
	#region Methods

	public void PlaySoundVariation(){

		if(variation < variations.Length){
			AudioController.instance.PlaySoundGeneric(variations[variation].globalSound);
			variation++;
		}

	}

	#endregion

}
