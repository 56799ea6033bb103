/*
 * Builds the start menu scene: a camera with eyelid and loading overlays, the menu controller and
 * its audio, three pages of buttons placed around the camera, four popups, and the gaze menu
 * behind the player. Button lambdas call into the StartMenuController, which is created last
 * because it needs every page and popup. GazeMenu reuses Level1Scene's gaze head and sound pool,
 * so gaze items work here as in the dungeon.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Scene 1, "StartMenu": the camera turns between three pages; four popups; the intro's camera
/// animation before the first level.
/// </summary>
static class StartMenuScene
{
    public static void Create()
    {
        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        Camera cam = camera.AddComponent<Camera>();
        Animator camAnimator = camera.AddComponent<Animator>();
        // The animator is added disabled and handed to the controller as camAnimator.
        camAnimator.enabled = false;

        Obj("DeviceRotation", camera.transform).AddComponent<CompensateDeviceDefaultRotation>();
        GameObject eyes = Obj("Eyes", camera.transform, new Vector3(0, 0, 0.3f));
        GameObject loadingVR = Obj("LoadingVR", eyes.transform);
        // The loading frames alternate two materials on the renderer of a small box under the VR
        // loading object.
        Add<Frameanimation>(loadingVR, "frames", new[] { Material("VRFrame1"), Material("VRFrame2") },
            "renderer", Box("Frame", loadingVR.transform, Vector3.zero, 0.1f).GetComponent<Renderer>());
        Add<EyeController>(eyes, "upperLid", Obj("UpperLid", eyes.transform).transform, "lowerLid", Obj("LowerLid", eyes.transform).transform,
            "loadingObj", Label("Loading", eyes.transform, "T_LOADING").gameObject, "loadingVRObj", loadingVR,
            "loadingNOCB", Label("LoadingNoCardboard", eyes.transform, "T_PREPARE_VR").gameObject);

        GameObject menu = Obj("StartMenuController");
        Obj("VolumeHandler").AddComponent<VolumeHandler>();
        GameObject events = Obj("EventSystem");
        events.AddComponent<EventSystem>();
        menu.AddComponent<TouchInputController>();
        menu.AddComponent<AudioSource>();
        Add<AudioControllerMenu>(menu, "buttonPress", Clip("ButtonPress", 0.2f), "buttonRelease", Clip("ButtonRelease", 0.2f),
            "volumeIndicator", Clip("VolumeIndicator", 0.5f));

        TextMesh title = Label("Title", null, "T_APPNAME", new Vector3(0, 2, 4));

        GameObject main = Obj("MainMenu", null, new Vector3(0, 0, 4));
        // smc is null here. The lambdas capture the variable, not its value, and read it only on
        // click, after the controller is assigned at the end of Create.
        StartMenuController smc = null;
        Button(main.transform, "ButtonNewGame", "T_NEWGAME", () => smc.StartNewGame());
        // The continue button is kept because it becomes the controller's buttonLoadGame and gets
        // a ButtonTextColor.
        Button continueButton = Button(main.transform, "ButtonContinue", "T_CONTINUE", () => smc.ContinueButton());
        continueButton.gameObject.AddComponent<ButtonTextColor>();
        Button(main.transform, "ButtonInfo", "T_INFO_HEADER", () => smc.ShowInfo());
        Button(main.transform, "ButtonPrivacy", "T_INFO_PRIVACY_POLICY", () => smc.OpenPrivacy());

        // The settings page sits at x 4 and the how-to page at x -4, to either side, while the
        // main page sits at z 4 in front.
        GameObject settings = Obj("Settings", null, new Vector3(4, 0, 0));
        SettingsMenuController smc2 = settings.AddComponent<SettingsMenuController>();
        Slider volume = Obj("SliderVolume", settings.transform).AddComponent<Slider>();
        volume.gameObject.AddComponent<UISliderOnDown>();
        volume.gameObject.AddComponent<UISliderOnUp>();
        // The four toggles each forward their value to a method on smc2, and the volume slider
        // goes in as sliderVolumeAll.
        Add<SettingsMenuController>(settings,
            "toggleTutorial", Toggle("ToggleTutorial", settings.transform, "T_TUTORIAL", v => smc2.ToggleTutorials(v)),
            "toggleHints", Toggle("ToggleHints", settings.transform, "T_HINTS", v => smc2.ToggleHints(v)),
            "toggleVR", Toggle("ToggleVR", settings.transform, "T_VRMODE", v => smc2.ToggleVRMode(v)),
            "toggleVirtualNose", Toggle("ToggleVirtualNose", settings.transform, "T_VIRTUALNOSE", v => smc2.ToggleVirtualNose(v)),
            "sliderVolumeAll", volume);
        UIText("Header", settings.transform, "T_SETTINGS");

        GameObject howTo = Obj("HowToPlay", null, new Vector3(-4, 0, 0));
        HowToPlayController htp = Add<HowToPlayController>(howTo,
            "urlTutorialAndroidVR", "https://studio.example/tutorial/vr", "urlTutorialAndroid360", "https://studio.example/tutorial/360",
            "urlTutorialIosVR", "https://studio.example/tutorial/ios-vr", "urlTutorialIos360", "https://studio.example/tutorial/ios-360");
        UIText("Header", howTo.transform, "T_HOWTOPLAY");
        Button(howTo.transform, "ButtonCardboard", "T_ABOUTCARDBOARD", () => htp.URLOpenCardboard());
        Button(howTo.transform, "ButtonTutorialVR", "T_VIDEO_TEXT", () => htp.OpenVideoTutorialVR());
        Button(howTo.transform, "ButtonTutorial360", "T_VIDEO_TEXT_2", () => htp.OpenVideoTutorial360());

        GameObject newGame = Popup("PopupNewGame", "T_POPUP_NEWGAME");
        Button(newGame.transform, "NewGameYes", "T_YES", () => smc.ShowVRPopup());
        Button(newGame.transform, "NewGameNo", "T_NO", () => smc.CloseNewGamePopup());
        GameObject vr = Popup("PopupVR", "T_POPUP_USECARDBOARD");
        // The VR popup's first two buttons call the static SettingsMenuController.instance rather
        // than smc2.
        Button(vr.transform, "ButtonVR", "T_VRMODE", () => SettingsMenuController.instance.UseVRMode());
        Button(vr.transform, "Button360", "T_VRHARDWARE", () => SettingsMenuController.instance.Use360());
        Button(vr.transform, "VRBack", "T_CONTROLS_BACK", () => smc.HideVRPopup());
        GameObject quit = Popup("PopupQuit", "T_POPUP_QUIT");
        Button(quit.transform, "QuitYes", "T_YES", () => smc.QuitPopupYes());
        Button(quit.transform, "QuitNo", "T_NO", () => smc.QuitPopupNo());
        GameObject analytics = Popup("PopupAnalytics", "T_GOOGLE_ANALYTICS_TEXT");
        UIText("Title", analytics.transform, "T_GOOGLE_ANALYTICS_TITLE");
        Button(analytics.transform, "AnalyticsYes", "T_GOOGLE_ANALYTICS_YES", () => smc.AnalyticsFeedbackYes());
        Button(analytics.transform, "AnalyticsNo", "T_GOOGLE_ANALYTICS_NO", () => smc.AnalyticsFeedbackNo());
        Button(analytics.transform, "AnalyticsPrivacy", "T_INFO_PRIVACY_POLICY", () => smc.OpenPrivacy());

        // The controller is created only now, because it takes every popup, page and camera as
        // fields.
        smc = Add<StartMenuController>(menu, "buttonLoadGame", continueButton, "newGamePopup", newGame, "VRModePopup", vr,
            "quitPopup", quit, "analyticsPopup", analytics, "camAnimator", camAnimator, "UIEventSystem", events,
            "title", title.gameObject, "mainMenu", main, "settingsMenu", settings, "infoMenu", howTo,
            "vrCamera", Prefabs.VRCamera, "mainCam", cam);

        GazeMenu();
    }

    /// <summary>
    /// The gaze menu behind the player: a sign that asks for a new game and runs the intro, and a
    /// sign that loads the save, shown only while there is one.
    /// </summary>
    static void GazeMenu()
    {
        GameObject root = Obj("GazeMenu");
        // The gaze head and sound pool come from Level1Scene, and an inventory and Player are
        // added to the head.
        GameObject head = Level1Scene.GazeHead("GazeHead", root.transform);
        Add<InventoryController>(Obj("Inventory", head.transform));
        head.AddComponent<Player>();
        Level1Scene.Sounds();

        // The new-game popup is a gaze popup asset with a PopupEvent_NewGame event.
        GameObject popup = Engine.Asset(null, () => Prefabs.GazePopup("PopupGazeNewGame", PopupText.RESTART, popupRoot => popupRoot.AddComponent<PopupEvent_NewGame>()));
        // The intro wall sits at z -6, behind the two signs at z -4, which stand at x -1 and x 1.
        GameObject wall = Obj("IntroWall", root.transform, new Vector3(0, 1, -6));
        GameObject newGame = Box("NewGameSign", root.transform, new Vector3(-1, 0, -4));
        Label("Label", newGame.transform, "T_NEWGAME");
        Add<FocusItem>(newGame, "gazeTime", GazeTime.LONG, "popup", popup);
        GameObject load = Box("LoadSign", root.transform, new Vector3(1, 0, -4));
        Label("Label", load.transform, "T_CONTINUE");
        Add<FocusItem>(load, "gazeTime", GazeTime.LONG, "usableObjects", new UseableObject[] { load.AddComponent<UO_LoadGame>() });
        Add<LoadButtonController>(root, "button", load);
        // Starting a new game uses two objects, the intro wall's IntroObjectController and the
        // root's IntroEnd.
        Add<MainMenuController>(root, "usabelObjectsNewGame", new UseableObject[] { wall.AddComponent<IntroObjectController>(), root.AddComponent<IntroEnd>() });
    }

    static GameObject Popup(string name, string textKey)
    {
        // Popups sit at z 3, nearer the camera than the main page at z 4.
        GameObject popup = Obj(name, null, new Vector3(0, 0, 3));
        popup.AddComponent<Animator>();
        UIText("Text", popup.transform, textKey);
        return popup;
    }

    /// <summary>A menu button, which plays the button sound before its action.</summary>
    static Button Button(Transform parent, string name, string key, System.Action onClick)
    {
        // Build.Button has to be named: inside this class the local Button method is found first,
        // so an unqualified call would not reach Build's version.
        return Build.Button(name, parent, key, () =>
        {
            // The button sound plays before the action runs.
            AudioControllerMenu.instance.PlayButtonSoundPressed();
            onClick();
        });
    }
}
