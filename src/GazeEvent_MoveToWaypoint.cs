/*
 * Stores a target waypoint and a tour-connection flag through its setters, but its gaze handler
 * does nothing with them.
 */
using UnityEngine;

public class GazeEvent_MoveToWaypoint : GazeEvent {

	[SerializeField] int targetWaypoint;
	[SerializeField] GameObject waypoint;
	
	
	public override void OnGaze()
	{
	}
	public override void SetUseTourConnections(bool _useConnections)
	{
		this.useTourConnections = _useConnections;
	}
	public override void SetWaypoint(GameObject _waypoint)
	{
		this.waypoint = _waypoint;
	}
}
