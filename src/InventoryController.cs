/*
 * Keeps the player's carried items as GameObjects parented under this transform, with one optional
 * selectedItem held in view. AddItem hides an item rather than destroying it: it disables the
 * focus, collider and renderer and marks the HiddenObject collected. Removal moves the item under
 * the scene object named Trashcan and marks it trash. Selecting re-enables only that item's
 * renderer, and Update pins it at a fixed local pose every frame. ReAddItems rebuilds items by
 * name from loaded InventoryItem objects, and CleanInventory destroys everything held or trashed.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventoryController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several controllers exist, the last one to wake is the one held here.
    /// </summary>
    public static InventoryController instance;

    /// <summary>
    /// The item currently in hand, or null. RemoveItem and RemoveSelectedItem always clear it.
    /// </summary>
    public GameObject selectedItem;
    [SerializeField]
    private GameObject inventoryHud;

    [SerializeField]
    private int maxSize = 1;
    public int MaxSize
    {
        get
        {
            return maxSize;
        }
        private set
        {
            maxSize = value;
        }
    }

    private List<GameObject> ItemList = new List<GameObject>();

    /// <summary>
    /// Mirrors whether the HUD object is active, refreshed every frame in Update.
    /// </summary>
    public bool inventory;
    private AudioController audioController;
    private Transform trashcan;

    void Awake()
    {
        instance = this;

        // Children present at startup form the starting inventory. Each goes through AddItem, so
        // each needs FocusItem, Collider, HiddenObject and a child Renderer.
        int numItems = transform.childCount;
        ItemList = new List<GameObject>();
        if (transform.childCount > 0)
        {
            for (int j = 0; j < numItems; j++)
            {
                AddItem(transform.GetChild(j).gameObject);
            }
        }

        audioController = FindObjectOfType<AudioController>();

        // A scene object named Trashcan must be active at Awake; removed items are parented under
        // it.
        trashcan = GameObject.Find("Trashcan").transform;
    }

    void Start()
    {
        // HideInventoryHUD plays the close sound, so it also sounds once at scene start when a HUD
        // is assigned.
        HideInventoryHUD();
    }

    void Update()
    {
        if (selectedItem != null)
        {
            selectedItem.SetActive(true);
            // The pose is 0.4 forward on local z, with no rotation and a scale of 0.2 mirrored on
            // x. Because it is reapplied every frame, anything else that moves the held item is
            // overridden.
            selectedItem.transform.localPosition = new Vector3(0f, 0f, 0.4f);
            selectedItem.transform.localRotation = Quaternion.Euler(Vector3.zero);
            selectedItem.transform.localScale = new Vector3(-1, 1, 1) * 0.2f;
        }

        // The A key activates every stored item through ShowInventory; it does not open the HUD.
        if (Input.GetKeyDown(KeyCode.A))
        {
            ShowInventory();

        }

        if (inventoryHud != null) { inventory = inventoryHud.activeSelf; }
    }

    public void AddItem(GameObject _item)
    {
        ItemList.Add(_item);

        _item.transform.parent = transform;
        _item.transform.localPosition = Vector3.zero;

        // Strips "(Clone)" so that names match in the name comparisons in InventoryContainsItem
        // and ReAddItems. For example, "Key(Clone)" becomes "Key".
        _item.name = _item.name.Replace("(Clone)", string.Empty);

        _item.GetComponent<FocusItem>().enabled = false;
        _item.GetComponent<Collider>().enabled = false;
        _item.GetComponentInChildren<Renderer>().enabled = false;

        _item.GetComponent<HiddenObject>().collected = true;
    }

    public void RemoveItem(GameObject _item)
    {
        // The selection is cleared even when a different item is removed.
        selectedItem = null;
        ItemList.Remove(_item);
        // The item is moved under the trashcan but stays active and is not destroyed;
        // CleanInventory destroys the trashcan's children later.
        _item.transform.parent = this.trashcan;
        _item.GetComponent<HiddenObject>().trash = true;
        _item.GetComponentInChildren<Renderer>().enabled = false;
    }

    /// <summary>
    /// For items that were never added: ItemList is left untouched, both the trash and collected
    /// flags are set, and a missing renderer is tolerated.
    /// </summary>
    public void ItemIsTrash(GameObject _item)
    {
        _item.transform.parent = trashcan;
        _item.transform.localPosition = Vector3.zero;
        _item.GetComponent<HiddenObject>().trash = true;
        _item.GetComponent<HiddenObject>().collected = true;

        var ren = _item.GetComponentInChildren<Renderer>();
        if (ren != null) { ren.enabled = false; }
    }

    public void RemoveSelectedItem()
    {
        // When nothing is selected, Remove finds no entry and the list is unchanged; the null
        // check then skips the rest.
        ItemList.Remove(selectedItem);
        if (selectedItem != null)
        {
            selectedItem.transform.parent = this.trashcan;
            selectedItem.GetComponentInChildren<Renderer>().enabled = false;
            selectedItem.GetComponent<HiddenObject>().trash = true;
        }
        selectedItem = null;
    }

    public void StoreSelectedItem()
    {
        // Hides the held item and deselects it but keeps it in the list. A selection must exist.
        selectedItem.GetComponentInChildren<Renderer>().enabled = false;
        selectedItem = null;
    }

    public void SelectItem(string _name)
    {
        // The lookup uses the InventoryItem component's name, which is its GameObject's name, not
        // myName. An unknown name returns null, and the next line then throws.
        selectedItem = GetItem(_name);
        selectedItem.GetComponentInChildren<Renderer>().enabled = true;
    }

    public void SelectItem(int _id)
    {
        // Every item is deactivated first; the chosen one is reactivated by Update on the next
        // frame.
        for (int i = 0; i < ItemList.Count; i++)
        {
            ItemList[i].SetActive(false);
        }

        selectedItem = GetItem(_id);
        selectedItem.GetComponentInChildren<Renderer>().enabled = true;
    }

    public void SelectItem(GameObject _item)
    {
        selectedItem = _item;
        if (_item != null)
        {
            selectedItem.GetComponentInChildren<Renderer>().enabled = true;
        }
    }

    public List<GameObject> GetAllItems()
    {
        // Returns the live list, so changes made by a caller change the inventory itself.
        return ItemList;
    }

    public int GetItemListSize()
    {
        return ItemList.Count;
    }

    public GameObject GetItemInList(int index)
    {
        // The index must be below GetItemListSize().
        return ItemList[index];
    }

    private GameObject GetItem(int _id)
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i].GetComponent<InventoryItem>().id == _id)
            {
                return ItemList[i];
            }
        }

        return null;
    }

    private GameObject GetItem(string _name)
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i].GetComponent<InventoryItem>().name == _name)
            {
                return ItemList[i];
            }
        }

        return null;
    }

    public bool InventoryContainsItem(GameObject _item)
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            // Matches by name only, so a different instance with the same name counts as
            // contained.
            if (string.Compare(ItemList[i].name, _item.name) == 0)
            {
                return true;
            }
        }
        return false;
    }


    public void ShowInventory()
    {
        if (ItemList == null || ItemList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < ItemList.Count; i++)
        {
            GameObject item = ItemList[i];
            item.SetActive(true);
        }

        // Plays through the static AudioController instance, not the one cached in Awake.
        AudioController.instance.PlaySoundGeneric(GlobalSounds.OPENINVENTORY);
    }

    public void HideInventory()
    {
        if (ItemList == null || ItemList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < ItemList.Count; i++)
        {
            GameObject item = ItemList[i];
            if (item != selectedItem)
            {
            }
        }
    }

    public void HideInventoryHUD()
    {
        if (inventoryHud != null)
        {
            audioController.PlaySoundGeneric(GlobalSounds.CLOSEINVENTORY);
            inventoryHud.SetActive(false);
        }
    }

    /************************SAVE+LOAD*******************************************/
    public void ReAddItems(string _itemName, bool _isTrash)
    {
        // FindObjectsOfTypeAll also returns inactive objects and loaded assets such as prefabs, so
        // the first object whose name matches is used as the template.
        InventoryItem[] itemObjects = Resources.FindObjectsOfTypeAll<InventoryItem>();

        for (int i = 0; i < itemObjects.Length; i++)
        {
            if (itemObjects[i].gameObject.name == _itemName)
            {
                // An active scene object with that name is destroyed so that only the new clone
                // remains. Destroy takes effect at the end of the frame.
                GameObject existingItem = GameObject.Find(itemObjects[i].gameObject.name);
                if (existingItem != null) { Destroy(existingItem); }

                GameObject newItem = Instantiate(itemObjects[i].gameObject);
                AddItem(newItem);

                if (_isTrash)
                {
                    // A trash item is added and then removed, so it ends under the trashcan marked
                    // both collected and trash, and any selection is cleared.
                    RemoveItem(newItem);
                }

                // Only the first match is recreated for each call.
                return;
            }
        }
    }

    public void CleanInventory()
    {
        // Destroy is deferred to the end of the frame, so the trashcan's child list does not
        // change while this loop walks it.
        foreach (Transform t in this.trashcan)
        {
            Destroy(t.gameObject);
        }

        for (int i = 0; i < ItemList.Count; i++)
        {
            Destroy(ItemList[i]);
        }

        // Clearing the list keeps it from pointing at the destroyed items.
        ItemList.Clear();
    }
}
