using UnityEngine;

/// <summary>
/// This type of 'GazeEvent' moves you to the NEXT waypoint. Uses the (Point&Click intern) waypoint-system. For using more than one of these 'GazeEvent's, use the '_useTourConnections' bool!
/// </summary>
public class GazeEvent_MoveNext : GazeEvent 
{
	/// <summary>
	/// OnGaze is empty, so looking at this object does not move the player.
	/// </summary>
	public override void OnGaze()
	{
	}
	
	public override void SetWaypoint(GameObject _waypoint)
	{
		
	}
	
	public override void SetUseTourConnections(bool _useConnections)
	{
		// This only stores the flag, since OnGaze does not read it.
		this.useTourConnections = _useConnections;
	}
}
