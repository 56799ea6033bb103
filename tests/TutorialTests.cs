/*
 * Plays the intro, the tutorial tasks and the hint system through World commands and timed waits.
 * It checks which texts are printed, when gazing is allowed, which TS_Task is active and what gets
 * saved. Many checks depend on exact wait lengths, because texts and tasks appear on timers. Hint
 * conditions are covered both by whole-game runs and by a GS_HintCondition added by hand and
 * switched through each condition type.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// Returns the index of the first line containing text, or -1 when no line does.
    /// </summary>
    static int LineOf(string text) { return World.Lines.FindIndex(l => l.Contains(text)); }

    [Fact]
    public void TheIntroShowsItsTextsWithGazeOffThenStartsTheTutorialAndSaves()
    {
        // With the tutorial on, a 24 s run reaches Level1 while gazing is still off.
        World.NewGame(tutorial: true, wait: 24);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.False(GazeController.instance.CanGaze);
        // The intro texts follow timers. The first text is printed within 4.5 s, and the gaze
        // instruction only within the next 5 s. Gazing turns on with "Find a way out!" within the
        // 10 s after that, when the tutorial text appears and a save exists.
        World.Run("wait 4.5");
        Assert.True(World.Printed("You wake up in a dark dungeon."));
        Assert.False(World.Printed("Look around. Gaze at things"));
        World.Run("wait 5");
        Assert.True(World.Printed("Look around. Gaze at things"));
        Assert.False(GazeController.instance.CanGaze);
        World.Run("wait 10");
        Assert.True(World.Printed("Find a way out!"));
        Assert.True(GazeController.instance.CanGaze);
        Assert.True(World.Printed("Look around you. Everything you"));
        Assert.True(SaveLoadXML.SavefileExists());
        Assert.True(World.Get<Intro>("Intro").introDone);

        // Continuing from this save sets skipIntro, so the intro text does not print again.
        World.Run("look Connector_0_1", "wait 4", "send GameController SaveGame");
        World.Restart();
        World.Lines.Clear();
        World.Run("click ButtonContinue", "click Button360", "wait 30");
        Assert.True(World.Get<Intro>("Intro").skipIntro);
        Assert.False(World.Printed("You wake up in a dark dungeon."));
    }

    [Fact]
    public void TheTutorialBlocksTheRoomAndEndsTaskByTask()
    {
        World.NewGame(tutorial: true, wait: 42);
        // While the tutorial runs, Cloth and the bag are blocked from interaction.
        Assert.True(World.Get<FocusItem>("Cloth").blockInteraction);
        Assert.True(World.Get<FocusItem>("BagFocus").blockInteraction);
        // Looking away moves the tutorial to TaskWait. Looking at ButtonYes and then Cloth
        // advances it to TaskLookAt, and the inventory stays empty.
        World.Run("focus off", "wait 4");
        Assert.True(World.Get<TS_Task>("TaskWait").taskIsActive);
        World.Run("look ButtonYes", "wait 1", "look Cloth", "wait 4");
        Assert.True(World.Get<TS_Task>("TaskLookAt").taskIsActive);
        Assert.True(World.Printed("Gaze at the stick on the floor"));
        Assert.Empty(InventoryController.instance.GetAllItems());
        // Sending StartTutorial again while it runs keeps the current task.
        World.Run("send Tutorial StartTutorial", "wait 4");
        Assert.True(World.Get<TS_Task>("TaskLookAt").taskIsActive);
        World.Run("look Stick", "wait 3");
        Assert.True(World.Get<TS_Task>("TaskOpenInventory").taskIsActive);
        Assert.StartsWith("Text PlayerRig/HUD/OnScreenText: \"Look down at your bag", World.Lines.FindLast(l => l.Contains("OnScreenText")));
        // The bag is reached by looking down first, at a pitch of 50, and then at BagFocus.
        World.Run("look 0 50", "wait 0.5", "look BagFocus", "wait 1");
        Assert.True(World.Get<TS_Task>("TaskSelectItem").taskIsActive);
        // Selecting Slot1 ends the tutorial. The controller and the sign go inactive, the Cloth
        // block lifts and the inventory closes. The "File Saved" line comes after "Exit Tutorial".
        World.Run("look Slot1", "wait 1.5");
        TS_Controller tutorial = World.Get<TS_Controller>("Tutorial");
        Assert.True(tutorial.tutorialDone);
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.False(World.Object("TutorialSign").activeSelf);
        Assert.False(World.Get<FocusItem>("Cloth").blockInteraction);
        Assert.False(InventoryController.instance.inventory);
        Assert.True(LineOf("File Saved") > LineOf("Exit Tutorial"));
    }

    [Fact]
    public void WithTutorialsOffTheTutorialIsSkippedAtOnce()
    {
        World.NewGame();
        // With tutorials off, the tutorial counts as done at once, Cloth is not blocked and the
        // tutorial text never prints.
        Assert.True(World.Get<TS_Controller>("Tutorial").tutorialDone);
        Assert.False(World.Get<FocusItem>("Cloth").blockInteraction);
        Assert.False(World.Printed("Look around you. Everything you"));
    }

    [Fact]
    public void HintsShowWhileTheirConditionsHoldAndRetireWhenTheyNoLongerDo()
    {
        World.NewGame(hints: true);
        // Taking the red key and gazing at the gate fulfils HintGate, and its text shows at full
        // alpha. Walking on to waypoint 1 makes the hint obsolete, and the next hint prints 12 s
        // later.
        World.Run("look KeyRed", "wait 3", "wait 10", "look Gate", "wait 6");
        Assert.True(World.Printed("The red key might open"));
        Assert.Equal(1f, World.Get<OnScreenText>("OnScreenText").fontAlpha);
        Assert.True(World.Get<GS_Hint>("HintGate").Fulfilled);
        World.Run("look Connector_0_1", "wait 4");
        Assert.True(World.Get<GS_Hint>("HintGate").Obsolete);
        World.Run("wait 12");
        Assert.True(World.Printed("There is a way to the right."));
        World.Run("look Connector_1_0", "wait 4");
        // Walking back to waypoint 0 makes HintGate unfulfilled again. Walking through to WP_2
        // without touching SwitchA does not bring up the passage hint.
        Assert.False(World.Get<GS_Hint>("HintGate").Fulfilled);
        World.Run("look Connector_0_1", "wait 4", "look Connector_1_2", "wait 16");
        Assert.False(World.Printed("Now follow the passage"));
    }

    [Fact]
    public void WaypointHintsWaitForTheirItemsAndSwitchesAndSituationsShowOnce()
    {
        World.NewGame();
        // Gazing at the lever prints the gaze hint. The second look, after the lines are cleared,
        // does not print it again.
        World.Run("look Lever", "wait 1");
        Assert.True(World.Printed("Gaze at things for a moment"));
        World.Lines.Clear();
        World.Run("look 0 0", "wait 0.5", "look Lever", "wait 1");
        Assert.False(World.Printed("Gaze at things for a moment"));

        World.Run("look Cloth", "wait 3");
        World.WalkToWaypoint(2);
        // With the cloth taken and SwitchA gazed at, waiting 15 s at WP_2 brings the passage hint,
        // after which WP_2 has no hints left.
        World.Run("look SwitchA", "wait 1", "wait 15");
        Assert.True(World.Printed("Now follow the passage"));
        Assert.False(World.Get<DungeonWaypoint>("WP_2").hasHints);
    }

    [Fact]
    public void EachKindOfHintConditionChecksItsObject()
    {
        World.NewGame();
        GameObject hint = World.Object("HintGate");
        // The condition is added to HintGate by hand, so each type is checked on its own object
        // field and state.
        GS_HintCondition c = hint.AddComponent<GS_HintCondition>();

        c.conditionType = GSConditionType.Waypoint;
        // A Waypoint condition with no object is not fulfilled. With WP_0, where the player
        // stands, it is, and setting isAtWaypoint to false inverts the result.
        Assert.False(c.CheckFulfilled());
        c.o_waypoint = World.Object("WP_0");
        Assert.True(c.CheckFulfilled());
        c.isAtWaypoint = false;
        Assert.False(c.CheckFulfilled());

        c.conditionType = GSConditionType.InventoryItem;
        c.o_item = World.Object("Stick");
        // In a new game the stick is not in the inventory, so the item condition holds only with
        // itemIsInInventory false.
        Assert.False(c.CheckFulfilled());
        c.itemIsInInventory = false;
        Assert.True(c.CheckFulfilled());

        c.conditionType = GSConditionType.Door;
        c.o_door = World.Get<DungeonSlidingDoor>("Door");
        c.doorState = DoorState.CLOSED;
        Assert.True(c.CheckFulfilled());

        c.conditionType = GSConditionType.Switch;
        c.o_switch = World.Get<Switch>("SwitchA");
        c.switchState = SwitchState.ON;
        Assert.False(c.CheckFulfilled());

        c.conditionType = GSConditionType.FocusitemUsed;
        c.o_focusItem = World.Get<FocusItem>("Sack");
        // Before the sack is gazed at, FocusitemUsed holds and FocusItemSeen does not. After two
        // seconds of gazing, both results swap.
        Assert.True(c.CheckFulfilled());
        c.conditionType = GSConditionType.FocusItemSeen;
        Assert.False(c.CheckFulfilled());
        World.Run("look Sack", "wait 2");
        Assert.True(c.CheckFulfilled());
        c.conditionType = GSConditionType.FocusitemUsed;
        Assert.False(c.CheckFulfilled());

        c.conditionType = GSConditionType.Riddle;
        c.o_riddle = World.Get<Riddle>("RiddleTwoSwitches");
        // The riddle is unsolved, so the Riddle check fails, while SwitchA's RiddleCondition
        // matches UNSOLVED.
        Assert.False(c.CheckFulfilled());
        c.conditionType = GSConditionType.RiddleCondition;
        c.o_riddleCondition = World.Get<RiddleCondition>("SwitchA");
        c.o_riddleState = RiddleState.UNSOLVED;
        Assert.True(c.CheckFulfilled());

        // After RemoveCondition, HintGate is expected to carry two GS_HintCondition components.
        c.RemoveCondition();
        Assert.Equal(2, hint.GetComponents<GS_HintCondition>().Length);
    }
}
