/*
 * Sets the crosshair mesh's material from its Normal, Item or Save state, and skips the call when
 * the requested state equals the current one.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class Crosshair : MonoBehaviour {
	
	#region Enums

	public enum CrosshairState{
		Noone, // just to be able to check whether it hasn't been initialized
		Normal,
		Item,
		Save,

		Max
	};

	#endregion
	
	#region Crosshair Variables

	[SerializeField] public CrosshairState crosshairState; //Display crosshair state in inspector.
	[SerializeField] Material crosshairNormal;
	[SerializeField] Material crosshairItem;
	[SerializeField] Material crosshairSave;

	[SerializeField] MeshRenderer meshRenderer;

	#endregion
	
	#region BasicMethods
	
	void Awake(){
		// The equality guard lets this through only when the serialized state isn't already
		// Normal, as with the default Noone.
		UpdateCrosshair(CrosshairState.Normal);
	}

	public void UpdateCrosshair(CrosshairState _newCrosshairState){
		if(crosshairState == _newCrosshairState){
			return;
		}

		// Noone and Max match no case, so passing either keeps the current material but still
		// records the new state.
		switch(_newCrosshairState){
			case CrosshairState.Normal: meshRenderer.material = crosshairNormal;
				break;
			case CrosshairState.Item:  meshRenderer.material = crosshairItem;
				break;
			case CrosshairState.Save: meshRenderer.material = crosshairSave;
				break;
		}

		crosshairState = _newCrosshairState;
	}
	
	void LateUpdate(){
		
	}
	
	#endregion
}
