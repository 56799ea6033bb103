/*
 * Checks saving, loading and the popups and options around them, using World commands, restarts
 * and direct reads of the files written. A game is saved by gazing SaveStone, by sending SaveGame
 * to GameController, or by an action that autosaves. It is loaded by restarting, then clicking
 * ButtonContinue and Button360, which Continue() does with a 30 s wait. Some tests edit the save
 * or analytics file before a restart to test loading past odd entries. The analytics test sets
 * UNITY_PING_HOST and restores it in a finally block.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests
{
    /// <summary>
    /// The seconds are formatted with the invariant culture, so 1.5 stays 1.5 and not 1,5 under a
    /// culture with a decimal comma.
    /// </summary>
    static void Gaze(string name, double seconds = 1) { World.Run("look " + name, "wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture), "look 0 0", "wait 0.3"); }

    static void Continue()
    {
        World.Restart();
        // 30 s of game time pass before the caller checks the loaded state.
        World.Run("click ButtonContinue", "click Button360", "wait 30");
    }

    [Fact]
    public void ASaveHoldsEveryObjectByItsIdAndIsRefusedRightAfterALoad()
    {
        World.NewGame();
        Gaze("Stick", 3);
        World.Run("look SaveStone", "wait 1.5");
        string save = File.ReadAllText(SaveLoadXML.filename);
        // One save through SaveStone must already write every one of these ten sections.
        foreach (string section in new[] { "<chests>", "<doors>", "<switches>", "<rotationSwitches>", "<items>", "<objects>", "<treasures>", "<trigger>", "<riddles>", "<riddleConditions>" })
            Assert.Contains(section, save);
        // Scene objects are stored by UniqueID, collected items by prefab name.
        Assert.Contains("<id>" + World.Get<UniqueID>("Door").GetId() + "</id>", save);
        Assert.Contains("<prefabName>Stick</prefabName>", save);
        // showIntro is false in the save, matching the skipIntro seen after a load in the next
        // test.
        Assert.Contains("<showIntro>false</showIntro>", save);
        World.Run("wait 0.2");
        // The crosshair shows Save 0.2 s later and is back to Normal after 2 s more.
        Assert.Equal(Crosshair.CrosshairState.Save, World.Get<Crosshair>("Crosshair").crosshairState);
        World.Run("wait 2");
        Assert.Equal(Crosshair.CrosshairState.Normal, World.Get<Crosshair>("Crosshair").crosshairState);

        // With savingEnabled false, SaveGame prints the refusal instead of saving. The flag is set
        // back at once.
        SaveLoadHandler.instance.savingEnabled = false;
        World.Lines.Clear();
        SaveLoadHandler.instance.SaveGame();
        Assert.True(World.Printed("!Saving is not allowed right now!"));
        SaveLoadHandler.instance.savingEnabled = true;

        World.Restart();
        World.Run("click ButtonContinue", "click Button360", "wait 6");
        Assert.Equal("Level1", Application.loadedLevelName);
        World.Lines.Clear();
        // 6 s into a loaded Level1, Autosave is refused in the same way.
        SaveLoadHandler.instance.Autosave();
        Assert.True(World.Printed("!Saving is not allowed right now!"));
    }

    [Fact]
    public void ALoadedGameComesBackAsItWasSaved()
    {
        // Builds a varied state: stick, key used on the gate, the sack's root, coin and chest gold
        // (10 + 25 = 35), and the solved switch riddle with its open door.
        World.NewGame();
        Gaze("Stick", 3);
        Gaze("KeyRed", 3);
        Gaze("GoldCoin", 3);
        World.Run("look 0 50", "wait 0.5", "look BagFocus", "wait 1", "look Slot2", "wait 1", "look 0 0", "wait 0.5");
        Gaze("Gate", 1.5);
        Gaze("Sack", 3);
        World.WalkToWaypoint(2);
        Gaze("SwitchA");
        Gaze("SwitchB");
        Gaze("Chest", 3);
        World.Run("wait 4", "send GameController SaveGame");

        World.Restart();
        World.Run("click ButtonContinue", "click Button360", "wait 7");
        // 7 s after continuing, the riddle is already SOLVED and BridgeSound is muted. The rest is
        // checked 23 s later (30 s in all).
        Assert.Equal(RiddleState.SOLVED, World.Get<Riddle>("RiddleTwoSwitches").riddleState);
        Assert.True(World.Get<AudioSource>("BridgeSound").mute);
        World.Run("wait 23");
        Assert.True(World.Get<Intro>("Intro").skipIntro);
        Assert.Equal(3.6f, World.Object("Door").transform.position.y, 1);
        Chest chest = World.Get<Chest>("Chest");
        Assert.Equal(DoorState.OPEN, chest.chestState);
        Assert.False(chest.canBeActivated);
        Assert.False(chest.GetComponent<Collider>().enabled);
        Assert.True(World.Get<FocusItem>("Sack").used);
        // Only Stick and Root remain: the key was used on the gate and is restored as trash.
        Assert.Equal(new[] { "Stick", "Root" }, InventoryController.instance.GetAllItems().Select(i => i.name).ToArray());
        Assert.True(World.Get<HiddenObject>("KeyRed").trash);
        Assert.Equal(35, ScoreController.instance.Score);
        // Waypoint 2, ambience channel 1, the activated trigger and the finished tutorial come
        // back too.
        Assert.Equal(2, DungeonWaypointController.instance.GetCurrentWaypoint());
        Assert.Equal(1, AmbienceZoneManager.instance.PlayingChannel);
        Assert.True(World.Get<EventTrigger>("TriggerZone").activated);
        Assert.True(World.Get<TS_Controller>("Tutorial").tutorialDone);
    }

    [Fact]
    public void ALoadStartsTheTutorialWhenItWasNotDone()
    {
        // A tutorial game run for 41.5 s leaves a save. After continuing, one of its first tasks
        // is active and the tutorial is not done.
        World.NewGame(tutorial: true, wait: 41.5f);
        Assert.True(SaveLoadXML.SavefileExists());
        Continue();
        World.Run("wait 5");
        Assert.True(World.Get<TS_Task>("TaskWait").taskIsActive || World.Get<TS_Task>("TaskLookAt").taskIsActive);
        Assert.False(World.Get<TS_Controller>("Tutorial").tutorialDone);
    }

    [Fact]
    public void ALoadPassesEntriesWhoseObjectIsGoneAndObjectsWithoutAnId()
    {
        World.NewGame();
        Gaze("Cupboard");
        Gaze("Stick", 3);
        World.Run("send GameController SaveGame");
        string save = File.ReadAllText(SaveLoadXML.filename);
        // Inserts a ChestInfo for id 9999 at the start of the chests section. The load must pass
        // over it with no exception.
        File.WriteAllText(SaveLoadXML.filename, save.Replace("<chests>", "<chests><ChestInfo><id>9999</id><state>OPEN</state><canBeActivated>false</canBeActivated></ChestInfo>"));
        World.Restart();
        World.Run("click ButtonContinue", "click Button360", "wait 5");
        // 5 s into the load, Sack's UniqueID and Inventory's InventoryController are destroyed, so
        // the rest of the load and the next save run without them.
        Object.DestroyImmediate(World.Get<UniqueID>("Sack"));
        Object.DestroyImmediate(World.Get<InventoryController>("Inventory"));
        World.Run("wait 25");
        Assert.Equal(DoorState.OPEN, World.Get<Chest>("Cupboard").chestState);
        Assert.True(World.Get<TS_Controller>("Tutorial").tutorialDone);
        // If the check fails, the message lists every line that mentions Exception.
        Assert.False(World.Printed("Exception"), string.Join("\n", World.Lines.FindAll(l => l.Contains("Exception"))));
        World.Run("send GameController SaveGame");
        // Saving then reports the Sack as having no unique ID.
        Assert.True(World.Printed("Sack has no unique ID"));
    }

    [Fact]
    public void InGamePopupsLeadBackToTheMenuOrResume()
    {
        World.NewGame();
        Gaze("Stick", 3);
        World.Run("key Escape");
        // Escape opens the quit popup, and ButtonNo closes it.
        Assert.True(World.Printed("Text PlayerRig/HUD/PopupQuit(Clone)/Text: \"Do you\r\n really"));
        World.Run("look ButtonNo", "wait 1");
        Assert.False(GazeController.instance.popupExists);
        World.Run("look 0 0", "focus off");
        // "focus off" pauses the game, and ButtonYes on the pause popup resumes it.
        Assert.True(GameController.instance.paused);
        World.Run("look ButtonYes", "wait 1");
        Assert.False(GameController.instance.paused);
        // RemoveItem moves the stick under GameController's Trashcan. The trashcan is empty again
        // once StartMenu is loaded.
        InventoryController.instance.RemoveItem(World.Object("Stick"));
        Assert.Equal(1, GameController.instance.Trashcan.childCount);

        // Escape, then ButtonYes, closes the eyes, shows loading 0.5 s later and reaches StartMenu
        // after 1 s more.
        World.Run("look 0 0", "wait 4", "key Escape", "look ButtonYes", "wait 1.5");
        Assert.True(World.Get<EyeController>("Eyes").eyesClosed);
        World.Run("wait 0.5");
        Assert.True(World.Get<EyeController>("Eyes").showLoading);
        World.Run("wait 1");
        Assert.Equal("StartMenu", Application.loadedLevelName);
        Assert.Equal(0, GameController.instance.Trashcan.childCount);

        // Eyes is destroyed before continuing in VR and again before GoToMainMenu, so both scene
        // changes must work without it.
        Object.DestroyImmediate(World.Object("Eyes"));
        World.Run("click ButtonContinue", "click ButtonVR", "wait 30");
        Assert.Equal("Level1", Application.loadedLevelName);
        Object.DestroyImmediate(World.Object("Eyes"));
        World.Run("send GameController GoToMainMenu", "wait 2");
        Assert.Equal("StartMenu", Application.loadedLevelName);
    }

    [Fact]
    public void TheLevelsOptionsSwitchVrRecenterAndRestart()
    {
        World.NewGame();
        // Level1 starts with fog and black ambient light.
        Assert.True(RenderSettings.fog);
        Assert.Equal(new Color(0, 0, 0, 1), RenderSettings.ambientLight);
        Gaze("GoldCoin", 3);
        Cardboard cardboard = Cardboard.SDK;
        Assert.False(cardboard.VRModeEnabled);
        Assert.Equal("Head", Camera.main.name);
        Assert.False(World.Object("VirtualNose").activeSelf);
        // The VRSwitch turns VR mode on, swaps the icons and writes vrmode true to the settings
        // file. CRs are stripped so the match works with either line ending.
        World.Run("look VRSwitch", "wait 1.5");
        Assert.True(cardboard.VRModeEnabled);
        Assert.True(World.Object("IconVR").activeSelf);
        Assert.False(World.Object("IconFullscreen").activeSelf);
        Assert.Contains("<name>vrmode</name>\n      <value>true</value>", File.ReadAllText(SaveLoadXML.settingsFile).Replace("\r", ""));
        World.Run("wait 0.1");
        // After 0.1 s exactly one enabled camera is tagged MainCamera, and Camera.main is now
        // CameraFix, not Head.
        Assert.Single(Object.FindObjectsOfType<Camera>(), c => c.enabled && c.CompareTag("MainCamera"));
        Assert.Equal("CameraFix", Camera.main.name);

        World.Run("look 0 0", "wait 0.3", "look ResetHeadStone", "wait 1.5");
        // ResetHeadStone sets the head's local rotation back to identity.
        Assert.Equal(Quaternion.identity, World.Object("Head").transform.localRotation);
        World.Run("look RestartStone", "wait 2", "wait 0.1");
        // RestartStone leads to StartMenu with the trash emptied and no exception printed.
        Assert.Equal("StartMenu", Application.loadedLevelName);
        Assert.Equal(0, GameController.instance.Trashcan.childCount);
        Assert.False(World.Printed("Exception"));
    }

    [Fact]
    public void AnalyticsGoOutWithAConnectionAreKeptInAFileWithoutAndNotAtAllWhenRefused()
    {
        string analyticsFile = Path.Combine(World.DataPath, "AnalyticsData.xml");
        World.Start();
        World.Run("click AnalyticsYes", "click ToggleTutorial", "click ButtonNewGame", "click Button360", "wait 45");
        // With analytics accepted, the New Game event is sent at once and nothing stays queued.
        Assert.True(World.Printed("Analytics Analytics: Miscellaneous|New Game||0"));
        Assert.Empty(AnalyticsController.analyticsInfoQueue);

        System.Environment.SetEnvironmentVariable("UNITY_PING_HOST", "off");
        try
        {
            // With UNITY_PING_HOST off and internetConnected false, a save writes the Items
            // Collected event into AnalyticsData.xml.
            ConnectionController.instance.internetConnected = false;
            Gaze("Stick", 3);
            World.Run("send GameController SaveGame");
            Assert.Contains("<action>Items Collected</action>", File.ReadAllText(analyticsFile));
            World.Run("wait 61");
            // 61 s of play counts as one minute used in fullscreen.
            Assert.Equal(1, ViewModeCounter.instance.minutesUsedFullscreen);
            // Init reads the file back into analyticsContainer and deletes the file.
            AnalyticsController.Init();
            Assert.False(File.Exists(analyticsFile));
            Assert.Contains(AnalyticsController.analyticsContainer.analyticsInfo, i => i.action == "Items Collected");
            World.Run("send GameController SaveGame");
            // Once connected, the next save sends the Items Collected event and leaves no file.
            ConnectionController.instance.internetConnected = true;
            World.Run("send GameController SaveGame");
            Assert.True(World.Printed("Analytics Analytics: Progress|Items Collected"));
            Assert.False(File.Exists(analyticsFile));

            // Writes a truncated analytics file. Lines is cleared between the two restarts, so
            // only the second start's output is checked for exceptions.
            File.WriteAllText(analyticsFile, "<AnalyticsContainer><analyticsInfo>");
            World.Restart();
            World.Lines.Clear();
            World.Restart();
            Assert.False(World.Printed("Exception"));
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("UNITY_PING_HOST", "127.0.0.1");
        }

        // After World.NewGame, a save prints no analytics line and writes no analytics file.
        World.NewGame();
        Gaze("Stick", 3);
        World.Run("send GameController SaveGame");
        Assert.False(World.Printed("Analytics Analytics:"));
        Assert.False(File.Exists(analyticsFile));
    }

    [Fact]
    public void TheOtherSaveCallsKeepChestStatesAndWriteTheirFile()
    {
        World.NewGame();
        Gaze("Cupboard");
        // SaveLoad keeps the cupboard's OPEN state for Load, even after savedGame and Game.chests
        // are set to null.
        SaveLoad.Save();
        World.Get<Chest>("Cupboard").SetState(DoorState.CLOSED);
        SaveLoad.Load();
        Assert.Equal(DoorState.OPEN, World.Get<Chest>("Cupboard").chestState);
        SaveLoad.savedGame = null;
        Game.chests = null;
        World.Get<Chest>("Cupboard").SetState(DoorState.CLOSED);
        SaveLoad.Load();
        Assert.Equal(DoorState.OPEN, World.Get<Chest>("Cupboard").chestState);

        // SavegameManager's Save writes SaveData.cbd, with the cupboard listed by name and
        // chestState.
        World.Run("send SavegameManager Save");
        string saved = File.ReadAllText(Path.Combine(World.DataPath, "SaveData.cbd"));
        Assert.Contains("<name>Cupboard</name>", saved);
        Assert.Contains("<chestState>OPEN</chestState>", saved);
    }

    [Fact]
    public void CollectedGoldIsSavedAsCollectedAndPaysNothingAfterALoad()
    {
        World.NewGame();
        World.WalkToWaypoint(2);
        Gaze("Chest", 3);
        // After the chest, the walk back through Connector_2_1 and Connector_1_0 reaches the coin,
        // for 25 + 10 = 35.
        World.Run("wait 4", "look Connector_2_1", "wait 3.5", "look Connector_1_0", "wait 3.5");
        Gaze("GoldCoin");
        World.Run("send GameController SaveGame");
        Continue();
        Assert.True(World.Get<HiddenObject>("GoldCoin").collected);
        // After continuing, the coin is marked collected, and gazing it again leaves the score at
        // 35.
        World.Run("look GoldCoin", "wait 2");
        Assert.Equal(35, ScoreController.instance.Score);
        Assert.False(World.Printed("Exception"));
    }

    [Fact]
    public void EveryLoadInOneRunRestoresTheSameObjects()
    {
        World.NewGame();
        World.WalkToWaypoint(2);
        Gaze("SwitchA");
        Gaze("SwitchB");
        World.Run("wait 5");
        // Two rounds of quitting to the menu and continuing. The second load must restore the
        // riddle, door and occlusion portal just as the first did.
        for (int i = 0; i < 2; i++)
        {
            World.Run("key Escape", "look ButtonYes", "wait 4", "click ButtonContinue", "click Button360", "wait 30", "look 0 0");
            Assert.Equal(RiddleState.SOLVED, World.Get<Riddle>("RiddleTwoSwitches").riddleState);
            Assert.Equal(DoorState.OPEN, World.Get<DungeonSlidingDoor>("Door").doorState);
            Assert.True(World.Get<OcclusionPortal>("Door").open);
        }
    }

    [Fact]
    public void TheBackKeyOnThePausePopupResumesTheGame()
    {
        World.NewGame();
        // "focus on" alone shows no pause popup. After "focus off" and "focus on", Escape leaves
        // the game unpaused.
        World.Run("focus on");
        Assert.False(World.Printed("PopupPause"));
        World.Run("focus off", "focus on", "key Escape");
        Assert.False(GameController.instance.paused);
    }

    [Fact]
    public void OpeningTheGateSavesTheProgress()
    {
        World.NewGame();
        // Using the red key on the gate saves within 1.5 s, with the key stored as trash.
        Gaze("KeyRed", 3);
        World.Run("look 0 50", "wait 0.5", "look BagFocus", "wait 1", "look Slot1", "wait 1", "look 0 0", "wait 0.5");
        Gaze("Gate", 1.5);
        World.Run("wait 1.5");
        Assert.Contains("<trash>true</trash>", File.ReadAllText(SaveLoadXML.filename));
    }
}
