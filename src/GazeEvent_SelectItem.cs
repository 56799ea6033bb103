/*
 * Handles a gaze on an inventory slot according to what is held. With an item held and the slot
 * full, it first tries a combination, then shows a combine text from either item. With an item
 * held and the slot empty, it stores the held item there. With nothing held, it selects the slot's
 * item. The inventory is hidden afterwards unless a combination or a text returned early.
 */
using UnityEngine;

/// <summary>
/// Gaze event for item slots.
/// </summary>
public class GazeEvent_SelectItem : GazeEvent {
	[SerializeField] GameObject item;
	private InventoryController inventoryController;

	public override void OnGaze()
	{
		Click();
		InventoryItem[] selectedInventoryItems = null;
		if (inventoryController == null)
		{
			inventoryController = FindObjectOfType<InventoryController>();
		}

		InventoryItemspot itemSpot = GetComponent<InventoryItemspot> ();

		if (inventoryController.selectedItem != null)
		{
			selectedInventoryItems = inventoryController.selectedItem.GetComponents<InventoryItem>();
		}
		item = itemSpot.GetItem ();

		if (inventoryController != null)
		{
			if (inventoryController.selectedItem != null)
			{
				if (selectedInventoryItems != null && item != null)
				{
					for (int i = 0; i < selectedInventoryItems.Length; i++)
					{
						if (selectedInventoryItems[i] != null)
						{
							// A successful combination clears this slot and returns before the
							// inventory is hidden.
							if (selectedInventoryItems[i].itemType == ItemType.COMBINATION && selectedInventoryItems[i].CheckCombination(item))
							{
								itemSpot.ResetItem();
								return;
							}
						}
					}
				}
				if (item != null)
				{
					// Texts on the held item are checked before texts on the slot's item; the
					// first name match is shown and ends the gaze.
					CombineItemText[] combineItemTexts = inventoryController.selectedItem.GetComponents<CombineItemText>();
					for (int i = 0; i < combineItemTexts.Length; i++) {
						
						if (combineItemTexts[i].combinationObject.name == item.name)
						{
							combineItemTexts[i].ShowCombineItemText();
							return;
						}
					}
					CombineItemText[] slotCombineItemTexts = item.GetComponents<CombineItemText>();
					for (int i = 0; i < slotCombineItemTexts.Length; i++)
					{
						
						if (slotCombineItemTexts[i].combinationObject.name == inventoryController.selectedItem.name)
						{
							slotCombineItemTexts[i].ShowCombineItemText();
							return;
						}
					}
				}
				else if (item == null)
				{
					itemSpot.SetItem (inventoryController.selectedItem, false);
					inventoryController.StoreSelectedItem();
				}
			}
			else
			{
				// selectedItem is null in this branch, so SetItem receives null after the slot's
				// item has been selected.
				GameObject storedItem = inventoryController.selectedItem;
				inventoryController.SelectItem(item);
				itemSpot.ResetItem();
				itemSpot.SetItem (storedItem, false);
			}
		}

		inventoryController.HideInventory ();
	}
	
	public override void SetWaypoint(GameObject _waypoint)
	{
		
	}
	public override void SetUseTourConnections(bool _useConnections)
	{
		
	}
}
