/*
 * When GoldFound is called, queues a gold-found analytics entry named after the object and its
 * unique ID.
 */
using UnityEngine;

using hginternal;
using galrerel;

public class ChestGold : MonoBehaviour 
{
	#region Vars
	
	private string id;

	#endregion
	
	#region Unity Delegates

	void Awake()
	{
		UniqueID uID = GetComponent<UniqueID>();
		if(uID != null)
		{
			id = uID.GetId().ToString();
		}
			
		else
		{
			// Used in the entry name when the object has no UniqueID component.
			id = "no Unique ID found";
		}
	}

	#endregion
	
	#region Public Interface
	
	public void GoldFound()
	{
		AnalyticsController.AddAnalyticsDataToQueue(ProgressType.INFO, AnalyticsController.CATEGORY_GOLD, AnalyticsController.ACTION_GOLDFOUND, gameObject.name + " " + id, 1);
	}
	
	#endregion
}
