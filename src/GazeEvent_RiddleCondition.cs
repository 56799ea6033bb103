/*
 * Solves a riddle condition on gaze, using the assigned one or else a RiddleCondition on the same
 * object found in Awake; both setters do nothing.
 */
using UnityEngine;

public class GazeEvent_RiddleCondition : GazeEvent 
{
	[SerializeField] RiddleCondition condition;
	
	void Awake () 
	{
		if (condition == null)
		{
			condition = GetComponent<RiddleCondition>();
		}		
	}
	
	public override void OnGaze()
	{
		Click();
		if (condition != null)
		{
			condition.Solve();
		}
		
	}
	
	public override void SetWaypoint(GameObject _waypoint)
	{
		
	}
	
	public override void SetUseTourConnections(bool _useConnections)
	{
		
	}
}
