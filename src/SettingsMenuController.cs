/*
 * Binds the settings menu's toggles and volume slider to the shared SettingsController. Start
 * copies the stored values into the controls, and the toggle and slider callbacks write them back.
 * Update pushes the slider value as the live volume every frame. The two view-mode buttons set VR
 * on or off, then hand control to StartMenuController.ViewModeChosen, which loads or starts a game
 * depending on which button opened the view-mode popup.
 */
using UnityEngine;
using UnityEngine.UI;
using galrerel;
using hginternal;

public class SettingsMenuController : MonoBehaviour
{

    # region Singleton
	public static SettingsMenuController instance;
	
	/// <summary>
	/// Keeps the first instance as the singleton; any later one destroys its whole GameObject, not
	/// just this component.
	/// </summary>
	void Awake() {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
	}
	# endregion

    [SerializeField]
    Toggle toggleTutorial;
    [SerializeField]
    Toggle toggleHints;
    [SerializeField]
    Toggle toggleVR;
    [SerializeField]
    Toggle toggleVirtualNose;

    [SerializeField]
    Slider sliderVolumeAll;

    public bool loadSavegame;



    // Use this for initialization
    	void Start () {
        toggleVR.isOn = SettingsController.instance.GetVRMode();
        toggleTutorial.isOn = SettingsController.instance.useTutorials;
        toggleHints.isOn = SettingsController.instance.useHints;
        toggleVirtualNose.isOn = SettingsController.instance.useVirtualNose;
        Debug.Log("Settingscontroler::usevirtualNose = " + SettingsController.instance.useVirtualNose);
        sliderVolumeAll.value = SettingsController.instance.volume_all;
	}
	
	// Update is called once per frame
	void Update () {
        // Applies the slider every frame without saving; persisting is left to SlideVolumeAll, so
        // dragging is heard at once but only that callback writes the settings.
        SettingsController.instance.SetVolumeAll(sliderVolumeAll.value);
	}


    public void UseVRMode() {
        Debug.Log("Use VR-Mode");
        SettingsController.instance.SetVRMode(true);
        StartMenuController.instance.ViewModeChosen();
    }

    public void Use360()
    {
        Debug.Log("Use 360°-Mode");
        SettingsController.instance.SetVRMode(false);
        StartMenuController.instance.ViewModeChosen();
    }
   
    public void ToggleTutorials(bool _active)
    {
        // The bool argument is ignored and the toggle's own isOn is read instead, as in the other
        // toggle handlers.
        SettingsController.instance.SetTutorials(toggleTutorial.isOn);
    }

    public void ToggleHints(bool _active)
    {
        SettingsController.instance.SetHints(toggleHints.isOn);
    }

    public void ToggleVRMode(bool _active) {
        SettingsController.instance.SetVRMode(toggleVR.isOn);
    }

    public void ToggleVirtualNose(bool _active)
    {
        Debug.Log("toggle virtual nose");
        SettingsController.instance.SetVirtualNose(toggleVirtualNose.isOn);
    }

    public void SlideVolumeAll()
    {
        SettingsController.instance.SetVolumeAllAndSave(sliderVolumeAll.value);
    }

    public void StartVolumeIndicator()
    {
        AudioControllerMenu.instance.StartVolumeIndicator();
    }

}
