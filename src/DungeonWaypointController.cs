/*
 * Moves a camera rigidbody between DungeonWaypoint points. Other code picks a target index with
 * MoveToWaypoint, MoveForward or MoveBack, and FixedUpdate steps the camera toward it, blocking
 * interaction while travelling. On arrival, if a route is set and the waypoint has automove,
 * FollowRoute picks the next point on that route, so travel chains along it without input. Each
 * physics step enables the gaze connections of the current waypoint and disables all others.
 * Nothing moves until controllerDisabled is cleared in the inspector or by InitController.
 */
using UnityEngine;

public class DungeonWaypointController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so with several controllers in a scene the last one to wake is the one reached
    /// through instance.
    /// </summary>
    public static DungeonWaypointController instance;

    [SerializeField]
    GameObject cam;
    [SerializeField]
    public DungeonWaypoint[] waypoints;
    [SerializeField]
    int currentWaypoint;
    /// <summary>
    /// Index of the waypoint most recently reached; its speed multiplier governs the leg now being
    /// travelled.
    /// </summary>
    int lastWaypoint;
    int nextWaypoint;
    [SerializeField]
    DungeonWaypoint currentWaypointObject;
    [SerializeField]
    public int estimatedStartpoint;

    public bool blockInteraction;

    Route currentRoute;

    public bool controllerDisabled = true;

    [Range(0.1f, 4)]
    [SerializeField]
    float walkSpeed = 1.8f;

    public float walkSpeedMultiplier = 1;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (controllerDisabled)
        {
            return;
        }

        cam.GetComponent<Rigidbody>().position = waypoints[currentWaypoint].transform.position;
        currentWaypointObject = waypoints[currentWaypoint];
        SetCurrentRoute(currentWaypointObject.GetConnectedRoute());

    }

    public void InitController()
    {
        controllerDisabled = false;
        currentWaypointObject = waypoints[currentWaypoint];
    }

    void FixedUpdate()
    {
        if (controllerDisabled)
            return;

        // The multiplier comes from the waypoint being left, so a leg from waypoint 2 to waypoint
        // 3 uses the value set on waypoint 2.
        walkSpeedMultiplier = waypoints[lastWaypoint].moveSpeedMultiplier;

        // move towards a waypoint
        if (Vector3.Distance(cam.GetComponent<Rigidbody>().position, waypoints[currentWaypoint].transform.position) > walkSpeed * walkSpeedMultiplier * Time.fixedDeltaTime)
        {
            cam.GetComponent<Rigidbody>().MovePosition(cam.GetComponent<Rigidbody>().position + Vector3.Normalize(waypoints[currentWaypoint].transform.position - cam.GetComponent<Rigidbody>().position) * walkSpeed * walkSpeedMultiplier * Time.fixedDeltaTime);
            blockInteraction = true;
        }
        // camera "arrived" at the waypoint
        else
        {
            // Runs on every physics step while the camera rests at its target, so with automove
            // FollowRoute is called again each time a point is reached.
            lastWaypoint = currentWaypoint;
            blockInteraction = false;

            if (currentRoute != null)
            {
                if (currentWaypointObject.automove)
                {
                    FollowRoute();
                }
                else
                {
                    currentRoute.GetRoutePosition();
                }
            }
        }

        // Refreshed after any MoveToWaypoint call above, so it names the new target before the
        // camera gets there.
        currentWaypointObject = waypoints[currentWaypoint];
        UpdateNavigators();
    }

    void UpdateNavigators()
    {
        for (int i = 0; i < waypoints.Length; i++)
        {
            if (currentWaypoint == i)
            {
                waypoints[i].ConnectionsSetActive(true);
                continue;
            }

            waypoints[i].ConnectionsSetActive(false);
        }
    }

    public void MoveToWaypoint(int _nextWaypoint)
    {
        currentWaypoint = _nextWaypoint;
    }

    /// <summary>
    /// Checks every entry without stopping, so a duplicate match ends on the last index and an
    /// unknown object leaves the target unchanged.
    /// </summary>
    public void MoveToWaypoint(GameObject _waypoint)
    {
        for (int i = 0; i < waypoints.Length; i++)
        {
            if (waypoints[i].gameObject == _waypoint)
            {
                MoveToWaypoint(i);
            }
        }
    }

    public void MoveForward()
    {
        MoveToWaypoint(currentWaypoint + 1);
    }

    public void MoveBack()
    {
        MoveToWaypoint(currentWaypoint - 1);
    }

    /// <summary>
    /// Fills the array in whatever order FindObjectsOfType returns and renames each object WP_ plus
    /// its index, so the indices used by MoveForward and MoveBack follow that order.
    /// </summary>
    public void UpdateWaypoints()
    {
        ClearWaypoints();
        waypoints = FindObjectsOfType<DungeonWaypoint>();

        for (int i = 0; i < waypoints.Length; i++)
        {
            string indexName = "WP_" + i;
            waypoints[i].gameObject.name = indexName;
        }
    }

    public void ClearWaypoints()
    {
        waypoints = null;
    }

    public float GetWaypointRaycastLength()
    {
        // -1 gives the default of 6; any other value is returned as its absolute value, so -3
        // yields 3.
        float length = waypoints[currentWaypoint].raycastLength;

        if (length != -1)
        {
            return Mathf.Abs(length);
        }

        return 6; //default
    }

    public bool IsWaypointCurrentWaypoint(DungeonWaypoint _waypoint)
    {
        return waypoints[currentWaypoint] == _waypoint;
    }

    public int GetCurrentWaypoint()
    {
        return currentWaypoint;
    }

    public GameObject GetCurrentWaypointObject()
    {
        return currentWaypointObject.gameObject;
    }

    /// <summary>
    /// Unlike MoveToWaypoint, places the camera body on the waypoint at once.
    /// </summary>
    public void SetCurrentWaypoint(int _waypoint)
    {
        currentWaypoint = _waypoint;
        cam.GetComponent<Rigidbody>().position = waypoints[currentWaypoint].transform.position;
    }

    /// <summary>
    /// Advances currentRoute one point per call: forward it increments currentRoutePosition up to
    /// the last point and then targets endWaypoint, backward it decrements to 0 and then targets
    /// startWaypoint. A forward route of 3 points at position 1 moves to point 2, and the next call
    /// targets endWaypoint.
    /// </summary>
    void FollowRoute()
    {
        if (currentRoute != null)
        {
            int currentPoint = currentRoute.currentRoutePosition;
            int routePoints = currentRoute.waypoints.Length;

            // Move forward through the route
            if (currentRoute.routeDirection == RouteDirection.FORWARD)
            {
                // waypoints and not end route?
                if (currentPoint < routePoints - 1)
                {
                    currentRoute.currentRoutePosition++;
                    MoveToWaypoint(currentRoute.waypoints[currentRoute.currentRoutePosition].gameObject);
                }
                // last waypoint on this route, move to the next connected route
                else
                {
                    MoveToWaypoint(currentRoute.endWaypoint.gameObject);
                }
            }
            // Move backwards through the route
            else
            {
                // second waypoint until "end"?
                if (currentPoint > 0)
                {
                    currentRoute.currentRoutePosition--;
                    MoveToWaypoint(currentRoute.waypoints[currentRoute.currentRoutePosition].gameObject);
                }
                else
                {
                    MoveToWaypoint(currentRoute.startWaypoint.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Determines when the given route starts AND ends at the current waypoint
    /// </summary>
    /// <param name="_route"></param>
    public void SetCurrentRoute(Route _route)
    {
        if (_route == null)
        {
            return;
        }

        currentRoute = _route;

        //check out route is start or end route and change direction accordingly
        if (currentWaypointObject == currentRoute.startWaypoint)
        {
            currentRoute.routeDirection = RouteDirection.FORWARD;
            currentRoute.currentRoutePosition = 0;
        }
        else if (currentWaypointObject == currentRoute.endWaypoint)
        {
            currentRoute.routeDirection = RouteDirection.BACKWARDS;
            currentRoute.currentRoutePosition = currentRoute.waypoints.Length - 1;
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.cyan;
        // Draws a sphere of radius 0.125 at the current target, reading the waypoints array even
        // in the editor.
        Gizmos.DrawSphere(waypoints[currentWaypoint].transform.position, 8f / 64f);
    }
}
