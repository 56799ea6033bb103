/*
 * Builds the storeroom tutorial and the hint systems. Tutorial creates one child task per step
 * through Task and hands the list to a TS_Controller. Hints sets up a GS_Controller hint with two
 * conditions, a GuidingSystem whose hint objects are made by reflection in WaypointHint, and a
 * gaze tutorial at the lever. Both look up objects by name, such as Stick, KeyRed, Cloth, SwitchA
 * and Lever, and read the waypoints array, so Waypoints, Items and Riddles must have run first.
 */
using System;
using System.Collections.Generic;
using hg.ApiWebLanguageKit;
using UnityEngine;
using static Build;

/// <summary>
/// Level1's tutorial in the storeroom, the hints of the guiding systems, and the situations whose
/// tutorial text shows once.
/// </summary>
static partial class Level1Scene
{
    /// <summary>The tutorial: its tasks are its children, run in order; the storeroom's items are blocked while it runs.</summary>
    static void Tutorial()
    {
        GameObject tutorial = Obj("Tutorial");
        // GameObject.Find sees only active objects. If Stick is missing, GetComponent is called on
        // null and throws.
        FocusItem stick = GameObject.Find("Stick").GetComponent<FocusItem>();
        Add<TS_GazeEvent>(stick.gameObject, "type", TutorialGazeEventType.NextTutorialTask);
        Add<Textmessage>(stick.gameObject, "ignoreText", true);
        // The tasks are listed in order: wait 3 seconds, look at the stick, open the inventory,
        // then select the stick.
        var tasks = new List<GameObject>
        {
            Task(tutorial, "TaskWait", TutorialTaskType.WAIT, "T_TUT_01", "waitTime", 3f),
            Task(tutorial, "TaskLookAt", TutorialTaskType.LOOKAT, "T_TUT_02", "lookAt", stick),
            Task(tutorial, "TaskOpenInventory", TutorialTaskType.OPENINVENTORY, "T_TUT_03", "inventoryAvailable", true),
            Task(tutorial, "TaskSelectItem", TutorialTaskType.SELECTITEM, "T_TUT_04", "selectItem", stick.gameObject, "inventoryAvailable", true, "closeInventory", true),
        };
        GameObject sign = Label("TutorialSign", tutorial.transform, "T_TUTORIAL", new Vector3(0, 2.4f, 2)).gameObject;
        Add<TS_Controller>(tutorial, "tasks", tasks, "room", GameObject.Find("Storeroom"), "tutorialObjects", new[] { sign },
            "highlightFx", Obj("Highlight", tutorial.transform));
    }

    static GameObject Task(GameObject tutorial, string name, TutorialTaskType type, string key, params object[] fields)
    {
        GameObject task = Obj(name, tutorial.transform);
        Add<TS_Task>(task, "type", type, "textKey", key, "description", name);
        // Extra fields come in name/value pairs: "waitTime", 3f sets waitTime to 3. An odd count
        // reads past the end, and a name that is not a string fails the cast.
        for (int i = 0; i < fields.Length; i += 2) Set(task.GetComponent<TS_Task>(), (string)fields[i], fields[i + 1]);
        return task;
    }

    /// <summary>
    /// The guiding system's hint for the key at the gate, the waypoint hints at WP_1 and WP_2, and the
    /// lever's tutorial situation.
    /// </summary>
    static void Hints()
    {
        GameObject guide = Obj("GuidingSystem");
        GameObject hint = Obj("HintGate", guide.transform);
        Add<GS_Hint>(hint, "textKey", "T_HINT_01", "description", "Key for the gate");
        Add<GS_HintCondition>(hint, "conditionType", GSConditionType.Waypoint, "o_waypoint", waypoints[0].gameObject);
        // A second condition is added on the same object. GetComponents returns components in the
        // order they were attached, so index 1 is that new one, and both of its fields are set on
        // it.
        hint.AddComponent<GS_HintCondition>();
        Set(hint.GetComponents<GS_HintCondition>()[1], "conditionType", GSConditionType.InventoryItem);
        Set(hint.GetComponents<GS_HintCondition>()[1], "o_item", GameObject.Find("KeyRed"));
        Add<GS_Controller>(guide, "helpInterval", 15f);

        // The hint type is looked up by name in the GuidingSystem assembly. Array.CreateInstance
        // gives a typed array, which an object[] is not.
        Type hintType = typeof(GuidingSystem).Assembly.GetType("GuidingSystemHint");
        Array hints = Array.CreateInstance(hintType, 2);
        hints.SetValue(WaypointHint(hintType, waypoints[1], "T_HINT_02", new GameObject[0], new SwitchContition[0], false), 0);
        hints.SetValue(WaypointHint(hintType, waypoints[2], "T_HINT_03", new[] { GameObject.Find("Cloth") },
            new[] { new SwitchContition { switchObject = GameObject.Find("SwitchA").GetComponent<Switch>(), condition = SwitchState.ON } }, true), 1);
        // The chained assignment marks both WP_1 and WP_2 as having hints.
        waypoints[1].hasHints = waypoints[2].hasHints = true;
        Add<GuidingSystem>(Obj("WaypointHints"), "hints", hints, "hintInterval", 0.25f);

        Add<TutorialController>(Obj("TutorialController"), "tutorialSituations", new[] {
            new TutorialController.tutorialSituation { situation = TutorialSituation.GAZE, key = "T_TUT_05" } });
        Add<Tutorial>(Obj("LeverTutorial", GameObject.Find("Lever").transform), "tutorial", TutorialSituation.GAZE);
    }

    static object WaypointHint(Type hintType, DungeonWaypoint waypoint, string key, GameObject[] items, SwitchContition[] switches, bool deactivate)
    {
        object hint = Activator.CreateInstance(hintType);
        Set(hint, "waypoint", waypoint.gameObject);
        Set(hint, "textKey", key);
        Set(hint, "objectsInInventory", items);
        Set(hint, "switchConditions", switches);
        Set(hint, "deactivateHint", deactivate);
        return hint;
    }
}
