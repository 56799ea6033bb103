/*
 * Pushes the inspector water alpha into the shared material's shader property, also in edit mode,
 * and only when the value changed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WaterAlphaHandler : MonoBehaviour {

	[Range(0, 1)][SerializeField]
	private float waterAlpha;
	private float lastWaterAlpha;
	private Material material;
	private MeshRenderer meshRenderer;

	private void Awake(){
		meshRenderer = GetComponent<MeshRenderer> ();
		if(meshRenderer != null){
			material = meshRenderer.sharedMaterial;
		}
	}

	private void Update () {
		if(waterAlpha != lastWaterAlpha && material != null){
			material.SetFloat ("_WaterAlpha", waterAlpha);
		}
		// lastWaterAlpha starts at 0, so an initial alpha of 0 is not written.
		lastWaterAlpha = waterAlpha;

	}
}
