/*
 * Holds serialized references to a head transform and to open and closed bag objects, and finds
 * the scene's InventoryController on Awake.
 */
using UnityEngine;

public class InventoryBag : MonoBehaviour {

    [SerializeField]
    private Transform head;

    private InventoryController ic;

    [SerializeField]
    private GameObject bagOpen;

    [SerializeField]
    private GameObject bagClose;

    void Awake() {
        ic = FindObjectOfType<InventoryController>();
    }

}
