/*
 * A collectible item in the scene: collecting it spawns effects, takes it off the active search
 * list, and after a short delay passes it to the inventory or, for gold and items set to skip the
 * inventory, to the trash, while a sound plays and gold adds its score. HiddenObjectController
 * switches collection on and off through the gaze trigger on the same object.
 */
using UnityEngine;
using System.Collections;

public class HiddenObject : MonoBehaviour {

	[SerializeField]
	public string itemName;
	[Tooltip ("Score is only counted for golden items")]
	[SerializeField]
	public int score;
	[SerializeField]
	public GameObject prefab;
	[SerializeField]
	public HiddenObjectType type;

	[SerializeField]
	[Header("COLLECT SOUND")]
	private GlobalSounds sfx;
	        
	private GazeEvent_HiddenObjectTrigger gazeEvent;
	private GameObject collectFx;
	private GameObject collectItemFx;
	public bool collected=false;
	public bool trash;

	private Textmessage textmessage;
	[SerializeField]
	private bool ignoreInventory = false;

	/// <summary>
	/// The effect prefabs come from Resources; Collect skips all visual work when the first one is
	/// missing.
	/// </summary>
	private void Awake () {
		collectFx = UnityEngine.Resources.Load<GameObject>("Prefabs/Dungeon/CollectEffect");
		collectItemFx = UnityEngine.Resources.Load<GameObject>("Prefabs/Dungeon/CollectItemEffect");
		gazeEvent = GetComponent<GazeEvent_HiddenObjectTrigger>();
		textmessage = GetComponent<Textmessage> ();
		//ignore inventory for gold
		if (type == HiddenObjectType.GOLD) {
			ignoreInventory =true;
		}
	}
    

	public void Collect () {

		// Stays 0 when there is no effect prefab, so the hand-off is not delayed.
		float delayTimer= 0;

		if (collectFx != null) {
			GameObject clone = Instantiate (collectFx);
			clone.transform.position = transform.position;
			clone.transform.LookAt(Camera.main.transform);
			Destroy (clone, 2f);

			LookToCamera _lookCamera = GetComponent<LookToCamera>();
			if(_lookCamera != null){
				_lookCamera.Stop();
			}

			GameObject cloneItemFx = Instantiate (collectItemFx);
			cloneItemFx.transform.position = transform.position;
			CollectItemEffect _itemFx = cloneItemFx.GetComponent<CollectItemEffect>();
			if(_itemFx != null){
				//If Item is gold
				if(type == HiddenObjectType.GOLD){
					// Gold gets a smaller item effect, and the HUD shows the localised gold label
					// plus the score for 3 seconds.
					_itemFx.scaleFactor = 0.4f;
					HUDController.instance.ShowText(galrerel.Language.Get("T_GOLD") + " +" + score, 3f);
				}
			}

			//send Analytics
			if(type == HiddenObjectType.REGULAR){
				AnalyticsController.AddAnalyticsDataToQueue(ProgressType.ITEM,
				                                            AnalyticsController.CATEGORY_PROGRESS,
				                                            AnalyticsController.ACTION_ITEMS_COLLECTED,
				                                            itemName, 1);
			}

			//Set Collect Material
			Renderer cloneItemRenderer = cloneItemFx.GetComponentInChildren<Renderer>();
			Renderer thisItemRenderer = GetComponentInChildren<Renderer>();
			// The item effect takes this item's material, so it looks like the item that was
			// picked up.
			cloneItemRenderer.material = thisItemRenderer.material;

			delayTimer = 0.1f;
            }
		// Set before the list update and the delayed hand-off, so any check made during the delay
		// already sees the item as taken.
		collected = true;
		RemoveItem();
		StartCoroutine (ItemCollected(delayTimer));
                }

	/// <summary>
	/// Takes the collected item off the search list, where there is one.
	/// </summary>
	public void RemoveItem(){
		HiddenObjectController searchList = FindObjectOfType<HiddenObjectController>();
		if (searchList != null) {
			searchList.RemoveItem(this);
		}
	}

	public void AllowCollection(bool _allow){
		gazeEvent.canBeCollected = _allow;
	}

	/// <summary>
	/// Runs after the delay chosen in Collect; only REGULAR plays the configured sound and only
	/// GOLD raises the score, so other types get neither.
	/// </summary>
	IEnumerator ItemCollected(float _timer){
		yield return new WaitForSeconds(_timer);
		// Inventory items are handed to the InventoryController; the rest go to the trash, where a
		// save still finds them as collected.
		if (!ignoreInventory) {
			InventoryController inventory = FindObjectOfType<InventoryController> ();
			inventory.AddItem (gameObject);
		} else {
			InventoryController.instance.ItemIsTrash(gameObject);
		}
			
		switch (type) {
		case HiddenObjectType.REGULAR:
			AudioController.instance.PlaySoundGeneric(sfx);
			break;
		case HiddenObjectType.GOLD:
			AudioController.instance.PlayCollectGoldSound();
			ScoreController.instance.IncreaseScore(score);
			break;
		}
	}
		
}
