/*
 * Base for actions a popup runs when confirmed; PopupController calls PerformEvent on OK or YES.
 */
using UnityEngine;

public abstract class PopupEvent : MonoBehaviour {

    public abstract void PerformEvent();
}
