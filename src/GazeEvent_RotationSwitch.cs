/*
 * Rotates the RotationSwitch on this object or a parent in the configured direction on gaze, and
 * does nothing if Awake found none; both setters do nothing.
 */
using UnityEngine;

public class GazeEvent_RotationSwitch : GazeEvent {

	[SerializeField] Direction direction;

	private RotationSwitch rotationSwitch;

	void Awake () {
		rotationSwitch = GetComponentInParent<RotationSwitch> ();
	}

	public override void OnGaze()
	{
		if (rotationSwitch == null) {
			return;
		}

		rotationSwitch.RotateSwitch (direction);
	}

	public override void SetUseTourConnections(bool _useConnections)
	{
		
	}
	
	public override void SetWaypoint(GameObject _waypoint)
	{
		
	}
	
}
