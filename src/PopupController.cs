/*
 * Runs one popup's life. On Start, it marks that a popup exists, hides the inventory HUD and GUI,
 * writes into its TextMesh the text PopupLocalization set in Awake, and moves under the HUD. OK
 * and YES run the optional PopupEvent and then close; NO closes at once without the event. Closing
 * clears those flags and destroys the object after destroyDelay.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(PopupLocalization))]
public class PopupController : MonoBehaviour {
    [SerializeField] public string text;
    [SerializeField] private TextMesh textMesh;

    [SerializeField] PopupEvent popupEvent;
    [SerializeField] float destroyDelay;

    
    public FocusItem focusItem;


	// Use this for initialization
	void Start () {
        GazeController.instance.popupExists = true;

        if (InventoryController.instance != null) {
            InventoryController.instance.HideInventoryHUD();
        }

        if (textMesh != null) {
            textMesh.text = text;
        }

        HUDController.instance.hideGUI = true;

        transform.localRotation = Quaternion.identity;
        // Reparenting keeps the world position, so localPosition is zeroed afterwards to place the
        // popup at the HUD's origin.
        transform.parent = HUDController.instance.transform;
        transform.localPosition = Vector3.zero;
        OnScreenText.instance.DisplayText(false);
	}

    public void ButtonPressed(PopupButtonType type) {
        switch (type) {
            case PopupButtonType.OK:
                ClickYes();
                break;
            case PopupButtonType.YES:
                ClickYes();
                break;
            case PopupButtonType.NO:
                ClickNo();
                break;
        }
    }

    public void ClickYes() {
        if (popupEvent != null) {
            popupEvent.PerformEvent();
        }
        
        ClosePopup();
    }

    public void ClickNo() {
        // With zero delay, the popup is removed at once; a confirmed popup instead waits
        // destroyDelay seconds.
        destroyDelay = 0;
        ClosePopup();
    }

    private void ClosePopup() {
        GazeController.instance.popupExists = false;

        if (focusItem != null) {
            focusItem.ClosePopup();
        }

        HUDController.instance.hideGUI = false;

        Destroy(gameObject, destroyDelay);
    }

    /// <summary>
    /// Both OnDestroy and OnDisable show the on-screen text again that Start hid.
    /// </summary>
    void OnDestroy() {
        OnScreenText.instance.DisplayText(true);
    }
    void OnDisable() {
        OnScreenText.instance.DisplayText(true);
    }

}
