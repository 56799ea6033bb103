/*
 * Shows a localized message on the HUD. Awake reads the key from HGLocalize and stores its
 * translation, and ShowText prefers an item-specific text when a matching item is held in the
 * inventory. Start shows the message automatically when showOnAwake is set, unless a level load
 * cleared canShowText.
 */
using UnityEngine;
using System;
using hg.ApiWebLanguageKit;

[RequireComponent (typeof(HGLocalize))]
public class Textmessage : MonoBehaviour {

	[HideInInspector]
	public string text;

	[SerializeField]
	private bool showOnAwake;
	[SerializeField]
	private string defaultText;
	[SerializeField]
	private ItemTextCombinations[] itemspecificTexts;

	public bool ignoreText;

	private InventoryController inventoryController;
	private Transform inventoryControllerTransform;
	private HUDController hudController;
	[SerializeField]
	public float displayTime = 6;
	private HGLocalize hgLocalize;
	private bool canShowText = true;

	private void Awake(){

		hudController = FindObjectOfType<HUDController> ();
		inventoryController = FindObjectOfType<InventoryController> ();
		inventoryControllerTransform = inventoryController.transform;

		hgLocalize = GetComponent<HGLocalize> ();
		defaultText = hgLocalize.localizationKey;
		text = galrerel.Language.Get(defaultText);
	}

	void OnLevelWasLoaded ()
	{
		canShowText = false;
	}
	
	private void Start(){
			
		if(showOnAwake && canShowText)
			ShowText();
	}

	public void ShowText(){
		// Skipped for texts marked ignoreText while a tutorial runs.
		if(ignoreText && TS_Controller.instance.tutorialActive)
			return;
		
		// Held items are the inventory's child objects, matched by name. The first match in child
		// order wins and is shown for a fixed 6 seconds instead of displayTime.
		if(itemspecificTexts.Length > 0){
			for(int c=0;c<inventoryControllerTransform.childCount;c++){
				for(int d=0;d<itemspecificTexts.Length;d++){
					GameObject heldItem = inventoryControllerTransform.GetChild (c).gameObject;
					if(heldItem.name == itemspecificTexts[d].item.name){
						hudController.ShowText (galrerel.Language.Get (itemspecificTexts[d].textKey), 6);
						return;
					}
				}
			}
		}
		hudController.ShowText (text, displayTime);
		canShowText = true;
	}

	public void Deactivate(){

	}

}

[Serializable]
public class ItemTextCombinations{
	public GameObject item;
	public string textKey;
}
