/*
 * Toggles between Cardboard VR and fullscreen mode on gaze and shows the icon for the current
 * mode. The mode is read from SettingsController in Awake and again after each switch, so the
 * icons follow what the controller reports rather than a local flip.
 */
using UnityEngine;

public class GazeEvent_SwitchVRMode : GazeEvent
{
    private SettingsController settingsController;
    [SerializeField]GameObject iconVR;
    [SerializeField]GameObject iconFullscreen;

    private bool vrMode;
	
	void Awake ()
    {
        settingsController = FindObjectOfType<SettingsController>();
        vrMode = settingsController.GetVRMode();
    }

    void Start()
    {
        SetIcons();
    }
	
	public override void OnGaze()
    {
        settingsController.SwitchCardboardMode();
        vrMode = settingsController.GetVRMode();
        SetIcons();
    }
	
	public override void SetUseTourConnections(bool _useConnections)
	{
		
	}
	
	public override void SetWaypoint(GameObject _waypoint)
	{
		
	}

    private void SetIcons()
    {
        if (vrMode)
        {
            iconVR.SetActive(true);
            iconFullscreen.SetActive(false);
        }
        else
        {
            iconVR.SetActive(false);
            iconFullscreen.SetActive(true);
        }
    }
}
