/*
 * Exercises the start menu end to end through World: the analytics consent popup and how often it
 * returns, page turning by swipe and Escape, and settings that persist across restarts. It also
 * covers the new-game warning and VR setup, Continue with a save, the quit popup and info links,
 * and the gaze menu. Popup visibility is read from each popup's Animator "showPopup" bool, and the
 * page from StartMenuController's menu state. World.Restart keeps the data folder, so what one run
 * writes is what the next run shows.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class StartMenuTests
{
    /// <summary>
    /// A popup counts as shown when its Animator's showPopup bool is true, not by whether its
    /// object is active.
    /// </summary>
    static bool Shows(string popup) { return World.Get<Animator>(popup).GetBool("showPopup"); }

    static MenuState Page() { return StartMenuController.instance.GetMenuState(); }

    [Fact]
    public void ConsentIsAskedOnTheFirstStartAndAfterANoOnEveryFourthStart()
    {
        World.Start();
        Assert.True(Shows("PopupAnalytics"));
        // While the consent popup shows, swipes leave the page on Main, before and after the
        // privacy link is clicked.
        World.Run("swipe left", "click AnalyticsPrivacy", "swipe left");
        Assert.Equal(MenuState.Main, Page());
        World.Run("click AnalyticsNo");
        Assert.False(Shows("PopupAnalytics"));
        // Answering No writes the askedAnalytics entry to the settings file at once, and the
        // restarts below rely on it.
        Assert.Contains("<name>askedAnalytics</name>", File.ReadAllText(SaveLoadXML.settingsFile));
        Assert.True(SettingsController.instance.userWasAskedForAnalytics);
        Assert.False(SettingsController.instance.userAllowsAnalytics);

        // The loop restarts three times, and the popup stays hidden on starts 2, 3 and 4. So the
        // No given on start 1 is asked again on start 5, four starts later.
        for (int start = 2; start <= 4; start++)
        {
            World.Restart();
            Assert.False(Shows("PopupAnalytics"));
        }
        World.Restart();
        Assert.True(Shows("PopupAnalytics"));
        World.Run("click AnalyticsYes");
        Assert.True(SettingsController.instance.userAllowsAnalytics);
        Assert.True(AnalyticsController.useAnalytics);
        // After Yes, the next start does not ask again.
        World.Restart();
        Assert.False(Shows("PopupAnalytics"));
    }

    [Fact]
    public void SwipesTurnThePagesUnlessAPopupShowsOrAButtonIsHeld()
    {
        World.Start();
        // The 20 s wait lets the camera turn finish; the Settings page sits at a yaw of 90
        // degrees, checked to one decimal.
        World.Run("click AnalyticsNo", "swipe left", "wait 20");
        Assert.Equal(MenuState.Settings, Page());
        Assert.Equal(90f, World.Object("Main Camera").transform.eulerAngles.y, 1);
        // Two right swipes from Settings pass Main and reach HowToPlay, and Escape from there
        // returns to Main.
        World.Run("swipe right", "swipe right");
        Assert.Equal(MenuState.HowToPlay, Page());
        World.Run("key Escape");
        Assert.Equal(MenuState.Main, Page());

        // Holding the pointer down on a button blocks swipes. After release, Escape opens the quit
        // popup, which then blocks swipes in turn.
        ExecuteEvents.Pointer(World.Object("ButtonNewGame"), true);
        World.Run("wait 0.1", "swipe left");
        Assert.Equal(MenuState.Main, Page());
        ExecuteEvents.Pointer(World.Object("ButtonNewGame"), false);
        World.Run("wait 0.1", "key Escape");
        Assert.True(Shows("PopupQuit"));
        World.Run("swipe left");
        Assert.Equal(MenuState.Main, Page());
        World.Run("key Escape");
        Assert.False(Shows("PopupQuit"));
    }

    [Fact]
    public void TheSettingsPageSavesAndTheNextStartShowsTheSavedValues()
    {
        World.Start();
        World.Run("click AnalyticsNo", "click ToggleTutorial", "click ToggleHints", "click ToggleVR", "click ToggleVirtualNose", "slide SliderVolume 0.4");
        SettingsController settings = SettingsController.instance;
        Assert.False(settings.useTutorials);
        Assert.True(settings.useHints);
        Assert.False(settings.cardboardMode);
        Assert.True(settings.useVirtualNose);
        Assert.Equal(0.4f, settings.volume_all, 3);

        World.Restart();
        Assert.False(World.Get<Toggle>("ToggleTutorial").isOn);
        Assert.True(World.Get<Toggle>("ToggleHints").isOn);
        Assert.False(World.Get<Toggle>("ToggleVR").isOn);
        Assert.True(World.Get<Toggle>("ToggleVirtualNose").isOn);
        Assert.Equal(0.4f, World.Get<Slider>("SliderVolume").value, 3);
    }

    [Fact]
    public void ANewGameOverASaveWarnsFirstAndInVrTheEyesGoUnderTheIntroHead()
    {
        World.NewGame();
        World.Restart();
        World.Run("click ButtonNewGame", "swipe left");
        Assert.True(Shows("PopupNewGame"));
        Assert.Equal(MenuState.Main, Page());
        // With a save present, the press sound must come after the "Button Up" log, so the button
        // acts on release. The swipe made while the warning shows leaves the page on Main.
        Assert.True(World.Lines.FindIndex(l => l == "Log: Button Up") < World.Lines.FindIndex(l => l.StartsWith("Sound: ButtonPress")));
        World.Run("click NewGameNo");
        Assert.False(Shows("PopupNewGame"));
        World.Run("click ButtonNewGame", "click NewGameYes");
        Assert.True(Shows("PopupVR"));
        World.Run("click ButtonVR");
        // Choosing VR after confirming the warning removes the save file and turns cardboard mode
        // on.
        Assert.False(SaveLoadXML.SavefileExists());
        Assert.True(SettingsController.instance.cardboardMode);
        World.Run("wait 1");
        Assert.True(World.Get<EyeController>("Eyes").eyesClosed);
        World.Run("wait 6");
        // After 6 s the eyes hang under the VR camera's head. Any "Main Camera/" segment is
        // dropped from the path, so only the VRCamera(Clone)/Head ancestry is compared.
        Assert.Equal("VRCamera(Clone)/Head", Engine.PathOf(World.Object("Eyes").transform.parent.gameObject).Replace("Main Camera/", ""));
        World.Run("wait 20");
        Assert.Equal("Level1", Application.loadedLevelName);
        World.Run("wait 3");
        Assert.False(World.Get<EyeController>("Eyes").eyesClosed);
    }

    [Fact]
    public void ContinueNeedsASaveAndRestoresIt()
    {
        World.Start();
        // Without a save, Continue is not interactable, and clicking it does not open the VR
        // popup.
        Assert.False(World.Get<Button>("ButtonContinue").interactable);
        World.Run("click AnalyticsNo", "click ButtonContinue");
        Assert.False(Shows("PopupVR"));

        World.NewGame();
        // Taking the stick and moving to waypoint 1 before saving sets up the two values checked
        // after loading: waypoint 1, and Stick in inventory slot 0.
        World.Run("look Stick", "wait 3", "look Connector_0_1", "wait 4", "send GameController SaveGame");
        World.Restart();
        Assert.True(World.Get<Button>("ButtonContinue").interactable);
        World.Run("click ButtonContinue", "click Button360", "wait 30");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.True(SaveLoadHandler.instance.gameLoaded);
        Assert.Equal(1, DungeonWaypointController.instance.GetCurrentWaypoint());
        Assert.Equal("Stick", InventoryController.instance.GetItemInList(0).name);
    }

    [Fact]
    public void QuitInfoAndTheLinks()
    {
        World.Start();
        World.Run("click AnalyticsNo", "key Escape");
        Assert.True(Shows("PopupQuit"));
        World.Run("click QuitNo");
        Assert.False(Shows("PopupQuit"));
        World.Run("click ButtonInfo", "click ButtonPrivacy", "click ButtonTutorialVR", "click ButtonCardboard");
        // Each link click is seen only as a printed "URL:" line, and the info button as its dialog
        // text.
        Assert.True(World.Printed("Dialog Info: Font: Carter One"));
        Assert.True(World.Printed("URL: http://studio.example/privacy/"));
        Assert.True(World.Printed("URL: https://studio.example/tutorial/ios-vr"));
        Assert.True(World.Printed("URL: https://www.google.com/get/cardboard/"));
        World.Run("key Escape", "click QuitYes");
        // Quitting is observed through GameHost.Quit.
        Assert.True(GameHost.Quit);
    }

    [Fact]
    public void TheGazeMenuRunsTheIntroIntoTheLevelAndShowsLoadOnlyWithASave()
    {
        World.Start();
        // With a fresh data folder there is no save, so LoadSign stays inactive.
        Assert.False(World.Object("LoadSign").activeSelf);
        // Gazing at NewGameSign for 4 s and then looking away starts the intro; exactly one text
        // line from the gaze new-game popup and no error are expected.
        World.Run("click AnalyticsNo", "look NewGameSign", "wait 4", "look 0 0", "wait 5.6");
        Assert.Single(World.Lines, l => l.StartsWith("Text GazeMenu/HUD/PopupGazeNewGame(Clone)/Text"));
        Assert.False(World.Printed("Error"));
        Assert.True(World.Object("IntroWall").activeSelf);
        World.Run("wait 1");
        Assert.False(World.Object("IntroWall").activeSelf);
        World.Run("wait 3");
        Assert.Equal("Level1", Application.loadedLevelName);

        // The 40 s wait gives the level time to write a save before Restart, so LoadSign is active
        // 0.1 s after the next start.
        World.Run("wait 40");
        World.Restart();
        World.Run("wait 0.1");
        Assert.True(World.Object("LoadSign").activeSelf);
        World.Run("look LoadSign", "wait 1.6", "look 0 0", "wait 8");
        Assert.Equal("Level1", Application.loadedLevelName);
    }
}
