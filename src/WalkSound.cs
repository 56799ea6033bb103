/*
 * Sets the audio controller's walk sound flag on each physics step, based on whether this object
 * moved since the last step.
 */
using UnityEngine;

public class WalkSound : MonoBehaviour {

	private AudioController audioController;
	private Vector3 moveDirection;
	private Vector3 lastPosition;
	private bool isWalking;

	private void Awake(){
		audioController = FindObjectOfType<AudioController> ();
		lastPosition = transform.position;
	}

	private void FixedUpdate(){

		// Vector3.Normalize gives length 1 or 0, so the threshold tests whether the object moved,
		// not how fast.
		moveDirection = Vector3.Normalize (transform.position - lastPosition);
		if(moveDirection.magnitude > 0.2f){
			audioController.playWalkSound = true;
		}else{
			audioController.playWalkSound = false;
		}
		
		lastPosition = transform.position;
	}

}
