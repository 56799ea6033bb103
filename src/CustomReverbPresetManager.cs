using UnityEngine;
using System.Collections.Generic;

#region ClassDefine

[System.Serializable]
public class CustomReverbPreset {

	[SerializeField] public CustomReverbPresetManager.CustomPreset preset;

	/// <summary>
	/// Each preset pairs an enum key with reverb parameters; the Range attributes limit inspector
	/// values to these bounds, e.g. room between -10000 and 0.
	/// </summary>
	[Range(-10000, 0)]	[SerializeField] public int room;								// room: This is the master volume control. All other room effects are scaled by this control
	[Range(-10000, 0)]	[SerializeField] public int roomHF;								// (High Frequency) This is the attenuation of high frequency effects below Reference Frequency defined in Reverb Reference Frequency.
	[Range(-10000, 0)][SerializeField] public int roomLF;								// (Low Frequency) This is the attenuation of low frequency effects below Reference Frequency defined in Reverb Reference Frequency.
	[Range(0.1f, 20.0f)]	[SerializeField] public float decayTime; 						// (In seconds) This is the time that it takes for the reverb to "fade / decay" in seconds (late reverb)
	[Range(0.1f, 2.0f)]	[SerializeField] public float decayHFRatio;						// (Ratio) This is the ratio of high frequency decay time relative to the time defined by Decay Time.
	[Range(-10000, 1000)]	[SerializeField] public int reflections;					// (Early reflections) This is the "volume" of reflections in millibels (mB) which in this case is the loudness of the initial reflections relative to the value of Reverb. (Having an initial reflection too loud can induce an unpleasant effect.)
	[Range(0.0f, 0.3f)]		[SerializeField] public float reflectionsDecay;				// (Early decay) This is the initial reflection delay time in seconds relative to the time at which the first reflection is heard from the direct path.
	[Range(-10000, 2000)]	[SerializeField] public int reverb; 						// (Late reverberations) This is the loudness of the late reverb in millibels (mB) relative to the value of Reflections. (Having a reverb that is too loud can induce unpleasant effects.)
	[Range(0.0f, 0.1f)]		[SerializeField] public float reverbDelay;					// (Late reverb) This is the late reverberation decay time relative to Reflection Delay.
	[Range(1000, 20000)]	[SerializeField] public int HFReference;					// This is the Reference high frequency (in Hz). This is the frequency where the high-frequency effect is referring to by Room HF, Reflection HF and Reverb HF.
	[Range(20, 1000)]		[SerializeField] public int LFReference;					// This is the Reference low frequency (in Hz). This is the frequency where the low-frequency effect is referring to by Room LF
	/// <summary>
	/// A Range of 0 to 0 pins this value at zero in the inspector.
	/// </summary>
	[Range(0, 0)]			[SerializeField] public int roomRolloffFactor; 				// This is the like the rolloff scale in Settings for the 3D Sound Source in that this scale effects how quickly the reverberation for the Reverb Zone fades as the Listener moves further away.
	[Range(0, 100)]			[SerializeField] public int diffusion;						// (Percentage) This indicates the echo density in the late reverberation decay. The lower the value, the more distant and obscure the reverberation seems. The higher the value, the closer and denser the reverberation seems.
	[Range(0, 100)]			[SerializeField] public int density;						// (Percentage) This is the modal density in the late reverberation decay. The lower the value, the more the reverberation sounds like a gong; the higher the value, the smoother the reverberation.

}

#endregion

[ExecuteInEditMode] public class CustomReverbPresetManager : MonoBehaviour {

	#region Class+Var

	/// <summary>
	/// Max is a count marker placed after the real presets, not a preset itself.
	/// </summary>
	public enum CustomPreset{
		
		RoomNormal,
		RoomBig,
		RoomHuge,
		Corridor,
		RoomSmall,
		
		Max
		
	}

	public static CustomReverbPresetManager instance;

	[SerializeField] public List<CustomReverbPreset> customReverbPresets = new List<CustomReverbPreset>();

	public bool runntimeUpdate;

	#endregion

	#region Methods

	void Awake(){

		// The first manager to wake becomes the shared instance; any later one destroys its whole
		// GameObject, not just this component.
		if (instance == null) {
			instance = this;
		} else {
			Destroy (gameObject);
		}

		// Runtime updates start off each time the object wakes, whatever was saved in the scene.
		runntimeUpdate = false;

	}

	public void AddPreset(){

		// A new preset starts with default field values, so its key is RoomNormal until changed.
		customReverbPresets.Add(new CustomReverbPreset());

	}

	public void DeletePreset(CustomReverbPreset _preset){

		customReverbPresets.Remove(_preset);

	}

	/// <summary>
	/// Returns the first preset with a matching key, so duplicates after it are never used; null
	/// when no entry has that key.
	/// </summary>
	public CustomReverbPreset GetPresetValues(CustomPreset _preset){

		for(int i = 0; i<customReverbPresets.Count; i++){
			if (customReverbPresets[i].preset == _preset) {
				return customReverbPresets[i];
			}
		}

		return null;

	}

	#endregion
	
}
