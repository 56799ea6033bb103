/*
 * Describes a camera route as a start waypoint, intermediate waypoints that are moved through
 * automatically, and an end waypoint. currentRoutePosition indexes the intermediate array, and
 * OnDrawGizmos draws the whole path in the editor.
 */
using UnityEngine;

public class Route : MonoBehaviour {

	[Header("Startwaypoint")]
	[SerializeField][Tooltip("This is the Waypoint the player stands at when the route is started. Means at this waypoint the player is still in control")]
	public DungeonWaypoint startWaypoint;

	[SerializeField][Tooltip("The camera will move through this waypoints automatically")]
	[Header("Points between start- and endpoint")]
	public DungeonWaypoint[] waypoints;

	[Tooltip("Same as the Startpoint. At this Waypoint the player is back in control")]
	[SerializeField]
	[Header("Endwaypoint")]
	public DungeonWaypoint endWaypoint;

	[HideInInspector]
	public int currentRoutePosition; //der aktuelle Index

	public RoutePosition routePosition;
	public RouteDirection routeDirection;

	/// <summary>
	/// Only intermediate waypoints get automove; the start and end waypoints keep player control.
	/// </summary>
	private void Awake(){
		for(int c=0;c<waypoints.Length;c++){
			waypoints[c].automove = true;
		}
	}

	//gibt die Position im Schwebeln (Start, Mitte, Ende) zurueck
	public RoutePosition GetRoutePosition(){
		// With 5 waypoints, index 0 is START, 4 is END and 1 to 3 are INBETWEEN. With a single
		// waypoint, index 0 reports START.
		if(currentRoutePosition == 0){
			return RoutePosition.START;
		}else if(currentRoutePosition == waypoints.Length-1){
			return RoutePosition.END;
		}
		return RoutePosition.INBETWEEN;
	}

	public int GetCurrentWaypointIndex(){
		return currentRoutePosition;
	}

	private void OnDrawGizmos(){
		Gizmos.color = Color.magenta;

		// Draws only when both end waypoints are set and there is at least one intermediate
		// waypoint; null entries skip their segments.
		if(startWaypoint != null && endWaypoint != null && waypoints.Length > 0){

			if(waypoints[0] != null)
				Gizmos.DrawLine(startWaypoint.transform.position, waypoints[0].transform.position);
			Gizmos.DrawSphere(startWaypoint.transform.position, 0.1f);

			for(int c=0;c<waypoints.Length-1;c++){
				if(waypoints[c] != null && waypoints[c+1] != null)
					Gizmos.DrawLine(waypoints[c].transform.position, waypoints[c+1].transform.position);
			}

			if(waypoints[waypoints.Length-1] != null)
				Gizmos.DrawLine(waypoints[waypoints.Length-1].transform.position, endWaypoint.transform.position);
			Gizmos.DrawSphere(endWaypoint.transform.position, 0.1f);
		}
	}

}
