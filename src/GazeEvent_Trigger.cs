/*
 * Responds to a gaze with a click, then toggles the active state of one object and of a list of
 * objects, and sends Activate to the UseableObject components found on two further lists; the
 * waypoint and tour-connection overrides do nothing.
 */
using UnityEngine;

public class GazeEvent_Trigger: GazeEvent{

	[SerializeField]
	[Tooltip ("Activate/Deactivate a gameobject directly")]
	private GameObject triggeredObject;
	
	[SerializeField]
	[Tooltip ("Activate/Deactivate multiple objects")]
	private GameObject[] triggeredObjectsArray;
	
	[Tooltip ("Triggers UsableObject script in Gameobjects")]
	[SerializeField]
	private GameObject[] useObjects;
	
	[SerializeField]
	[Tooltip ("Activate Switches, chests, ..")]
	private UseableObject[] useableObjects;
	

	public override void OnGaze(){
		Click();
		if(triggeredObject!= null){
			triggeredObject.SetActive(!triggeredObject.activeSelf);
		}
		// Each entry is flipped on its own, so a list of objects in mixed states stays mixed, only
		// inverted.
		if(triggeredObjectsArray.Length>0){
			for(int i=0; i <triggeredObjectsArray.Length; i++){
				triggeredObjectsArray[i].SetActive(!triggeredObjectsArray[i].activeSelf);
			}
		}

		if(useObjects.Length >0){
			for(int i=0; i<useObjects.Length; i++){
				UseableObject theObj = useObjects[i].GetComponent<UseableObject>();
				if (theObj) {
					// DontRequireReceiver means a component with no Activate method is passed over
					// without an error.
					theObj.SendMessage( "Activate", null, SendMessageOptions.DontRequireReceiver );
				}
			}
		}

		if (useableObjects.Length >0){
			for(int i=0; i<useableObjects.Length; i++){
				UseableObject theObj = useableObjects[i].GetComponent<UseableObject>();
				if (theObj) {
					theObj.SendMessage( "Activate", null, SendMessageOptions.DontRequireReceiver );
				}
			}
		}
	}
	
	
	public override void SetWaypoint (GameObject _waypoint){
		return;
	}
	
	public override void SetUseTourConnections(bool _useConnections){
		return;
	}
}
