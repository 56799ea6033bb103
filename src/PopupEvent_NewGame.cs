using UnityEngine;

public class PopupEvent_NewGame : PopupEvent {
    MainMenuController mmc;

    /// <summary>
    /// With no save file to lose, the new game starts at once without showing the question.
    /// </summary>
    void Start() {
        // if no savefile has been saved press do it without asking the user
        if (!SaveLoadXML.SavefileExists()) {
            GetComponent<PopupController>().ClickYes();
        } 
    }


    public override void PerformEvent() {
        mmc = FindObjectOfType<MainMenuController>();
        mmc.StartNewGame();
    }
}
