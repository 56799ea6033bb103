using UnityEngine;
using static Build;

/// <summary>
/// Scene 3, "GameEnd": the gold the player found, and a popup back to the menu that ends the saved
/// game.
/// </summary>
static class GameEndScene
{
    public static void Create()
    {
        Level1Scene.PlayerRig();
        Object.DestroyImmediate(GameObject.Find("GoldDisplay"));
        Label("Score", null, null, new Vector3(0, 2, 3)).gameObject.AddComponent<DisplayScore>();
        Obj("Heartbeat").AddComponent<binIchDa>();
        GameObject popup = Prefabs.GazePopup("PopupGameEnd", PopupText.GAMEEND, p => Add<PopupEvent_MainMenu>(p, "gameEnd", true));
        Object.DestroyImmediate(popup.transform.Find("ButtonNo").gameObject);
        Set(popup.transform.Find("ButtonYes").GetComponent<PopupButton>(), "buttonType", PopupButtonType.OK);
    }
}
