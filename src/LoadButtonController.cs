/*
 * After each frame's updates, asks SaveLoadXML whether a savefile exists and shows the load button
 * only when one does.
 */
using UnityEngine;

public class LoadButtonController : MonoBehaviour {
    [SerializeField] GameObject button;
    public bool savefileExists;


	// Update is called once per frame
    void LateUpdate() {
        savefileExists = SaveLoadXML.SavefileExists();
        if (button != null) {
            button.SetActive(savefileExists);
        }
	}
}
