/*
 * Every frame, reads the VR flag from SettingsController and switches camera setups to match.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	[SerializeField] Camera cameraFix;

	[SerializeField] Camera cardboardMainCam;

	[SerializeField] Camera cardboardLeftEye;

	[SerializeField] Camera cardboardRightEye;

	void Awake(){

	}
	
	void Update(){



		if(SettingsController.instance.GetVRMode()){

			// Moving the MainCamera tag makes Camera.main resolve to the camera that is enabled.
			cameraFix.tag = "MainCamera";
			cardboardMainCam.tag = "Untagged";

			// In VR both eye cameras render and the main cardboard camera is turned off.
			cardboardLeftEye.enabled = true;
			cardboardRightEye.enabled = true;

			cardboardMainCam.enabled = false;
			cameraFix.enabled = true;
		}else{

			cardboardMainCam.tag = "MainCamera";
			cameraFix.tag = "Untagged";
						
			cardboardRightEye.enabled = false;
			cardboardLeftEye.enabled = false;

			cardboardMainCam.enabled = true;
			cameraFix.enabled = false;

		}
		
	}
}
