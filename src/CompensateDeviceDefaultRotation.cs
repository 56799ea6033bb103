/*
 * Rotates this object at wake-up to offset the device's default rotation, and can show that value
 * on screen.
 */
using UnityEngine;
using galrerel;

public class CompensateDeviceDefaultRotation : MonoBehaviour 
{
	#region Vars
	
	/*+++++ Serialized Variables +++++*/
	[SerializeField] private bool debugLog;
	
	/*+++++ Public Variables +++++*/
	public Vector3 fixedRotation = Vector3.zero;
	
	public int defaultRotation;
	
	#endregion
	
	#region Unity Delegates
	
	void Awake()
	{
		defaultRotation = Framework.GetRotation();
		
		if(debugLog) Debug.Log("Compensate Default Rotation :: Device Default Rotation = " + defaultRotation);
		
		
		// Example: a value of 2 sets localRotation to Euler(0, 0, -90); any value other than 0 or
		// 2 keeps the zero rotation.
		switch (defaultRotation) 
		{
		case 0: 
			// Default Portrait
			fixedRotation = new Vector3(0f,0f,90f);
			break;
		case 2: 
			// Default Portrait
			fixedRotation = new Vector3(0f,0f,-90f);
			break;
		default:
			// Default Landscape
			break;
		}
		
		transform.localRotation = Quaternion.Euler(fixedRotation);
	}
	
	void OnGUI()
	{
		if(debugLog) GUI.Label(new Rect(20f, 20f, 100f, 100f), "" + defaultRotation);
	}
	
	#endregion
}
