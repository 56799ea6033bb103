/*
 * Fades a text in when enabled and out after 4 seconds by easing the font material's alpha
 * contrast. The target is 2, then -1 after the wait. UpdateMaterial moves the value fadeSpeed of
 * the remaining way each tick, so with 0.05 and a start of 0 the first tick gives 0.1.
 */
using UnityEngine;
using System.Collections;

public class TextPopup : MonoBehaviour {

	[SerializeField]
	private string text;
	[SerializeField]
	private Renderer fontRenderer;
	private float contrast;
	private float targetContrast;
	[SerializeField]
	private float fadeSpeed = 0.05f;

	private void OnEnable(){

		fontRenderer.material.SetFloat ("_AlphaContrast", -1);
		if(text != string.Empty)
			GetComponentInChildren<TextMesh> ().text = text;
		targetContrast = 2;
		StartCoroutine (FadeOut ());
		StartCoroutine (UpdateMaterial ());
	}

	IEnumerator FadeOut(){
		yield return new WaitForSeconds (4);
		targetContrast = -1;
	}

	IEnumerator UpdateMaterial(){
		while(true){
			yield return new WaitForSeconds (0.01f);	
			contrast = Mathf.Lerp (contrast, targetContrast, fadeSpeed);
			fontRenderer.material.SetFloat ("_AlphaContrast", contrast);
		}
	}

}
