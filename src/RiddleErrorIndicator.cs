/*
 * Dims the first child Light from Awake on: every 0.05 seconds its intensity drops by 0.3, which
 * is 6 per second.
 */
using UnityEngine;
using System.Collections;

public class RiddleErrorIndicator : MonoBehaviour {
	
	private Color col;
	private Light myLight;

	private void Awake(){
		myLight = GetComponentInChildren<Light> ();
		StartCoroutine (LightFade ());
	}
	
	IEnumerator LightFade(){
		while(true){
			myLight.intensity -= 0.3f;
			yield return new WaitForSeconds (0.05f);
		}
	}

}
