/*
 * One HUD slot. It shows an item by copying the item's child mesh material onto the slot's first
 * child renderer, and keeps the item so GetItem can hand it back with a sound. ResetItem restores
 * the default material and hides the help button; it runs whenever the slot is disabled.
 */
using UnityEngine;

public class InventoryItemspot : MonoBehaviour
{
    [SerializeField]
    private GameObject item;
    [SerializeField]
    private MeshRenderer image;

    [SerializeField]
    private Material defaultMaterial;

    [SerializeField]
    private GameObject helpButton;

    private InventoryController ic;


    void Awake()
    {
        if (helpButton == null)
        {
            // When found, helpButton is this slot's own GameObject, so ResetItem deactivates the
            // slot and SetItem activates it.
            GazeEvent_GetItemInfo gei = GetComponent<GazeEvent_GetItemInfo>();
            if (gei != null)
            {
                helpButton = gei.gameObject;
            }
        }
    }

    void OnEnable()
    {
        ic = InventoryController.instance;
    }

    void OnDisable()
    {
        ResetItem();
    }

    public void SetItem(GameObject _item, bool _init)
    {
        // ic is normally set in OnEnable; this covers a call made before the slot has been
        // enabled.
        if(ic == null) {
            ic = FindObjectOfType<InventoryController>();
        }

        if (_item == null)
        {
            return;
        }

        // During the initial fill, the item in hand is left out of the slots.
        if (_init && _item == ic.selectedItem)
        {
            return;
        }

        item = _item;
        // The image is always refetched from the first child, replacing the serialized reference.
        image = transform.GetChild(0).GetComponent<MeshRenderer>();
        image.material = item.GetComponentInChildren<MeshRenderer>().material;


        // The sound plays only when an item is placed outside the initial fill.
        if (!_init)
        {
            AudioController.instance.PlaySoundGeneric(GlobalSounds.ITEMININVENTORY);
        }

        if (helpButton != null) { helpButton.SetActive(true); }
    }

    public GameObject GetItem()
    {
        // The sound plays on every call, even when the slot is empty.
        AudioController.instance.PlaySoundGeneric(GlobalSounds.ITEMFROMINVENTORY);

        return item;
    }

    public void ResetItem()
    {
        item = null;
        image = transform.GetChild(0).GetComponent<MeshRenderer>();
        image.material = defaultMaterial;

        if (helpButton != null) { helpButton.SetActive(false); }
    }
}
