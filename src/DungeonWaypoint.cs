/*
 * Marks a point the camera can travel to and holds the settings the waypoint controller reads
 * there: whether arriving continues along a route, a speed multiplier, and a raycast length where
 * -1 means the default. It also switches its gaze connection objects on or off and draws editor
 * gizmos.
 */
using UnityEngine;

public class DungeonWaypoint : MonoBehaviour
{
    [SerializeField]
    public int number;
    [Header("Automove")]
    [SerializeField]
    public bool automove;
    [SerializeField]
    private Route[] connectedRoutes;

    [Header("Guiding System")]
    public bool hasHints;
    [SerializeField]
    private GazeEvent_DungeonMoveToWaypoint[] connections;

    [SerializeField]
    public float raycastLength = -1;

    [SerializeField]
    [Range(0.1f, 5)]
    public float moveSpeedMultiplier = 1;

    void Awake()
    {
    }

    public Route GetConnectedRoute()
    {
        if (connectedRoutes == null || connectedRoutes.Length == 0)
        {
            return null;
        }

        // Only the first route in the array is ever returned; null when none are set.
        return connectedRoutes[0];
    }

    public void ConnectionsSetActive(bool active)
    {
        if (connections == null)
            return;

        for (int i = 0; i < connections.Length; i++)
        {
            connections[i].gameObject.SetActive(active);
        }
    }

    void OnDrawGizmosSelected()
    {
        // Draw a white wire sphere at the transform's position
        Gizmos.color = Color.white;
        // -1 stands for the default radius of 6, the same default the controller returns from
        // GetWaypointRaycastLength.
        if (raycastLength != -1)
        {
            Gizmos.DrawWireSphere(transform.position, raycastLength);
        }
        else
        {
            Gizmos.DrawWireSphere(transform.position, 6); // default
        }

        Gizmos.color = Color.cyan;
        Gizmos.DrawLine(transform.position, transform.position + Vector3.down);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 0.18f);

        Gizmos.color = Color.green;


        Gizmos.color = Color.yellow;
        Gizmos.DrawLine(transform.position, transform.position + Vector3.down);
    }
}
