/*
 * Keeps one UI entry per shown item name, stacked downward under this object.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class HiddenObjectDisplay : MonoBehaviour {

	[SerializeField]
	private GameObject uiHiddenobjectPrefab;

	[SerializeField]
	private List<GameObject> UiObjectsList;

	public void CreateUiItems(string _itemName){
		if(uiHiddenobjectPrefab != null){
			GameObject obj = Instantiate(uiHiddenobjectPrefab);
			obj.GetComponentInChildren<Text>().text = _itemName;
			obj.transform.parent = transform;
			UiObjectsList.Add(obj);
			obj.transform.localPosition = Vector3.down * (40* UiObjectsList.Count -1) ;
		}
	}

	public void RemoveUiItem(int number){
		// The entry leaves the list at once but is destroyed 0.2 s later, so the remaining entries
		// close the gap on the next frame.
		Destroy(UiObjectsList[number], 0.2f);
		UiObjectsList.RemoveAt(number);
	}

	private void Update(){
		for(int i=0; i < UiObjectsList.Count; i++){
			// Each frame, entry i sits at y = 80 - 40i, so the third entry lands at 0.
			UiObjectsList[i].transform.localPosition = Vector3.up * 80 + Vector3.down * (40 * i);
		}
	}
}
