using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pressing the slider shows the volume indicator; the log text says up, but this handles the
/// pointer down.
/// </summary>
public class UISliderOnDown : MonoBehaviour, IPointerDownHandler {
    
   /// <summary>
   /// triggers audiocontroller visual sound indicator method
   /// </summary>
   /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("Slider mouse up");
        AudioControllerMenu.instance.StartVolumeIndicator();
    }
}
