/*
 * On gaze, collects the linked hidden object, but only when canBeCollected is set and a target is
 * assigned; both setters do nothing.
 */
using UnityEngine;

public class GazeEvent_HiddenObjectTrigger : GazeEvent {
	
	[SerializeField] public bool canBeCollected;
	
	[SerializeField] GameObject triggeredObject;
	
	public override void OnGaze()
	{
		Click();
		
		if (triggeredObject != null && canBeCollected)
		{
			triggeredObject.GetComponent<HiddenObject>().Collect();
		}
		
	}
	
	public override void SetWaypoint(GameObject _waypoint)
	{
		
	}
	public override void SetUseTourConnections(bool _useConnections)
	{
		
	}
}
