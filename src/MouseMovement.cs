/*
 * Rotates the object from mouse movement: each frame the mouse axes add to stored yaw and pitch
 * angles, which are clamped and applied on top of the rotation saved in Start. The component turns
 * itself off on Android.
 */
using UnityEngine;

public class MouseMovement : MonoBehaviour {

	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;

	public float minimumX = -360F;
	public float maximumX = 360F;

	public float minimumY = -60F;
	public float maximumY = 60F;

	[SerializeField]
	private bool trackMouseAllways = true;

	private float rotationX = 0F;
	private float rotationY = 0F;

	private Quaternion originalRotation;
	private Quaternion xQuaternion;
	private Quaternion yQuaternion;

	void Update ()
	{
		// With trackMouseAllways off, the angles only change while Left Alt is held, but the
		// stored rotation is still applied every frame.
		if (trackMouseAllways == true || trackMouseAllways == false && Input.GetKey (KeyCode.LeftAlt)) {
			if (axes == RotationAxes.MouseXAndY) {
				rotationX += Input.GetAxis ("Mouse X") * sensitivityX;
				rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;

				rotationX = ClampAngle (rotationX, minimumX, maximumX);
				rotationY = ClampAngle (rotationY, minimumY, maximumY);
			} else if (axes == RotationAxes.MouseX) {
				rotationX += Input.GetAxis ("Mouse X") * sensitivityX;
				rotationX = ClampAngle (rotationX, minimumX, maximumX);
			} else {
				rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
				rotationY = ClampAngle (rotationY, minimumY, maximumY);
			}
		}
		xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
		// Rotating about -right makes a positive rotationY pitch the view upward.
		yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);

		transform.localRotation = originalRotation * xQuaternion * yQuaternion;
	}

	void Start ()
	{
		originalRotation = transform.localRotation;

		//Disable component on Android
		if (Application.platform == RuntimePlatform.Android) {
			enabled = false;
		}
	}

	public static float ClampAngle (float angle, float min, float max)
	{
		// Wraps by one turn at most, then clamps: -370 becomes -10, which the default Y range
		// keeps, while 100 clamps to 60.
		if (angle <= -360F)
			angle += 360F;
		if (angle >= 360F)
			angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}
}
