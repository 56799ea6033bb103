/*
 * Data for one inventory item plus its combination rule. When the other item's name equals
 * combinationItem's name, both items go to the trashcan and a clone of resultItem is added and
 * selected.
 */
using System;
using UnityEngine;

public class InventoryItem : MonoBehaviour
{
    public ItemType itemType;
    public int id;
    public string myName;
    public GameObject item;

    public GameObject combinationItem;
    public GameObject resultItem;

    public bool collected;

    private InventoryItem(int _id, string _name)
    {
        id = _id;
        myName = _name;
    }

    public bool CheckCombination(GameObject _other)
    {
        // Comparing by name lets combinationItem be a prefab whose name matches the stripped clone
        // names. combinationItem must be assigned.
        if (_other.name == combinationItem.name)
        {
            TransformItems(this.gameObject, _other);
            return true;
        }
        else
        {
            return false;
        }
    }

    private void TransformItems(GameObject thisItem, GameObject otherItem)
    {
        InventoryController ic = FindObjectOfType<InventoryController>();

        // Each RemoveItem clears the selection, so the result is the only item selected
        // afterwards.
        ic.RemoveItem(otherItem);
        ic.RemoveItem(thisItem);

        GameObject resultObj = Instantiate(resultItem);
        resultObj.name = resultObj.name.Replace("(Clone)", string.Empty);
        ic.AddItem(resultObj);

        ic.SelectItem(resultObj);

        AudioController.instance.PlaySoundGeneric(GlobalSounds.COMBINEITEM);
    }
}
