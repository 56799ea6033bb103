/*
 * Returns to scene index 1 after a popup is confirmed, and deletes the savefile first when gameEnd
 * is set. If an EyeController exists, it hides the listed objects and the crosshair, stops gaze
 * input, clears the trashcan and closes the eyes. It then shows the loading screen a second later.
 */
using UnityEngine;
using System.Collections;

public class PopupEvent_MainMenu : PopupEvent {
    [SerializeField] bool gameEnd;

    [SerializeField] GameObject[] deactivateObjects;

    public override void PerformEvent() {
        if (gameEnd) {
            SaveLoadXML.DeleteSavefile();
        }

        StartCoroutine(LoadMainMenu());
    }

    IEnumerator LoadMainMenu() {
        EyeController ec = FindObjectOfType<EyeController>();

        if (ec != null) {
            for (int i = 0; i < deactivateObjects.Length; i++) {
                deactivateObjects[i].SetActive(false);
            }

            HUDController.instance.ShowCrosshair(false);
            GazeController.instance.SetCanGaze(false);

            GameController.instance.ClearTrashcan();
            ec.CloseEyes();
            yield return new WaitForSeconds(1f);
            Debug.Log("loadMainmenu showLoading");
            ec.ShowLoading(true);
        }
        
        yield return new WaitForSeconds(1f);
        // Loaded after the final one-second wait, whether or not an EyeController was found.
        Application.LoadLevel(1);
    }
}
