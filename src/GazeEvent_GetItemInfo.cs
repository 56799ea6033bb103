using UnityEngine;

/// <summary>
/// Gaze event for showing item info texts from item slots in the item slots panel.
/// </summary>
public class GazeEvent_GetItemInfo : GazeEvent {

	[SerializeField] InventoryItemspot itemslot;

	void Start () {
		if (itemslot == null) {
			itemslot = GetComponentInParent<InventoryItemspot> ();
		}

	}
	
	/// <summary>
	/// Quietly does nothing when there is no slot, the slot is empty, or its item has no text
	/// message.
	/// </summary>
	public override void OnGaze()
	{
		if (itemslot == null) {
			return;
		}
		GameObject obj = itemslot.GetItem ();
		if(obj == null) {
			return;
		}
		Textmessage textmsg = obj.GetComponent<Textmessage>();
		if (textmsg == null) {
			return;
		}
		textmsg.ShowText ();
	}
	
	public override void SetUseTourConnections(bool _useConnections)
	{
		
	}
	
	public override void SetWaypoint(GameObject _waypoint)
	{
		
	}
}
