/*
 * Each Activate waits popupDelay seconds, then instantiates the popup prefab and re-enables gaze
 * through the GazeController singleton. At most one popup exists, since currentPopup must be null
 * or destroyed first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Event_CreatePopup : UseableObject
{
    [SerializeField]
    float popupDelay = 10;

    [SerializeField]
    GameObject popup;

    GameObject currentPopup;

    public override void Activate()
    {
        StartCoroutine(CreatePopup(popupDelay));
    }

    public override void Deactivate()
    {
    }

    IEnumerator CreatePopup(float _delay)
    {
        yield return new WaitForSeconds(_delay);

        if (popup != null && currentPopup == null)
        {
            currentPopup = Instantiate(popup);
            GazeController.instance.SetCanGaze(true);
        }
    }
	
}
