/*
 * Saves the game on gaze through the SaveLoadHandler found in Awake; the waypoint and tour setters
 * do nothing.
 */
using UnityEngine;

public class GazeEvent_SaveGame : GazeEvent {

	private SaveLoadHandler saveLoadHandler;

	void Awake () {
		saveLoadHandler = FindObjectOfType<SaveLoadHandler>();
	}

	public override void OnGaze()
	{
		saveLoadHandler.SaveGame();
	}
	
	public override void SetUseTourConnections(bool _useConnections)
	{
		
	}
	
	public override void SetWaypoint(GameObject _waypoint)
	{
		
	}
}
