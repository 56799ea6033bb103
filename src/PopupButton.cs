/*
 * Gaze-activated popup button. On Start, it finds the PopupController above it and a TextMesh
 * below it, and labels itself with the localized text for its button type. Gazing at the button
 * forwards that type to the controller.
 */
using UnityEngine;
using galrerel;

public class PopupButton : GazeEvent {
    [SerializeField] private PopupButtonType buttonType;
    TextMesh textMesh;
    PopupController popupController;

	// Use this for initialization
	void Start () {
        popupController = GetComponentInParent<PopupController>();
        textMesh = GetComponentInChildren<TextMesh>();

        // A type with no case here keeps whatever text the TextMesh already has.
        switch (buttonType) {
            case PopupButtonType.NO:
                textMesh.text = LocalizePopupText("T_GOOGLE_ANALYTICS_NO");
                break;
            case PopupButtonType.OK:
                textMesh.text = LocalizePopupText("T_GAMECENTER_OK");
                break;
            case PopupButtonType.YES:
                textMesh.text = LocalizePopupText("T_YES");
                break;
            case PopupButtonType.MAINMENU:
                textMesh.text = LocalizePopupText("T_POPUPBUTTON_MAINMENU");
                break;
        }
    }


    public override void OnGaze() {
        popupController.ButtonPressed(buttonType);
    }

    /// <summary>
    /// Both overrides are empty: a popup button ignores tour connections and waypoints.
    /// </summary>
    public override void SetUseTourConnections(bool _useConnections) {
        // nothing to do
    }

    public override void SetWaypoint(GameObject _waypoint) {
        // nothing to do
    }



    string LocalizePopupText(string _key) {
        return Language.Get(_key);
    }
}
