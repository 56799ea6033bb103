/*
 * On pointer release, applies the overall volume setting and stops the menu's volume indicator.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UISliderOnUp : MonoBehaviour, IPointerUpHandler
{

    public void OnPointerUp(PointerEventData eventData)
    {
        Debug.Log("Slider mouse up");
        SettingsMenuController.instance.SlideVolumeAll();
        AudioControllerMenu.instance.StopVolumeIndicator();
    }
}
