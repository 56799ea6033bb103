/*
 * Checks chests, switch and rotation riddles, timers, animators, popups, the score text and the
 * game end. Each scene is driven by World commands after a new game, mostly after
 * World.WalkToWaypoint to waypoint 2 or 4. Gaze looks at an object, then looks away to 0 0 for 0.3
 * s, so two Gaze calls on one object count as two separate activations.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RiddleTests
{
    static bool Active(string name) { return World.Object(name).activeInHierarchy; }

    /// <summary>
    /// seconds defaults to 1. The look-away at the end is what lets the next gaze on the same
    /// object fire again.
    /// </summary>
    static void Gaze(string name, float seconds = 1) { World.Run("look " + name, "wait " + seconds, "look 0 0", "wait 0.3"); }

    [Fact]
    public void ChestsOpenAndGrantTheirGold()
    {
        World.NewGame();
        World.WalkToWaypoint(2);
        // A 3 s gaze opens the chest and swaps its closed model for the open one. It adds 25 gold
        // and logs a Gold Found event named by the chest's UniqueID.
        Gaze("Chest", 3);
        Chest chest = World.Get<Chest>("Chest");
        Assert.Equal(DoorState.OPEN, chest.chestState);
        Assert.True(Active("ChestOpen"));
        Assert.False(Active("ChestClosed"));
        Assert.Equal(25, ScoreController.instance.Score);
        Assert.Contains(AnalyticsController.analyticsInfoQueue, i => i.action == "Gold Found" && i.name == "Chest " + chest.GetComponent<UniqueID>().GetId());
        // Calling Activate on an open chest does not close it again.
        chest.Activate();
        Assert.Equal(DoorState.OPEN, chest.chestState);

        // The cupboard toggles: the second gaze closes it.
        Gaze("Cupboard");
        Assert.Equal(DoorState.OPEN, World.Get<Chest>("Cupboard").chestState);
        Gaze("Cupboard");
        Assert.Equal(DoorState.CLOSED, World.Get<Chest>("Cupboard").chestState);
    }

    [Fact]
    public void ASwitchRiddleIsSolvedWhenAllItsSwitchesAreOnAndOpensItsDoor()
    {
        World.NewGame();
        World.WalkToWaypoint(2);
        // One switch leaves the riddle unsolved. The second solves it, plays switchnofx and
        // riddlesuccess, and shows the ledge text.
        Gaze("SwitchA");
        Assert.Equal(RiddleState.UNSOLVED, World.Get<Riddle>("RiddleTwoSwitches").riddleState);
        Assert.True(World.Printed("Sound: switchnormal"));
        World.Run("look SwitchB", "wait 1");
        Assert.Equal(RiddleState.SOLVED, World.Get<Riddle>("RiddleTwoSwitches").riddleState);
        Assert.True(World.Printed("Sound: switchnofx"));
        Assert.True(World.Printed("Sound: riddlesuccess"));
        Assert.True(World.Printed("Text PlayerRig/HUD/OnScreenText: \"The bridge ledge is open"));
        Assert.True(Active("SolvedLight"));
        // Once solved, SwitchA reads OFF. The door is still CLOSED until a second later it reports
        // OPEN, plays its loop and shakes the head.
        Assert.Equal(SwitchState.OFF, World.Get<Switch>("SwitchA").switchState);
        Assert.Equal(DoorState.CLOSED, World.Get<DungeonSlidingDoor>("Door").doorState);
        World.Run("wait 1");
        Assert.Equal(DoorState.OPEN, World.Get<DungeonSlidingDoor>("Door").doorState);
        Assert.True(World.Printed("Sound: door_open"));
        Assert.True(World.Printed("Sound: door_move (loop)"));
        Assert.True((bool)World.Field(World.Get<Player>("Head"), "shake"));
        World.Run("wait 3");
        // After 3 s the door has slid to y 3.6 (one decimal), its stop sound has played and the
        // game is saved.
        Assert.Equal(3.6f, World.Object("Door").transform.position.y, 1);
        Assert.True(World.Printed("Sound: door_stop"));
        Assert.True(World.Printed("File Saved"));
        // Counting door_open lines before and after another SwitchA gaze shows that a solved
        // riddle does not open the door again.
        int doorEvents = World.Lines.FindAll(l => l.StartsWith("Sound: door_open")).Count;
        Gaze("SwitchA");
        Assert.Equal(doorEvents, World.Lines.FindAll(l => l.StartsWith("Sound: door_open")).Count);

        // SetDoorPositionOnLoad(CLOSED) puts the door straight back at y 1.6, with no slide.
        World.Get<DungeonSlidingDoor>("Door").SetDoorPositionOnLoad(DoorState.CLOSED);
        Assert.Equal(1.6f, World.Object("Door").transform.position.y, 3);
    }

    [Fact]
    public void ACombinationRiddleWantsItsOrderResetsOnAMistakeAndBlocksAfterItsTrials()
    {
        World.NewGame();
        World.WalkToWaypoint(4);
        Riddle order = World.Get<Riddle>("RiddleOrder");
        // Switch1 then Switch3 breaks the order. Switch1's condition resets to UNSOLVED, the
        // switch turns OFF and riddleerror plays.
        Gaze("Switch1");
        Gaze("Switch3");
        Assert.Equal(RiddleState.UNSOLVED, World.Get<RiddleCondition>("Switch1").condition);
        Assert.Equal(SwitchState.OFF, World.Get<Switch>("Switch1").switchState);
        Assert.True(World.Printed("Sound: riddleerror"));
        // After Switch2 the riddle's switches block interaction, and gazing one prints "Something
        // blocks it." and leaves it OFF.
        Gaze("Switch2");
        Assert.True(World.Get<FocusItem>("Switch1").blockInteraction);
        Gaze("Switch1");
        Assert.True(World.Printed("Something blocks it."));
        Assert.Equal(SwitchState.OFF, World.Get<Switch>("Switch1").switchState);

        // Turning RotorA right sets it to 1 and, through its connection, RotorB to 3. 1.5 s later
        // RotorB's barrel stands at about 315 degrees.
        Gaze("RotorATurnRIGHT");
        Assert.Equal(1, World.Get<RotationSwitch>("RotorA").GetPosition());
        Assert.Equal(3, World.Get<RotationSwitch>("RotorB").GetPosition());
        World.Run("wait 1.5");
        Assert.InRange(World.Object("RotorB").transform.Find("Barrel").localRotation.eulerAngles.y, 314, 316);
        Assert.Equal(RiddleState.UNSOLVED, World.Get<Riddle>("RiddleRotation").riddleState);
        // RotorB left then solves the rotation riddle. 0.1 s later Indicator is ON and Switch1 is
        // unblocked.
        Gaze("RotorBTurnLEFT");
        Assert.Equal(RiddleState.SOLVED, World.Get<Riddle>("RiddleRotation").riddleState);
        World.Run("wait 0.1");
        Assert.Equal(SwitchState.ON, World.Get<Switch>("Indicator").switchState);
        Assert.False(World.Get<FocusItem>("Switch1").blockInteraction);

        // In the order 1, 2, 3 the combination riddle is solved and the Cog animator's activated
        // flag is set.
        Gaze("Switch1");
        Gaze("Switch2");
        Gaze("Switch3");
        Assert.Equal(RiddleState.SOLVED, order.riddleState);
        Assert.True(World.Get<Animator>("Cog").GetBool("activated"));

        ((RotationSwitch.RotationSwitchConnection[])World.Field(World.Get<RotationSwitch>("RotorA"), "connections"))[0].transmission = 2;
        // The transmission of RotorA's first connection is set to 2 just above. With it, RotorB
        // right then RotorA left leaves RotorB at 1, and RotorB left then RotorA right leaves it
        // at 2.
        Gaze("RotorBTurnRIGHT");
        Gaze("RotorATurnLEFT");
        Assert.Equal(1, World.Get<RotationSwitch>("RotorB").GetPosition());
        Gaze("RotorBTurnLEFT");
        Gaze("RotorATurnRIGHT");
        Assert.Equal(2, World.Get<RotationSwitch>("RotorB").GetPosition());
    }

    [Fact]
    public void TimersAnimatorsClosedEyesAndPopupsDoWhatTheySay()
    {
        World.NewGame();
        World.WalkToWaypoint(4);
        // HourglassOff opens TimedBoxOff at once and closes it 3 s later. HourglassOn keeps
        // TimedBoxOn closed, then opens it after 3 s.
        Gaze("HourglassOff");
        Assert.Equal(DoorState.OPEN, World.Get<Chest>("TimedBoxOff").chestState);
        World.Run("wait 3");
        Assert.Equal(DoorState.CLOSED, World.Get<Chest>("TimedBoxOff").chestState);
        Gaze("HourglassOn");
        Assert.Equal(DoorState.CLOSED, World.Get<Chest>("TimedBoxOn").chestState);
        World.Run("wait 3");
        Assert.Equal(DoorState.OPEN, World.Get<Chest>("TimedBoxOn").chestState);

        Gaze("DoorLever");
        World.Run("wait 4");
        // 4 s after the lever, SideDoor is at y 0.1 (one decimal).
        Assert.Equal(0.1f, World.Object("SideDoor").transform.position.y, 1);

        World.Run("look NoteBoard", "wait 1.5", "look 0 0", "wait 1");
        // A second after the note-board gaze, no popup clone exists yet, and World.Object throws
        // ArgumentException for the name. One second later the popup is active and its text is
        // printed.
        Assert.Throws<System.ArgumentException>(() => World.Object("PopupNote(Clone)"));
        World.Run("wait 1");
        Assert.True(Active("PopupNote(Clone)"));
        Assert.True(World.Printed("!_This"));
        World.Run("look NoteBoard", "wait 1.5", "look 0 0", "wait 3");
        // A second note-board gaze doesn't add a popup. Exactly one PopupController remains among
        // those whose IsAsset is not set.
        Assert.Single(System.Array.FindAll(Resources.FindObjectsOfTypeAll<PopupController>(), p => !p.gameObject.IsAsset));
        World.Run("look ButtonYes", "wait 1");
        // ButtonYes closes the popup.
        Assert.False(GazeController.instance.popupExists);

        // Activate enables the portcullis Animator directly.
        World.Get<ActivateAnimator>("Portcullis").Activate();
        Assert.True(World.Get<Animator>("Portcullis").enabled);

        World.Run("look Bedroll", "wait 2");
        // The bedroll closes the eyes and switches off gazing.
        Assert.True(World.Get<EyeController>("Eyes").eyesClosed);
        Assert.False(GazeController.instance.CanGaze);
    }

    [Fact]
    public void TheScoreTextFollowsThePercentageOfTheLevelsGold()
    {
        World.NewGame();
        ScoreController score = ScoreController.instance;
        // Texts follow the share of 35: 0 gives none, 7 (20%) hardly any, 8 (about 22.9%) a
        // little, 21 (60%) some, and 29 (about 82.9%) nearly all.
        Assert.Equal(35, score.MaxScore);
        Assert.Equal("You found no treasure at all.", score.TranslateScoreToText());
        score.IncreaseScore(7);
        Assert.Equal("You found hardly any treasure.", score.TranslateScoreToText());
        score.IncreaseScore(1);
        Assert.Equal("You found a little treasure.", score.TranslateScoreToText());
        score.IncreaseScore(13);
        Assert.Equal("You found some of the treasure.", score.TranslateScoreToText());
        score.IncreaseScore(8);
        Assert.Equal("You found nearly all the treasure!", score.TranslateScoreToText());
        World.Run("wait 0.1");
        // After 0.1 s the HUD shows the 29 gold.
        Assert.Contains("Text PlayerRig/HUD/GoldDisplay: \"29\"", World.Lines);
    }

    [Fact]
    public void TheGameEndShowsTheGoldAndItsPopupEndsTheSavedGame()
    {
        World.NewGame();
        World.WalkToWaypoint(4);
        Transform coin = World.Object("GoldCoin").transform;
        // The coin must not face the head: a dot product below 0.99 means its forward is more than
        // about 8 degrees off.
        Assert.True(Vector3.Dot(coin.forward, (World.Object("Head").transform.position - coin.position).normalized) < 0.99f);
        World.Run("look Exit", "wait 1.5", "look 0 0", "wait 3");
        Assert.Equal("GameEnd", Application.loadedLevelName);
        Assert.DoesNotContain(World.Lines, l => l.Contains("GoldDisplay"));
        // GameEnd prints no GoldDisplay. Its score text is gold/max, then the score sentence after
        // a CR LF line break.
        Assert.Contains("Text Score: \"Collected gold: 0/35\r\nYou found no treasure at all.\"", World.Lines);
        Assert.True(SaveLoadXML.SavefileExists());
        // The save file still exists at GameEnd. ButtonYes deletes it and returns to StartMenu
        // within 4 s.
        World.Run("look ButtonYes", "wait 4");
        Assert.False(SaveLoadXML.SavefileExists());
        Assert.Equal("StartMenu", Application.loadedLevelName);
    }
}
