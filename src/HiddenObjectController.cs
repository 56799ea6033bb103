/*
 * Runs the find-these-objects list. Every HiddenObject in the scene starts out uncollectable, up
 * to four random ones are shown and made collectable, and each collected one is replaced by the
 * next item from the remaining pool, in pool order. The list text is rebuilt every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class HiddenObjectController : MonoBehaviour {
	
	[SerializeField]
	private List<HiddenObject> hiddenObjectsList;
	[SerializeField]
	private TextMesh myGuiText;

	private List<HiddenObject> displayedObjectsList;
	private HiddenObjectDisplay hiddenobjectDisplay;

	private HiddenObject[] objects;

	private void Awake () {
		if (hiddenobjectDisplay == null) {
			hiddenobjectDisplay = GetComponent<HiddenObjectDisplay>();
		}
		// The serialized list is replaced here, so the pool comes only from the scene search and
		// never from inspector entries.
		hiddenObjectsList = new List<HiddenObject>();
		displayedObjectsList = new List<HiddenObject>();
		//Load Objects
		objects = FindObjectsOfType<HiddenObject>();
	}

	void Start(){
		//Add found items to List
		for(int i=0; i<objects.Length;i++){
			hiddenObjectsList.Add(objects[i]);
			objects[i].AllowCollection(false);
		}

//		Add random items
		int itemCount = Mathf.Min(hiddenObjectsList.Count, 4);
		for(int i=0; i<itemCount; i++){
			// Random.Range with ints excludes the upper bound, so Count lets every item be chosen.
			int number = Random.Range(0, hiddenObjectsList.Count);
			AddItem(hiddenObjectsList[number]);
			hiddenObjectsList.RemoveAt(number);
		}
	}

	void Update(){
		DisplayActiveList();
	}

	private void AddItem(HiddenObject _obj){
		displayedObjectsList.Add(_obj);
		hiddenobjectDisplay.CreateUiItems(_obj.itemName);
		_obj.AllowCollection(true);
	}

	public void RemoveItem(HiddenObject _obj){
		// The display index is read before the removal; it lines up because items enter both lists
		// together and leave at the same position.
		hiddenobjectDisplay.RemoveUiItem(displayedObjectsList.IndexOf(_obj));
		displayedObjectsList.Remove(_obj);
		UpdateList();
	}

	private void UpdateList(){
		if(hiddenObjectsList.Count>0){
			AddItem(hiddenObjectsList[0]);
			hiddenObjectsList.RemoveAt(0);
		}
	}
	
	private void DisplayActiveList(){
		myGuiText.text = "Find these Objects: \n";
		for(int i=0; i<displayedObjectsList.Count; i++){
			myGuiText.text += displayedObjectsList[i].itemName + "\n";
		}
	}
}
