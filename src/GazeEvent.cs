using UnityEngine;

/// <summary>
/// This is the base class for the different types of 'GazeEvent'. Never use the base class directly!
/// </summary>
public abstract class GazeEvent : MonoBehaviour
{
	protected HUDController hudController;
	protected DungeonWaypointController dungeonWaypointController;

	/// <summary>
	/// If true the object uses the waypoints included in Point&Click's tour system. (e.g. to move to the next / previous waypoint)
	/// </summary>
	[SerializeField] protected bool useTourConnections = true;
	
	/// <summary>
	/// These references are taken once in Awake; subclasses that declare their own Awake hide this
	/// one and leave the fields empty.
	/// </summary>
	void Awake()
	{
		hudController = FindObjectOfType<HUDController>();
		dungeonWaypointController = FindObjectOfType<DungeonWaypointController>();
	}
	
	/// <summary>
	/// Determines Wether or not the 'GazeEvent' should use the 'tour system'. (e.g to move to the next waypoint)
	/// </summary>
	/// <param name="_useConnections">If set to <c>true</c> _use connections.</param>
	public abstract void SetUseTourConnections(bool _useConnections);
	
	/// <summary>
	/// This is the core-method of this class. 'OnGaze' defines what happens if the player looks at the object.
	/// </summary>
	public abstract void OnGaze();
	
	/// <summary>
	/// Sets the target waypoint of the local 'GazeEvent'.
	/// </summary>
	/// <param name="_waypoint">Waypoint.</param>
	public abstract void SetWaypoint(GameObject _waypoint);

	/// <summary>
	/// Empty hook that subclasses call at the start of OnGaze.
	/// </summary>
	public void Click()
	{
	}
	
}
