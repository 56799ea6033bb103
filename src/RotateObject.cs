using UnityEngine;

/// <summary>
/// Runs in edit mode as well, spinning the object in the scene view.
/// </summary>
[ExecuteInEditMode]
public class RotateObject : MonoBehaviour {

	private enum RotationAxis{
		X,
		Y,
		Z,
	}

	[SerializeField]
	private RotationAxis rotationAxis;

	private Vector3 startRotation;

	//RotationSpeed
	[SerializeField]
	private float rotationSpeed = 2;
	private float angle;

	// Use this for initialization
	void Start () {
		//Save Start Rotation
		startRotation = transform.localRotation.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		//Rotatation update
		angle += rotationSpeed * Time.deltaTime;
		// In the editor deltaTime is unreliable, so a fixed step is added each update.
		if(!Application.isPlaying){
			angle += rotationSpeed/20.0f;
		}
		// Resets to 0 after 359 degrees, which may jump one frame early.
		if(angle > 359){
			angle = 0;
		}
		Vector3 spin = new Vector3();
		
		switch(rotationAxis){
		case RotationAxis.X:
			spin = Vector3.right * angle;
			break;
		case RotationAxis.Y:
			spin = Vector3.up * angle;
			break;
		case RotationAxis.Z:
			spin = Vector3.forward * angle;
			break;
		}
		// Sets the local rotation from the saved local start angles plus the spin.
		transform.localRotation = Quaternion.Euler(startRotation + spin);
	}
}
