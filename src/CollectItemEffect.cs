/*
 * Plays a short pickup animation for a collected item. Start stores any selected inventory item,
 * parents this object in front of the head and runs CollectItem, which disables gaze and advances
 * state. Update turns state into a target point, first in front of the head and then below it. The
 * object also shrinks toward zero scale, and it is then destroyed and gaze restored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollectItemEffect : MonoBehaviour {

    [SerializeField]
    public float scaleFactor = 0.7f;

    Vector3 targetPosition;

    Transform head;

    int state;

    GazeController gazeController;

    bool scaleDown;

    InventoryController ic;

    void Start () {
        ic = FindObjectOfType<InventoryController>();
        if (ic.selectedItem != null)
        {
            ic.StoreSelectedItem();
        }

        gazeController = FindObjectOfType<GazeController>();

        head = FindObjectOfType<StereoController>().transform;
        // Placed 1.5 units ahead of the head before parenting, then turned 180 degrees about its
        // local up axis.
        transform.position = head.position + (head.forward * 1.5f);

        transform.parent = head;
        transform.localRotation = Quaternion.Euler(Vector3.up * 180f);
        transform.localScale = Vector3.one * scaleFactor;

        StartCoroutine(CollectItem());
        
    }
	
	void Update () {

        // CollectItem raises state to 1 inside Start, before the first Update, and to 2 after two
        // seconds.
        if (state == 1)
        {
            targetPosition = head.position + head.forward * 0.4f;
        }
        else if (state == 2)
        {
            targetPosition = head.position - head.up * 0.5f;
        }

        if(scaleDown)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, Time.deltaTime * 4f);
        }

        // A factor of deltaTime times 4 closes a fixed share of the gap each frame, about 6.7
        // percent at 60 frames per second, so the motion slows as it nears the target.
        transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * 4f);
	}

    IEnumerator CollectItem()
    {
        gazeController.SetCanGaze(false);

        state++;
        yield return new WaitForSeconds(2f);
        state++;
        scaleDown = true;
        yield return new WaitForSeconds(0.4f);

        gazeController.SetCanGaze(true);
        Destroy(gameObject);

    }

    IEnumerator SetTargetToCamera()
    {
        yield return new WaitForSeconds(0.15f);
        targetPosition = Camera.main.transform.position - Camera.main.transform.up * 0.4f;
    }

    IEnumerator DeleteObject()
    {
        yield return new WaitForSeconds(0.7f);
        Destroy(gameObject);
    }

}
