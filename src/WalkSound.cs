using UnityEngine;

public class WalkSound : MonoBehaviour {

	private AudioController audioController;
	private Vector3 speed;
	private Vector3 tempPosition;
	private bool isWalking;

	private void Awake(){
		audioController = FindObjectOfType<AudioController> ();
		tempPosition = transform.position;
	}

	private void FixedUpdate(){

		// The normalized step is 1 whenever the object moved at all and 0 when still, so the 0.2
		// test only checks for any movement.
		speed = Vector3.Normalize (transform.position - tempPosition);
		if(speed.magnitude > 0.2f){
			audioController.playWalkSound = true;
		}else{
			audioController.playWalkSound = false;
		}
		
		tempPosition = transform.position;
	}

}
