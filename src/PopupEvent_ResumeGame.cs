/*
 * Confirming the popup shows the GUI again and unpauses the game.
 */
using UnityEngine;

public class PopupEvent_ResumeGame : PopupEvent {
    public override void PerformEvent() {
        HUDController.instance.hideGUI = false;
        GameController.instance.paused = false;
    }
}
