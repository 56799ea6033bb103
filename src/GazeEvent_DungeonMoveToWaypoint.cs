using UnityEngine;

/// <summary>
/// This type of 'GazeEvent' moves you to the given waypoint. Uses the 'DungeonWaypointController'
/// </summary>
public class GazeEvent_DungeonMoveToWaypoint : GazeEvent 
{
	/// <summary>
	/// This is the int-value of the target waypoint. Not used, uses the gameobject value
	/// </summary>
	[SerializeField] int targetWaypoint;
	/// <summary>
	/// This is the GameObject of the waypoint to go to after the player looked at this 'FocusItem'.
	/// </summary>
	[SerializeField] GameObject waypoint;
    [SerializeField] bool muteWalkSound;

    /// <summary>
    /// If not this object, you can walk to the next way point. 
    /// </summary>
    [SerializeField]
    [Header("Routing")]
    [Tooltip("If not null, this is the route the Connector starts." +
    " Remember to put the route to both, start-connector and end-connector")]
    Route connectedRoute;

	/// <summary>
	/// Moves to the waypoint on gaze. 
	/// </summary>
	public override void OnGaze()
	{
		// Moving needs both the controller and a target waypoint; otherwise nothing happens,
		// including the mute setting.
		Click();
		if (dungeonWaypointController != null && waypoint != null)
		{
            AudioController.instance.muteWalkSound = muteWalkSound;
            dungeonWaypointController.MoveToWaypoint(waypoint);

            // The route is only set after the move, and the same route must also be assigned on
            // the end connector.
            if (connectedRoute != null)
            {
                dungeonWaypointController.SetCurrentRoute(connectedRoute);
            }
        }
	}
	
	public override void SetUseTourConnections(bool _useConnections)
	{
		
	}
	
	public override void SetWaypoint(GameObject _waypoint)
	{
		
	}
	
}
