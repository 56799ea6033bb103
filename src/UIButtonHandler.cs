/*
 * Forwards pointer down and up on its UI element to StartMenuController, which suspends swiping
 * while the element is pressed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButtonHandler : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{

    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("Button Down");
        StartMenuController.instance.ButtonDown();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Debug.Log("Button Up");
        StartMenuController.instance.ButtonUp();
    }
}
