/*
 * Shows the activated object only while the DungeonWaypoint on this object or its children is the
 * controller's current waypoint. This is rechecked every frame, so the object follows each
 * waypoint move.
 */
using UnityEngine;

public class WaypointActivator : MonoBehaviour
{
    private DungeonWaypointController dwc;
    private DungeonWaypoint dw;

    //wenn kein Objekt angegeben ist, wird das erste Kind-GameObject genommen
    [SerializeField] GameObject activatedObject;

    void Awake()
    {
        dwc = FindObjectOfType<DungeonWaypointController>();
        dw = GetComponentInChildren<DungeonWaypoint>();

        if (activatedObject == null)
        {
            // This needs at least one child when no object is assigned.
            activatedObject = transform.GetChild(0).gameObject;
        }
    }

    void Update()
    {
        if (activatedObject != null)
        {
            activatedObject.SetActive(dwc.IsWaypointCurrentWaypoint(dw));
        }
    }
}
