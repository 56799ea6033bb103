/*
 * Every 0.2 s, and only while within 7 units of Cardboard.SDK, turns the object toward the main
 * camera or toward its parent, until Stop is called.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class LookToCamera : MonoBehaviour {

	[SerializeField]
	private bool update = false;
	[SerializeField]
	private bool lookToCamera = false;
	[SerializeField]
	private bool lookToRoomCenter = false;
	[SerializeField]
	private bool onlyRotateZ = false;
	private Coroutine updateRotation;

	void OnEnable(){
	}


	private void Start(){
		updateRotation = StartCoroutine(UpdateRotation());
	}

	IEnumerator UpdateRotation(){
		while (true) {
			yield return new WaitForSeconds(0.2f);
			if (Vector3.Distance (transform.position, Cardboard.SDK.transform.position) < 7) {
				if (lookToCamera) {
					transform.LookAt (Camera.main.transform);
				}
				
				if (!lookToRoomCenter) {
					if (update) {
						transform.LookAt (Camera.main.transform.position);
					}
				} else {
					if (transform.parent != null) {
						transform.LookAt (transform.parent.transform.position);
					}
					if (onlyRotateZ) {
						// Keeps only the world Y angle, applied as local rotation, so the object
						// turns about its vertical axis and stays upright.
						transform.localRotation = Quaternion.Euler(0,transform.rotation.eulerAngles.y,0);
					}
				}
			}
		}
	}
	public void Stop(){
		// The flags are cleared as well, so nothing turns the object after Stop.
		StopCoroutine(updateRotation);
		update = false;
		lookToCamera = false;
		lookToRoomCenter = false;
		onlyRotateZ = false;
	}
}
