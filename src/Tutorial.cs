/*
 * Shows the localized hint for its situation for 3 seconds, using the key that TutorialController
 * hands out once per configured entry.
 */
using UnityEngine;
using hg.ApiWebLanguageKit;

[System.Serializable]
public class Tutorial : MonoBehaviour {

	[SerializeField]
	private TutorialSituation tutorial;
	private HUDController hudController;

	private void Awake(){
		hudController = FindObjectOfType<HUDController> ();
	}

	public void ShowTutorial(){
		string key = TutorialController.instance.GetKey (tutorial);
		string text = galrerel.Language.Get (key);
		hudController.ShowText (text, 3);
	}

}
