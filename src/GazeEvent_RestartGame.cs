/*
 * Restarts the game on gaze through the SettingsController found once in Awake; both setters do
 * nothing.
 */
using UnityEngine;

public class GazeEvent_RestartGame : GazeEvent {

	private SettingsController settingsController;

	void Awake () {
		settingsController = FindObjectOfType<SettingsController>();
	}

	public override void OnGaze()
	{
		settingsController.RestartGame();
	}
	
	public override void SetUseTourConnections(bool _useConnections)
	{
		
	}
	
	public override void SetWaypoint(GameObject _waypoint)
	{
		
	}
}
