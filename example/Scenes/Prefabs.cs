/*
 * Builds the shared prefab assets once through Engine.Asset: an audio listener, pause and quit
 * popups, two collect effects and a VR camera rig. Assets created with a path are only registered
 * there; the rest are kept in the static fields for scenes to hand to components. Both GazePopup
 * overloads end in the public one, which adds the text, the popup's event, a PopupController and
 * two gaze buttons.
 */
using UnityEngine;
using static Build;

/// <summary>
/// The prefabs the scenes reference and the ones the scripts load from Resources, built once as
/// assets.
/// </summary>
static class Prefabs
{
    /// <summary>
    /// StartMenuScene passes VRCamera to its StartMenuController.
    /// </summary>
    public static GameObject AudioListener, PausePopup, QuitPopup, VRCamera;

    public static void Create()
    {
        AudioListener = Engine.Asset(null, () =>
        {
            GameObject go = Obj("AudioListener");
            go.AddComponent<UnityEngine.AudioListener>();
            return go;
        });
        // The bool selects the popup's event: false resumes the game, true returns to the main
        // menu.
        PausePopup = Engine.Asset(null, () => GazePopup("PopupPause", PopupText.PAUSE, false));
        QuitPopup = Engine.Asset(null, () => GazePopup("PopupQuit", PopupText.QUIT, true));
        Engine.Asset("Prefabs/Dungeon/CollectEffect", () => Obj("CollectEffect"));
        Engine.Asset("Prefabs/Dungeon/CollectItemEffect", () =>
        {
            GameObject effect = Obj("CollectItemEffect");
            effect.AddComponent<CollectItemEffect>();
            Box("Image", effect.transform, Vector3.zero, 0.01f).GetComponent<BoxCollider>().enabled = false;
            return effect;
        });
        VRCamera = Engine.Asset(null, () =>
        {
            GameObject rig = Obj("VRCamera");
            GameObject head = Obj("Head", rig.transform);
            head.AddComponent<Camera>();
            head.AddComponent<CardboardHead>();
            Add<IntroCardboardHelper>(rig, "cardboardHead", head.transform);
            return rig;
        });
    }

    /// <summary>
    /// An in-game popup: its text and two gaze buttons close before the eyes, within the popup's
    /// short gaze ray.
    /// </summary>
    static GameObject GazePopup(string name, PopupText text, bool toMainMenu)
    {
        // The cast gives both branches of the conditional one type, PopupEvent; without it the two
        // component types have no common type for the expression.
        return GazePopup(name, text, popup => toMainMenu ? (PopupEvent)popup.AddComponent<PopupEvent_MainMenu>() : popup.AddComponent<PopupEvent_ResumeGame>());
    }

    public static GameObject GazePopup(string name, PopupText text, System.Func<GameObject, PopupEvent> addEvent)
    {
        GameObject popup = Obj(name);
        Add<PopupLocalization>(popup, "textPreset", text);
        // The event is added before the PopupController so that it can be passed as its
        // popupEvent.
        PopupEvent popupEvent = addEvent(popup);
        Add<PopupController>(popup, "textMesh", Label("Text", popup.transform, null, new Vector3(0, 0.05f, 0.3f)), "popupEvent", popupEvent, "destroyDelay", 3f);
        // The yes and no buttons sit symmetrically at x -0.06 and 0.06, level with each other
        // below the text.
        GazeButton("ButtonYes", popup.transform, PopupButtonType.YES, new Vector3(-0.06f, -0.04f, 0.3f));
        GazeButton("ButtonNo", popup.transform, PopupButtonType.NO, new Vector3(0.06f, -0.04f, 0.3f));
        return popup;
    }

    static void GazeButton(string name, Transform parent, PopupButtonType type, Vector3 position)
    {
        GameObject button = Box(name, parent, position, 0.05f);
        Add<PopupButton>(button, "buttonType", type);
        Add<FocusItem>(button, "gazeTime", GazeTime.SHORT);
        Label("Label", button.transform, null);
    }
}
