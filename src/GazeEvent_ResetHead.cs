/*
 * Recenters the Cardboard head tracking when gazed at; both setters do nothing.
 */
using UnityEngine;

public class GazeEvent_ResetHead : GazeEvent
{
	
	public override void OnGaze()
	{
		Cardboard.SDK.Recenter();
	}
	
	public override void SetUseTourConnections(bool _useConnections)
	{
		
	}
	
	public override void SetWaypoint(GameObject _waypoint)
	{
		
	}
}
