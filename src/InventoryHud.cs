/*
 * Lays out inventory slots each time the HUD is enabled. It turns on at least minItems slots, or
 * one per item if there are more, and turns off the rest. It then turns its parent to the player's
 * yaw and fills the slots with the items' materials in list order. The slots are the
 * InventoryItemspot components found under the children in Awake.
 */
using UnityEngine;

public class InventoryHud : MonoBehaviour {

    private InventoryItemspot[] spots;

    [SerializeField]
    private InventoryController ic;

    [SerializeField]
    private int itemCount = 4;
    [SerializeField]
    private int minItems = 4;

    private int lines = -1;
    private int activeSlots = 0;
    private Vector3 startPosition;

    void Awake()
    {
        // Every child must hold an InventoryItemspot; one without leaves a null entry that
        // OnEnable would then use.
        spots = new InventoryItemspot[transform.childCount];

        for (int i = 0; i < transform.childCount; i++)
        {
            var spot = transform.GetChild(i).GetComponentInChildren<InventoryItemspot>();
            if (spot != null)
            {
                spots[i] = spot;
            }
        }
    }

    void OnEnable()
    {
        // For example, minItems 4 with 6 items gives 6 active slots, while 2 items still give 4.
        itemCount = Mathf.Max(minItems, ic.GetItemListSize());
        //spawn items
        lines = -1;
        activeSlots = 0;
        for (int i = 0; i < spots.Length; i++)
        {
            if (i < itemCount)
            {
                spots[i].gameObject.SetActive(true);
                activeSlots++;
                // lines ends as the number of full rows of three minus one: 4 slots give 0 and 6
                // give 1.
                if(activeSlots % 3 == 0) {
                    lines++;
                }
            } else {
                spots[i].gameObject.SetActive(false);
            }
            
        }

        Vector3 parentRot = transform.parent.transform.rotation.eulerAngles;
        Transform playerTransform = FindObjectOfType<Player>().transform;
        // Only yaw comes from the player; the parent's pitch and roll are kept.
        transform.parent.transform.rotation = Quaternion.Euler(new Vector3(parentRot.x, playerTransform.transform.rotation.eulerAngles.y, parentRot.z)); 

        UpdateInventory();
    }

    void OnDisable()
    {
    }

    private void UpdateInventory()
    {
        ic.ShowInventory();

        // Slot i shows item i; items past the last slot are not shown.
        for (int i = 0; i < ic.GetItemListSize() && i < spots.Length; i++)
        {
            // The reset comes first so that a slot whose SetItem returns early, such as for the
            // item in hand, shows the default material.
            spots[i].ResetItem();
            spots[i].SetItem(ic.GetItemInList(i), true);
        }

        ic.HideInventory();
    }

}
