/*
 * Runs in edit mode and play mode. It finds the scene's CustomReverbPresetManager and caches the
 * preset whose enum matches this zone's selection, or null when none matches.
 */
using UnityEngine;

[ExecuteInEditMode] public class CustomReverbZone : MonoBehaviour {

	#region Var

	[SerializeField] CustomReverbPresetManager.CustomPreset preset;

	[HideInInspector] public CustomReverbPreset customPreset;

	[SerializeField] AudioReverbZone zone;

	[SerializeField] CustomReverbPresetManager manager;

	#endregion

	#region Methods

	void Awake(){

		zone = GetComponent<AudioReverbZone>();

		manager = FindObjectOfType<CustomReverbPresetManager>();

		customPreset = manager.GetPresetValues(preset);

	}

	void OnEnable(){

		if (!Application.isPlaying) {

			// Outside play mode this lookup runs again on each enable, so an edited preset choice
			// is picked up.
			manager = FindObjectOfType<CustomReverbPresetManager>();

			customPreset = manager.GetPresetValues(preset);

		}
	
	}

	void Update(){

	}

	#endregion

}
