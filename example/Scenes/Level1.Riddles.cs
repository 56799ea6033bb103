/*
 * Builds the riddle hall: loot containers, two switch riddles and a rotation riddle, a lever door,
 * timer hourglasses, a note, a bedroll and the scene exit. Shared pieces, the gold-pile reward and
 * the error light, are built once by Engine.Asset and handed to every object that uses them.
 * RiddleSwitch makes each riddle switch and Rotor each rotor, and Conditions collects their
 * RiddleCondition components for a Riddle. Many steps fetch a component with GetComponent right
 * after adding it, so their order matters.
 */
using hg.ApiWebLanguageKit;
using UnityEngine;
using static Build;

/// <summary>
/// Level1's riddle hall around WP_2 and WP_4: chests, a riddle of two switches that opens a door, a
/// riddle of three switches in order that turns a cog, two linked rotation switches, timed and
/// one-off objects, and the exit to the game's end.
/// </summary>
static partial class Level1Scene
{
    static void Riddles()
    {
        Transform hall = Obj("RiddleHall", dungeon).transform;
        // The gold pile is built once and later handed to the chest as its reward item. It names
        // itself as its own triggered object, can be collected, scores 25, and reacts to a direct
        // gaze.
        GameObject coin = Engine.Asset(null, () =>
        {
            GameObject gold = Box("GoldPile", null, Vector3.zero, 0.2f);
            Add<GazeEvent_HiddenObjectTrigger>(gold, "canBeCollected", true, "triggeredObject", gold);
            Add<HiddenObject>(gold, "itemName", "GoldPile", "type", HiddenObjectType.GOLD, "score", 25);
            Add<FocusItem>(gold, "gazeTime", GazeTime.DIRECT);
            return gold;
        });

        GameObject chest = Box("Chest", hall, new Vector3(5.5f, 1, 3));
        // ONESHOT means the chest opens once. The cupboard below uses OnOff and so can be opened
        // and closed again.
        Add<Chest>(chest, "switchType", SwitchType.ONESHOT, "objOpen", Obj("ChestOpen", chest.transform), "objClose", Obj("ChestClosed", chest.transform));
        chest.AddComponent<ChestGold>();
        Add<ItemCombination>(chest, "type", CombinationType.REWARD, "rewardItem", coin);
        // The FocusItem uses the Chest added two lines above, so GetComponent must come after that
        // Add. useOnlyOnce matches the chest's single opening.
        Add<FocusItem>(chest, "gazeTime", GazeTime.SHORT, "useOnlyOnce", true, "usableObjects", new UseableObject[] { chest.GetComponent<Chest>() });
        GameObject cupboard = Box("Cupboard", hall, new Vector3(2.5f, 1.2f, 3));
        Add<Chest>(cupboard, "switchType", SwitchType.OnOff, "objOpen", Obj("CupboardOpen", cupboard.transform), "objClose", Obj("CupboardClosed", cupboard.transform));
        Add<FocusItem>(cupboard, "gazeTime", GazeTime.SHORT, "usableObjects", new UseableObject[] { cupboard.GetComponent<Chest>() });

        // The error indicator with its light is one shared asset, passed as objErrorPrefab to
        // every riddle switch.
        GameObject error = Engine.Asset(null, () =>
        {
            GameObject e = Obj("SwitchError");
            Obj("Light", e.transform).AddComponent<Light>();
            e.AddComponent<RiddleErrorIndicator>();
            return e;
        });

        GameObject door = Obj("Door", hall, new Vector3(4, 1.6f, 6));
        door.AddComponent<Rigidbody>().useGravity = false;
        door.AddComponent<OcclusionPortal>();
        GameObject doorSound = Obj("DoorSound", door.transform);
        // The sound handler is added before the door so that doorSound.GetComponent can find it
        // for the door's soundHandler field.
        Add<SlidingDoorSoundHandler>(doorSound, "sfxMoveLoop", Clip("door_move", 1), "sfxStop", Clip("door_stop", 0.5f));
        Add<DungeonSlidingDoor>(door, "doorState", DoorState.CLOSED, "distance", 2f, "doorDirection", 1, "delay", 1f, "speed", 1f,
            "sfxOpen", door.AddComponent<AudioSource>(), "soundHandler", doorSound.GetComponent<SlidingDoorSoundHandler>());
        Add<AudioSource>(door, "clip", Clip("door_open", 1), "playOnAwake", false);
        GameObject twoSwitches = Obj("RiddleTwoSwitches", hall);
        Add<HGLocalize>(twoSwitches, "localizationKey", "T_SWITCH_OPENBRIDGELEDGE");
        twoSwitches.AddComponent<Textmessage>();
        Add<AudioSource>(Obj("BridgeSound", twoSwitches.transform), "clip", Clip("bridge_lowers", 3), "playOnAwake", false);
        GameObject solvedLight = Obj("SolvedLight", twoSwitches.transform);
        solvedLight.AddComponent<Light>();
        // The solved light starts inactive and is handed to the riddle below as its
        // activateIfSolved object.
        solvedLight.SetActive(false);
        Switch[] pair = { RiddleSwitch("SwitchA", hall, new Vector3(5.5f, 1.6f, 5), error), RiddleSwitch("SwitchB", hall, new Vector3(2.5f, 1.6f, 5), error) };
        // Both switch conditions feed a MULTISWITCH riddle. Its event uses the sliding door, and
        // the solved switches are passed in deactivateObjectsIfSolved.
        Add<Riddle>(twoSwitches, "riddleType", RiddleType.MULTISWITCH, "riddleConditions", Conditions(pair),
            "riddleEvent", Add<RiddleEvent_Door>(twoSwitches, "useObjects", new UseableObject[] { door.GetComponent<DungeonSlidingDoor>() }),
            "showSolvedText", true, "saveProgress", true, "deactivateObjectsIfSolved", pair, "activateIfSolved", new[] { solvedLight },
            "switchActivated", GlobalSounds.SWITCHNORMAL, "lastSwitchActivated", GlobalSounds.SWITCHNOFX);

        GameObject rotation = Obj("RiddleRotation", hall);
        // Rotor A's solved position is 1 and rotor B's is 2.
        RotationSwitch rotorA = Rotor("RotorA", hall, new Vector3(3, 1.6f, 8), 1);
        RotationSwitch rotorB = Rotor("RotorB", hall, new Vector3(5, 1.6f, 8), 2);
        // Only rotor A lists a connection, to rotor B, so the link is stored on A alone.
        Set(rotorA, "connections", new[] { new RotationSwitch.RotationSwitchConnection { connectedSwitch = rotorB, transmission = 1, concurrent = false } });
        GameObject indicator = Box("Indicator", hall, new Vector3(4, 2.8f, 9), 0.2f);
        Add<Switch>(indicator, "switchType", SwitchType.OnOff, "objOn", Obj("IndicatorOn", indicator.transform));
        // Solving both rotors runs a RiddleEvent_Switch on the indicator's OnOff switch.
        Add<Riddle>(rotation, "riddleType", RiddleType.MULTISWITCH,
            "riddleConditions", new[] { rotorA.GetComponent<RiddleCondition>(), rotorB.GetComponent<RiddleCondition>() },
            "riddleEvent", Add<RiddleEvent_Switch>(rotation, "useObjects", new UseableObject[] { indicator.GetComponent<Switch>() }));

        GameObject cog = Obj("Cog", hall, new Vector3(4, 2.5f, 13));
        Add<CogHandler>(cog, "animator", cog.AddComponent<Animator>());
        GameObject order = Obj("RiddleOrder", hall);
        Switch[] three = { RiddleSwitch("Switch1", hall, new Vector3(2.5f, 1.6f, 12), error), RiddleSwitch("Switch2", hall, new Vector3(5.5f, 1.6f, 12), error),
            RiddleSwitch("Switch3", hall, new Vector3(3.3f, 1.6f, 14), error) };
        // Each of the three order switches gets the same blocking text key.
        foreach (Switch s in three) Set(s.GetComponent<FocusItem>(), "blockingTextKey", "T_RIDDLE_SWITCHES_NOCLUE");
        // The cog's switch event lives on its own child object and reaches the riddle wrapped in a
        // RiddleEvent_MultiEvents.
        RiddleEvent cogEvent = Add<RiddleEvent_Switch>(Obj("CogEvent", order.transform), "useObjects", new UseableObject[] { cog.GetComponent<CogHandler>() });
        // This COMBINATION riddle names the rotation riddle as its unblockingRiddle. The rotation
        // riddle is created earlier, so GetComponent<Riddle> finds it here.
        Add<Riddle>(order, "riddleType", RiddleType.COMBINATION, "riddleConditions", Conditions(three), "maxTrials", 2,
            "unblockingRiddle", rotation.GetComponent<Riddle>(), "blockedByText", true, "riddleEvent", Add<RiddleEvent_MultiEvents>(order, "riddleEvents", new[] { cogEvent }));

        GameObject gate = Obj("SideDoor", hall, new Vector3(6, 1.6f, 12));
        gate.AddComponent<Rigidbody>().useGravity = false;
        // The side door moves with doorDirection -1 and camera shake off. The lever's FocusItem
        // uses the door directly, without any riddle.
        Add<DungeonSlidingDoor>(gate, "doorState", DoorState.CLOSED, "distance", 1.5f, "doorDirection", -1, "delay", 0.5f, "useCameraShake", false);
        GameObject lever = Box("DoorLever", hall, new Vector3(6, 1.2f, 11), 0.3f);
        Add<FocusItem>(lever, "gazeTime", GazeTime.SHORT, "usableObjects", new UseableObject[] { gate.GetComponent<DungeonSlidingDoor>() });

        Chest[] timed = new Chest[2];
        for (int i = 0; i < 2; i++)
        {
            // The loop makes two boxes: i = 0 gives TimedBoxOff at x 2.5, and i = 1 gives
            // TimedBoxOn at x 2.5 + 3 = 5.5.
            GameObject box = Box(i == 0 ? "TimedBoxOff" : "TimedBoxOn", hall, new Vector3(2.5f + 3 * i, 0.6f, 9), 0.3f);
            timed[i] = Add<Chest>(box, "switchType", SwitchType.OnOff, "objOpen", Obj("Open", box.transform));
        }
        GameObject offDelay = Box("HourglassOff", hall, new Vector3(2.5f, 1.2f, 10), 0.25f);
        // The hourglass at x 2.5 drives timed[0] with OFFDELAY. The one at x 5.5 drives timed[1]
        // with ONDELAY. Each timer is 3 seconds.
        Add<GazeEvent_Timer>(offDelay, "useableObjects", new UseableObject[] { timed[0] }, "timerType", TimerType.OFFDELAY, "timer", 3f);
        Add<FocusItem>(offDelay, "gazeTime", GazeTime.SHORT);
        GameObject onDelay = Box("HourglassOn", hall, new Vector3(5.5f, 1.2f, 10), 0.25f);
        Add<GazeEvent_Timer>(onDelay, "useableObjects", new UseableObject[] { timed[1] }, "timerType", TimerType.ONDELAY, "timer", 3f);
        Add<FocusItem>(onDelay, "gazeTime", GazeTime.SHORT);

        GameObject note = Box("NoteBoard", hall, new Vector3(2.5f, 2.2f, 11), 0.4f);
        // The note's popup is a gaze popup with a resume-game event, and it is shown 2 seconds
        // after the note is used.
        GameObject notePopup = Engine.Asset(null, () => Prefabs.GazePopup("PopupNote", PopupText.TEST, p => p.AddComponent<PopupEvent_ResumeGame>()));
        Add<FocusItem>(note, "gazeTime", GazeTime.LONG, "usableObjects", new UseableObject[] { Add<Event_CreatePopup>(note, "popupDelay", 2f, "popup", notePopup) });
        GameObject bed = Box("Bedroll", hall, new Vector3(3, 0.3f, 13), 0.4f);
        Add<FocusItem>(bed, "gazeTime", GazeTime.EXTRALONG, "usableObjects", new UseableObject[] { bed.AddComponent<Event_CloseEyes>() });

        GameObject exit = Box("Exit", hall, new Vector3(4, 2.6f, 15.5f));
        // Gazing at the exit switches to scene 3 after a 1 second delay.
        Add<FocusItem>(exit, "gazeTime", GazeTime.LONG, "usableObjects", new UseableObject[] { Add<Event_SwitchScene>(exit, "nextScene", 3, "loadDelay", 1f) });
    }

    /// <summary>A switch that is a riddle's condition: gazing turns it, then solves its condition.</summary>
    static Switch RiddleSwitch(string name, Transform parent, Vector3 position, GameObject error)
    {
        // The switch's on and off children take the switch's name plus On or Off; SwitchA, for
        // example, gets SwitchAOn and SwitchAOff.
        GameObject go = Box(name, parent, position, 0.3f);
        Switch s = Add<Switch>(go, "switchType", SwitchType.ONESHOT, "objOn", Obj(name + "On", go.transform), "objOff", Obj(name + "Off", go.transform), "objErrorPrefab", error);
        // The RiddleCondition sits on the switch's own object, which is where Conditions looks for
        // it.
        go.AddComponent<RiddleCondition>();
        // The trigger event needs s, so the Switch is added first. The two gaze events are listed
        // in a fixed order: trigger, then riddle condition.
        Add<FocusItem>(go, "gazeTime", GazeTime.SHORT, "gazeEvents", new GazeEvent[] {
            Add<GazeEvent_Trigger>(go, "useableObjects", new UseableObject[] { s }), go.AddComponent<GazeEvent_RiddleCondition>() });
        return s;
    }

    static RiddleCondition[] Conditions(Switch[] switches)
    {
        // Each switch maps to the RiddleCondition on its object; a switch without one gives a null
        // entry.
        return System.Array.ConvertAll(switches, s => s.GetComponent<RiddleCondition>());
    }

    /// <summary>A rotation switch of four positions with its barrel and two gaze handles.</summary>
    static RotationSwitch Rotor(string name, Transform parent, Vector3 position, int solvedPosition)
    {
        GameObject go = Obj(name, parent, position);
        go.AddComponent<RiddleCondition>();
        // The RiddleCondition is added just before, on the same object, so the riddle can fetch it
        // from the rotor.
        RotationSwitch rotor = Add<RotationSwitch>(go, "barrel", Obj("Barrel", go.transform), "solvedPosition", solvedPosition, "debug", false);
        foreach (Direction direction in new[] { Direction.LEFT, Direction.RIGHT })
        {
            // The handles sit at x -0.3 for LEFT and x 0.3 for RIGHT, and are named from the enum,
            // for example RotorATurnLEFT.
            GameObject handle = Box(name + "Turn" + direction, go.transform, new Vector3(direction == Direction.LEFT ? -0.3f : 0.3f, 0, 0), 0.2f);
            Add<GazeEvent_RotationSwitch>(handle, "direction", direction);
            Add<FocusItem>(handle, "gazeTime", GazeTime.SHORT, "soundEffect", GlobalSounds.ROTATECYLINDER);
        }
        return rotor;
    }
}
