using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Build;

/// <summary>
/// Scene 2, "Level1": the dungeon. The player rig with its head, HUD, eyes and inventory, the
/// waypoints, and the rooms the job files beside this one add.
/// </summary>
static partial class Level1Scene
{
    static Transform head, dungeon;
    static GameObject rig;
    static DungeonWaypoint[] waypoints;

    public static void Create()
    {
        int before = Resources.FindObjectsOfTypeAll<Transform>().Length;
        PlayerRig();
        Waypoints();
        Add<Intro>(Obj("Intro"));
        Ambience();
        Hall();
        Items();
        Riddles();
        Tutorial();
        Hints();
        Options();
        Effects();
        UniqueIDs(before);
    }

    /// <summary>
    /// Every object the save holds gets its own id, as the editor gave them: the objects and prefabs
    /// this build made, in the order made, so each gets the same id on every build.
    /// </summary>
    static void UniqueIDs(int before)
    {
        int id = 1;
        foreach (Transform t in Resources.FindObjectsOfTypeAll<Transform>().Skip(before))
        {
            GameObject go = t.gameObject;
            if (go.GetComponent<UniqueID>() != null) continue;
            if (go.GetComponent<FocusItem>() || go.GetComponent<UseableObject>() || go.GetComponent<HiddenObject>()
                || go.GetComponent<EventTrigger>() || go.GetComponent<Riddle>() || go.GetComponent<RiddleCondition>())
                go.AddComponent<UniqueID>().SetID(id++, 1);
        }
    }

    /// <summary>The Cardboard, the player with head, HUD, eyes and inventory, and the sounds, as every level has them.</summary>
    public static void PlayerRig()
    {
        dungeon = Obj("Dungeon").transform;
        Rig();
        Add<Cardboard>(Obj("Cardboard", rig.transform));
        Sounds();
        Inventory();
    }

    /// <summary>The player: a rigidbody that walks between waypoints, and the head the Cardboard turns.</summary>
    static void Rig()
    {
        rig = Obj("PlayerRig");
        rig.AddComponent<Rigidbody>().useGravity = false;
        rig.AddComponent<BoxCollider>().size = Vector3.one * 0.4f;
        rig.AddComponent<WalkSound>();

        GameObject h = GazeHead("Head", rig.transform);
        head = h.transform;
        h.tag = "MainCamera";
        h.AddComponent<Camera>();
        Obj("GoldDisplay", rig.transform.Find("HUD"), new Vector3(0.4f, 0.3f, 1)).AddComponent<TextMesh>().gameObject.AddComponent<GoldDisplay>();

        GameObject eyes = Obj("Eyes", head, new Vector3(0, 0, 0.1f));
        Add<EyeController>(eyes, "upperLid", Obj("UpperLid", eyes.transform).transform, "lowerLid", Obj("LowerLid", eyes.transform).transform,
            "loadingObj", Label("Loading", eyes.transform, "T_LOADING").gameObject, "loadingVRObj", Obj("LoadingVR", eyes.transform),
            "loadingNOCB", Label("LoadingNoCardboard", eyes.transform, "T_PREPARE_VR").gameObject);
    }

    /// <summary>
    /// A head the Cardboard turns, with the gaze, its particles and crosshair; and beside it the HUD,
    /// which stays with the body, so the player can look across a popup's buttons.
    /// </summary>
    public static GameObject GazeHead(string name, Transform parent)
    {
        GameObject h = Obj(name, parent);
        h.AddComponent<CardboardHead>();
        h.AddComponent<StereoController>();

        GameObject hud = Obj("HUD", parent);
        GameObject text = Obj("OnScreenText", hud.transform, new Vector3(0, 0, 1));
        text.AddComponent<MeshRenderer>();
        text.AddComponent<OnScreenText>().fontColor = Color.white;
        GameObject cross = Obj("Crosshair", hud.transform, new Vector3(0, 0, 1));
        Crosshair crosshair = Add<Crosshair>(cross, "crosshairNormal", Material("CrosshairNormal"),
            "crosshairItem", Material("CrosshairItem"), "crosshairSave", Material("CrosshairSave"));
        Set(crosshair, "meshRenderer", cross.GetComponent<MeshRenderer>());
        hud.AddComponent<FpsDisplay>();
        Add<HUDController>(hud, "onScreenText", text.GetComponent<OnScreenText>(), "crosshair", crosshair);

        GameObject gazeParticles = Obj("GazeParticles", h.transform);
        gazeParticles.AddComponent<ParticleSystem>();
        GameObject clickParticles = Obj("ClickParticles", h.transform);
        clickParticles.AddComponent<ParticleSystem>();
        Add<GazeController>(h, "partSys", gazeParticles.GetComponent<ParticleSystem>(),
            "partClick", clickParticles.GetComponent<ParticleSystem>(), "crosshair", cross);
        return h;
    }

    /// <summary>The level's sound pool, with a clip for every global sound.</summary>
    public static void Sounds()
    {
        GameObject audio = Obj("AudioController");
        Transform pool = Obj("Generic Audio Sources", audio.transform).transform;
        var sources = new List<AudioSource>();
        for (int i = 1; i <= 3; i++) sources.Add(Obj("AudioSource" + i, pool).AddComponent<AudioSource>());
        var clips = new List<ClipInfo>();
        foreach (GlobalSounds sound in Enum.GetValues(typeof(GlobalSounds)))
            if (sound != GlobalSounds.NOSOUND && sound != GlobalSounds.MAX && sound != GlobalSounds.TESTSOUND)
                clips.Add(new ClipInfo { type = sound, clip = Clip(sound.ToString().ToLowerInvariant()) });
        Add<AudioController>(audio, "walkSound", Obj("WalkSound", audio.transform).AddComponent<AudioSource>(),
            "ambienceLoop", Obj("AmbienceLoop", audio.transform).AddComponent<AudioSource>(),
            "walkSoundInterval", 0.5f, "walkSoundPitch", 1f, "audioSources", sources, "clips", clips,
            "stepVariationsLeft", new[] { Clip("step_left_1", 0.3f), Clip("step_left_2", 0.3f) },
            "stepVariationsRight", new[] { Clip("step_right_1", 0.3f), Clip("step_right_2", 0.3f) });
    }

    /// <summary>
    /// Four waypoints in an L, with connectors between them, and a route from WP_2 through WP_3 to
    /// WP_4.
    /// </summary>
    static void Waypoints()
    {
        Transform parent = Obj("Waypoints").transform;
        var positions = new[] { new Vector3(0, 1.6f, 0), new Vector3(0, 1.6f, 4), new Vector3(4, 1.6f, 4), new Vector3(4, 1.6f, 8), new Vector3(4, 1.6f, 12) };
        waypoints = new DungeonWaypoint[positions.Length];
        for (int i = 0; i < positions.Length; i++)
            waypoints[i] = Add<DungeonWaypoint>(Obj("WP_" + i, parent, positions[i]), "number", i);

        GameObject route = Obj("Route", parent);
        Route r = Add<Route>(route, "startWaypoint", waypoints[2], "waypoints", new[] { waypoints[3] }, "endWaypoint", waypoints[4]);
        Connect(0, 1, null);
        Connect(1, 0, null);
        Connect(1, 2, null);
        Connect(2, 1, null);
        Connect(2, 3, r);
        Connect(4, 3, r);
        Set(waypoints[2], "connectedRoutes", new[] { r });
        Set(waypoints[4], "connectedRoutes", new[] { r });

        rig.transform.position = positions[0];
        Add<DungeonWaypointController>(Obj("WaypointController"), "cam", rig, "waypoints", waypoints, "controllerDisabled", false);
    }

    /// <summary>A connector: a marker a little above the floor, on the way from one waypoint toward another.</summary>
    static void Connect(int from, int to, Route route)
    {
        Vector3 a = waypoints[from].transform.position, b = waypoints[to].transform.position;
        GameObject connector = Box("Connector_" + from + "_" + to, waypoints[from].transform, Vector3.zero, 0.3f);
        connector.transform.position = a + (b - a).normalized * 1.5f + Vector3.down * 1.2f;
        Add<GazeEvent_DungeonMoveToWaypoint>(connector, "targetWaypoint", to, "waypoint", waypoints[to].gameObject, "connectedRoute", route);
        Add<FocusItem>(connector, "gazeTime", GazeTime.SHORT, "soundEffect", GlobalSounds.WAYPOINT);
        var list = new List<GazeEvent_DungeonMoveToWaypoint>(Connections(waypoints[from])) { connector.GetComponent<GazeEvent_DungeonMoveToWaypoint>() };
        Set(waypoints[from], "connections", list.ToArray());
    }

    static GazeEvent_DungeonMoveToWaypoint[] Connections(DungeonWaypoint waypoint)
    {
        return (GazeEvent_DungeonMoveToWaypoint[])typeof(DungeonWaypoint).GetField("connections",
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(waypoint);
    }

    /// <summary>
    /// The inventory in hand before the eyes, its HUD of six slots, and the bag the player looks down
    /// at to open it.
    /// </summary>
    static void Inventory()
    {
        GameObject inventory = Obj("Inventory", head);
        GameObject hudRoot = Obj("InventoryRoot", rig.transform);
        GameObject hud = Obj("InventoryHud", hudRoot.transform, new Vector3(0, -0.45f, 0.7f));
        for (int i = 0; i < 6; i++)
        {
            GameObject slot = Box("Slot" + (i + 1), hud.transform, new Vector3(-0.25f + 0.25f * (i % 3), i < 3 ? 0.15f : -0.15f, 0), 0.15f);
            Box("Image", slot.transform, Vector3.zero, 0.01f).GetComponent<BoxCollider>().enabled = false;
            Add<InventoryItemspot>(slot, "defaultMaterial", Material("EmptySlot"));
            slot.AddComponent<GazeEvent_SelectItem>();
            Add<FocusItem>(slot, "gazeTime", GazeTime.SHORT);
            GameObject info = Box("Info", slot.transform, new Vector3(0, -0.13f, 0), 0.04f);
            info.AddComponent<GazeEvent_GetItemInfo>();
            Add<InventoryItemspot>(slot, "helpButton", info);
            Add<FocusItem>(info, "gazeTime", GazeTime.LONG);
        }
        Add<InventoryHud>(hud, "ic", inventory.AddComponent<InventoryController>(), "itemCount", 6, "minItems", 6);
        Add<InventoryController>(inventory, "inventoryHud", hudRoot, "maxSize", 6);

        GameObject bag = Obj("Bag", rig.transform, new Vector3(0, -0.6f, 0.54f));
        Animator bagAnimator = bag.AddComponent<Animator>();
        GameObject bagFocus = Box("BagFocus", bag.transform, Vector3.zero, 0.1f);
        Add<GazeEvent_Trigger>(bagFocus, "triggeredObject", hudRoot);
        Add<FocusItem>(bagFocus, "gazeTime", GazeTime.SHORT);
        Add<InventoryBag>(bag, "head", head, "bagOpen", Obj("BagOpen", bag.transform), "bagClose", Obj("BagClose", bag.transform));
        Add<Player>(head.gameObject, "inventory", hudRoot, "inventoryTrigger", bagAnimator);
    }

}
