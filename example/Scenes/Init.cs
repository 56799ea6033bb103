using UnityEngine;
using static Build;

/// <summary>
/// Scene 0, "Init": what lives across scenes.
/// </summary>
static class InitScene
{
    public static void Create()
    {
        GameObject info = Obj("GameInfo");
        // The scene names come from GameHost's constants, so they match the names Start registers.
        Add<GameInfo>(info, "sceneName_StartMenu", GameHost.StartMenu, "sceneName_Level1", GameHost.Level1, "sceneName_GameEnd", GameHost.GameEnd);

        Add<AppInitialization>(Obj("AppInitialization"));

        GameObject controller = Obj("GameController");
        // The trash lies out of the player's reach, far below the dungeon.
        Add<GameController>(controller, "Trashcan", Obj("Trashcan", controller.transform, new Vector3(0, -100, 0)).transform,
            "pausePopup", Prefabs.PausePopup, "quitPopup", Prefabs.QuitPopup);
        Add<SaveLoadHandler>(controller);
        Add<ScoreController>(controller);

        Add<SettingsController>(Obj("SettingsController"));
        Add<AudioListenerHandler>(Obj("AudioListenerHandler"), "audioListener", Prefabs.AudioListener);
        Obj("AudioListenerInstance").AddComponent<AudioListenerInstance>();
        Add<ExpensionFileController>(Obj("ExpensionFileController"), "useExpensionFile", true);

        GameObject camera = Obj("Main Camera");
        // It is tagged "MainCamera" so that Camera.main returns it.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
    }
}
