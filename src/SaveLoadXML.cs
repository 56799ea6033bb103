/*
 * Writes the scene's puzzle and progress state to an XML save file and restores it, and does the
 * same for user settings in a second XML file. Save gathers every active chest, door, switch,
 * rotation switch, hidden item, focus object, trigger, riddle and riddle condition into GameInfo
 * lists. Each entry is keyed by the object's UniqueID number, and single values such as the
 * waypoint, gold, intro and tutorial flags and the ambience channel are added before the whole
 * object is serialized. Load reads that file back and, for each record, finds the scene object
 * with the same number through GetObjectFromID and pushes the saved state into its component.
 * Settings are stored as name/value pairs and matched by name when loaded.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;

public static class SaveLoadXML
{
    /// <summary>
    /// Both paths sit in the engine's per-user persistent data folder; filename is shared by Save,
    /// Load, DeleteSavefile and SavefileExists.
    /// </summary>
    public static string filename = Application.persistentDataPath + "/SaveData.xml";
    /// <summary>
    /// Used by SaveSettings, LoadSettings and SettingsFileExists, kept apart from the game save so
    /// deleting a savegame leaves settings in place.
    /// </summary>
    public static string settingsFile = Application.persistentDataPath + "/Settings.xml";
    
    public static void DeleteSavefile() {
        // File.Delete throws no exception when the file is absent, so this can run when no save
        // exists yet.
        File.Delete(filename);
    }

    /// <summary>
    /// Save the whole game in a xml file.
    /// </summary>
    public static void Save()
    {
        #region Retrieving Gameobjects to xml lists
        // A new GameInfo starts with empty lists, so a scene holding none of a component type
        // writes an empty list for it.
        GameInfo _info = new GameInfo();

        //Chests
        Chest[] _chests = UnityEngine.Object.FindObjectsOfType<Chest>();
        foreach (Chest _chestObj in _chests)
        {
            // Each record keeps only the UniqueID number and state fields, never a reference; Load
            // relies on that number to find the same chest again in the scene.
            _info.chests.Add(new ChestInfo(_chestObj.gameObject, _chestObj.chestState, _chestObj.canBeActivated));
        }
        //Doors
        DungeonSlidingDoor[] _door = UnityEngine.Object.FindObjectsOfType<DungeonSlidingDoor>();
        foreach (DungeonSlidingDoor _doorObj in _door)
        {
            _info.doors.Add(new DoorInfo(_doorObj.gameObject, _doorObj.doorState));
        }
        //Switches
        Switch[] _switch = UnityEngine.Object.FindObjectsOfType<Switch>();
        foreach (Switch _switchObj in _switch)
        {
            _info.switches.Add(new SwitchInfo(_switchObj.gameObject, _switchObj.switchState, _switchObj.canBeActivated));
        }
        //Rotational Switches
        RotationSwitch[] _rotationSwitch = UnityEngine.Object.FindObjectsOfType<RotationSwitch>();
        foreach (RotationSwitch _rSwitchObj in _rotationSwitch)
        {
            // The rotation switch's position is stored as the int from GetPosition and handed back
            // unchanged to SetOnLoad on load.
            _info.rotationSwitches.Add(new RotatingSwitchInfo(_rSwitchObj.gameObject, _rSwitchObj.GetPosition()));
        }
        //Items
        HiddenObject[] _items = UnityEngine.Object.FindObjectsOfType<HiddenObject>();
        foreach (HiddenObject _itemObj in _items)
        {
            // Only REGULAR and GOLD entries are saved; any other HiddenObjectType is left out of the
            // file.
            if (_itemObj.type == HiddenObjectType.REGULAR)
            {
                _info.items.Add(new ItemInfo(_itemObj.gameObject,_itemObj.collected, _itemObj.trash , _itemObj));
            }
            else if (_itemObj.type == HiddenObjectType.GOLD)
            {
                // Treasures are saved with the HiddenObject's score as their worth, which Load
                // adds back to the score.
                _info.treasures.Add(new TreasureInfo(_itemObj.gameObject,_itemObj));
            }                                 
        }
        //Objects
        FocusItem[] _object = UnityEngine.Object.FindObjectsOfType<FocusItem>();
        foreach (FocusItem _objectObj in _object)
        {
            _info.objects.Add(new ObjectInfo(_objectObj.gameObject, _objectObj.used));
        }
        //Trigger
        EventTrigger[] _trigger = UnityEngine.Object.FindObjectsOfType<EventTrigger>();
        foreach (EventTrigger _triggerObj in _trigger)
        {
            _info.trigger.Add(new TriggerInfo(_triggerObj.gameObject, _triggerObj.activated));
        }
        //Riddles
        Riddle[] _riddle = UnityEngine.Object.FindObjectsOfType<Riddle>();
        foreach (Riddle _riddleObj in _riddle)
        {
            _info.riddles.Add(new RiddleInfo(_riddleObj.gameObject, _riddleObj.riddleState));
        }
        //Riddle Conditions
        RiddleCondition[] _conditions = UnityEngine.Object.FindObjectsOfType<RiddleCondition>();
        foreach (RiddleCondition _conditionObj in _conditions)
        {
            _info.riddleConditions.Add(new RiddleConditionInfo(_conditionObj.gameObject, _conditionObj.condition));
        }
        //Waypoint
        DungeonWaypointController _waypointController = UnityEngine.Object.FindObjectOfType<DungeonWaypointController>();
        // A DungeonWaypointController must be in the scene: FindObjectOfType returns null
        // otherwise, and this call would throw before any file is written.
        _info.playpos = _waypointController.GetCurrentWaypoint();

        // Gold
        _info.gold = ScoreController.instance.Score;

        //Intro
        Intro _intro = UnityEngine.Object.FindObjectOfType<Intro>();
        // The Intro is optional; without one, showIntro keeps the bool default false, so a later
        // Load will not ask for an intro.
        if(_intro != null)
        {
            // Stored inverted: an intro already done saves showIntro as false.
            _info.showIntro = !_intro.introDone;
        }
        //Tutorial
        _info.showTutorial = !TS_Controller.instance.tutorialDone;

        //Ambience zone
        _info.ambienceZone = AmbienceZoneManager.instance.PlayingChannel;
        #endregion

        XmlSerializer _serializer = new XmlSerializer(typeof(GameInfo));
        // StreamWriter with a path creates the file or overwrites an existing one, so each Save
        // replaces the previous save completely.
        TextWriter _tWriter = new StreamWriter(filename);

        _serializer.Serialize(_tWriter, _info);
        // Close flushes the writer; until then the XML may not be fully on disk.
        _tWriter.Close();

        Debug.Log("File Saved");

        //Analytics
        AnalyticsController.SendAnalyticsData();
    }


    /// <summary>
    /// Load the whole game and activate all objects.
    /// </summary>
    public static void Load()
    {
        GameInfo _info = null;

        XmlSerializer _serializer = new XmlSerializer(typeof(GameInfo));
        // new StreamReader throws FileNotFoundException when no save exists, so the save file has
        // to be present before Load is called; SavefileExists checks exactly this path.
        TextReader _tReader = new StreamReader(filename);

        // The finally block closes the reader even when the XML cannot be parsed; the exception
        // still leaves Load before any scene object is touched.
        try
        {
            _info = _serializer.Deserialize(_tReader) as GameInfo; //Casting
        }
        finally
        {
            _tReader.Close();
        }

        //Intro
        Intro _intro = UnityEngine.Object.FindObjectOfType<Intro>();
        if (_intro != null)
        {
            // The two intro flags are always set as opposites from the one saved value.
            _intro.showIntro = _info.showIntro;
            _intro.skipIntro = !_info.showIntro;
        }

        //Trigger
        foreach (TriggerInfo _triggerObj in _info.trigger)
        {
            GameObject _obj = GetObjectFromID(_triggerObj.id);
            // A record whose id matches no current object is skipped here and in every loop below,
            // so stale records do no harm.
            if (_obj != null)
            {
                EventTrigger _trigger = _obj.GetComponent<EventTrigger>();
                if (_trigger != null)
                {
                    // Only triggers saved as activated are changed: they are marked and their
                    // collider turned off; a saved false leaves the trigger as the scene set it
                    // up.
                    if (_triggerObj.activated)
                    {
                        _trigger.activated = true;
                        _trigger.GetComponent<Collider>().enabled = false;
                    }
                }
            }

        }

        //Riddle
        foreach (RiddleInfo _riddleObj in _info.riddles)
        {
            GameObject _obj = GetObjectFromID(_riddleObj.id);
            if (_obj != null)
            {
                Riddle _riddle = _obj.GetComponent<Riddle>();
                if (_riddle != null)
                {
                    // Only SOLVED riddles are touched; ForceSolveRiddle runs first, then every
                    // AudioSource under the riddle is muted and kept from playing on awake.
                    if (_riddleObj.condition == RiddleState.SOLVED)
                    {
                        _riddle.ForceSolveRiddle();
                        //Mute sounds
                        AudioSource[] _sources = _obj.GetComponentsInChildren<AudioSource>();
                        for (int i = 0; i < _sources.Length; i++)
                        {
                            _sources[i].mute = true;
                            _sources[i].playOnAwake = false;
                        }
                    }
                }
            }
        }

        //Riddle Conditions
        foreach (RiddleConditionInfo _riddleObj in _info.riddleConditions)
        {
            GameObject _obj = GetObjectFromID(_riddleObj.id);
            if (_obj != null)
            {
                RiddleCondition _riddle = _obj.GetComponent<RiddleCondition>();
                if (_riddle != null)
                {
                    // Conditions saved in any state other than SOLVED are left as the scene has
                    // them.
                    if (_riddleObj.condition == RiddleState.SOLVED)
                    {
                        _riddle.Solve();
                    }
                }
            }
        }

        //Objects used
        foreach (ObjectInfo _objectObj in _info.objects)
        {
            GameObject _obj = GetObjectFromID(_objectObj.id);
            if (_obj != null)
            {
                FocusItem _object = _obj.GetComponent<FocusItem>();
                // A used object is brought back by muting its child audio and then replaying the
                // gaze, first on its FocusItem and then on every GazeEvent_Trigger beneath it;
                // muting happens even when no FocusItem is present.
                if (_objectObj.used == true) //focus
                {
                    //Mute sounds and call events
                    AudioSource[] _sources = _obj.GetComponentsInChildren<AudioSource>();
                    for (int i = 0; i < _sources.Length; i++)
                    {
                        _sources[i].mute = true;
                        _sources[i].playOnAwake = false;
                    }

                    if (_object != null)
                    {
                        _object.OnGaze();

                        GazeEvent_Trigger[] _trigger = _obj.GetComponentsInChildren<GazeEvent_Trigger>();
                        foreach (GazeEvent_Trigger _t in _trigger)
                        {
                            _t.OnGaze();
                        }
                    }
                }
                //if already used disable collider
                if (_object != null)
                {
                    // The saved flag is copied both ways: unused re-enables the collider, used
                    // disables it and switches on the first Animator found in the collider's
                    // object or its children.
                    _object.used = _objectObj.used;
                    Collider _col = _object.GetComponent<Collider>();
                    if (_col != null)
                    {
                        if (_objectObj.used == false)
                        {
                            _col.enabled = true;
                        }
                        else //disable if is used
                        {
                            _col.enabled = false;
                            Animator _animator = _col.gameObject.GetComponentInChildren<Animator>();
                            if (_animator != null)
                            {
                                _animator.enabled = true;
                            }
                        }
                    }
                }
            }
        }

        //Doors
        foreach (DoorInfo _doorObj in _info.doors)
        {
            GameObject _obj = GetObjectFromID(_doorObj.id);
            if (_obj != null)
            {
                DungeonSlidingDoor _door = _obj.GetComponent<DungeonSlidingDoor>();
                if(_door != null)
                {
                    // The door component places itself from the saved DoorState; no collider or
                    // audio work is done here.
                    _door.SetDoorPositionOnLoad(_doorObj.state);
                }
            }
        }

        //Chests
        foreach (ChestInfo _chestObj in _info.chests)
        {
            GameObject _obj = GetObjectFromID(_chestObj.id);
            if (_obj != null)
            {
                Chest _chest = _obj.GetComponent<Chest>();
                if (_chest != null)
                {
                    // Both fields are restored, and the collider then follows canBeActivated; an
                    // activatable chest also gets its FocusItem used flag reset to false.
                    _chest.chestState = _chestObj.state;
                    _chest.canBeActivated = _chestObj.canBeActivated;
                    if(!_chest.canBeActivated)
                    {
                        Collider _col = _chest.GetComponent<Collider>();
                        if(_col != null)
                        {
                            _col.enabled = false;
                        }
                    }
                    else
                    {
                        Collider _col = _chest.GetComponent<Collider>();
                        if (_col != null)
                        {
                            _col.enabled = true;
                        }

                        FocusItem _item = _chest.GetComponent<FocusItem>();
                        if(_item != null)
                        {
                            _item.used = false;
                        }

                    }
                }
            }
        }

        //Switches
        foreach (SwitchInfo _switchObj in _info.switches)
        {
            GameObject _obj = GetObjectFromID(_switchObj.id);
            if (_obj != null)
            {
                Switch _switch = _obj.GetComponent<Switch>();
                if (_switch != null)
                {
                    // A saved OFF leaves switchState as the scene has it; any other saved value
                    // sets ON.
                    if (_switchObj.state == SwitchState.OFF)
                    {
                    }
                    else
                    {
                        _switch.switchState = SwitchState.ON;
                        Debug.Log("Switch " + _switchObj.id.ToString() + " state = ON");
                    }
                    _switch.canBeActivated = _switchObj.canBeActivated;
                    // A switch that can no longer be activated loses its collider, and if its
                    // FocusItem is single-use its interaction is blocked as well.
                    if (!_switch.canBeActivated)
                    {
                        FocusItem _focusItem = _switch.GetComponent<FocusItem>();
                        if (_focusItem != null && _focusItem.useOnlyOnce)
                        {
                            _focusItem.blockInteraction = true;
                        }
                        Collider _col = _switch.GetComponent<Collider>();
                        if (_col != null)
                        {
                            _col.enabled = false;
                        }
                    }
                    else
                    {
                        Collider _col = _switch.GetComponent<Collider>();
                        if (_col != null)
                        {
                            _col.enabled = true;
                        }

                        // When the switch is activatable again its FocusItem used flag is reset to
                        // false, matching the chest handling above.
                        FocusItem _item = _switch.GetComponent<FocusItem>();
                        if (_item != null)
                        {
                            _item.used = false;
                        }
                    }
                }
            }
        }

        //Rotational Swiches
        foreach (RotatingSwitchInfo _rSwitchObj in _info.rotationSwitches)
        {
            GameObject _obj = GetObjectFromID(_rSwitchObj.id);
            if (_obj != null)
            {
                RotationSwitch _rSwitch = _obj.GetComponent<RotationSwitch>();
                if (_rSwitch != null)
                {
                    // The saved int position is passed straight to the switch, which is expected
                    // to apply it without animation or sound.
                    _rSwitch.SetOnLoad(_rSwitchObj.position);
                }
            }
        }        

        //Refresh Inventory
        InventoryController _inventory = UnityEngine.Object.FindObjectOfType<InventoryController>();
        if (_inventory != null)
        {
            // The inventory is cleaned before saved items are re-added; with no
            // InventoryController in the scene, collected items are not restored at all, because
            // the item loop also requires one.
            _inventory.CleanInventory();
        }

        //Items
        foreach (ItemInfo _item in _info.items)
        {            
            // Null entries in the deserialized list are skipped instead of throwing.
            if(_item == null)
            {
                continue;
            }
            if (_item.collected && _inventory != null)
            {
                Debug.Log(string.Format("Item {0} is collected.", _item.prefabName));

                // Items are restored by prefab name and trash flag, not by scene id; a record
                // written without a prefab passes the string "NoPrefab" on.
                _inventory.ReAddItems(_item.prefabName, _item.trash);
            }
        }

        //Treasures
        foreach (TreasureInfo _treasure in _info.treasures)
        {
            // The treasure object is found only to be marked as trash; gold is added from the
            // saved worth. Gold from a chest is not in the scene and has no object to mark.
            GameObject _itemObj = GetObjectFromID(_treasure.id);

            // Both conditions must hold: for example a collected treasure worth 50 whose object is
            // found adds 50 via IncreaseScore and is marked as trash. The final SetScoreOnLoad
            // call with the saved gold total runs after all these increments.
            if (_treasure.collected && _itemObj != null)
            {
                ScoreController.instance.IncreaseScore(_treasure.worth);

                if (_inventory != null)
                {
                    _inventory.ItemIsTrash(_itemObj);
                }
            }
        }

        //Waypoint
        DungeonWaypointController _waypointController = UnityEngine.Object.FindObjectOfType<DungeonWaypointController>();
        // Like Save, this needs a DungeonWaypointController in the scene and throws without one.
        _waypointController.SetCurrentWaypoint(_info.playpos);

        //Ambience zone
        AmbienceZoneManager.instance.FadeChannel(_info.ambienceZone);

        //Tutorial
        TS_Controller.instance.tutorialDone = !_info.showTutorial;

        //No Intro
        if (!_info.showIntro && _info.showTutorial)
        {
            // Reached only when the intro is not shown and the tutorial is still pending
            // (showIntro false, showTutorial true); when the intro is shown, Load does not start
            // the tutorial.
            Debug.Log("Start Tutorial on Load");
            TS_Controller.instance.StartTutorialDelayed();
        }

        //Gold
        ScoreController.instance.SetScoreOnLoad(_info.gold);
    }

    #region Settings
    /// <summary>
    /// Writes each setting as a named SettingsInfo, booleans through the bool constructor and
    /// numbers through the float one. The name strings must match the case labels in LoadSettings,
    /// or the value is not applied on load.
    /// </summary>
    public static void SaveSettings()
    {
        SettingsContainer _info = new SettingsContainer();

        //Bools
        _info.bools.Add(new SettingsInfo("askedAnalytics", SettingsController.instance.userWasAskedForAnalytics));
        _info.bools.Add(new SettingsInfo("useAnalytics", SettingsController.instance.userAllowsAnalytics));
        _info.bools.Add(new SettingsInfo("vrmode", SettingsController.instance.GetVRMode()));
        _info.bools.Add(new SettingsInfo("tutorial", SettingsController.instance.useTutorials));
        _info.bools.Add(new SettingsInfo("hints", SettingsController.instance.useHints));
        _info.bools.Add(new SettingsInfo("virtualNose", SettingsController.instance.useVirtualNose));

        //Floats
        _info.floats.Add(new SettingsInfo("volume_all", SettingsController.instance.volume_all));
        // gameStarts goes through the float overload and is read back with an int cast.
        _info.floats.Add(new SettingsInfo("gamestarts", SettingsController.instance.gameStarts));

        XmlSerializer _serializer = new XmlSerializer(typeof(SettingsContainer));
        // Overwrites any existing settings file with the current values.
        TextWriter _tWriter = new StreamWriter(settingsFile);

        _serializer.Serialize(_tWriter, _info);
        _tWriter.Close();

    }

    public static void LoadSettings()
    {
        // With no settings file, fixed defaults are applied: VR mode on, tutorials on, hints off
        // and volume 0.8.
        if (!File.Exists(settingsFile))
        {
            Cardboard _defaultCardboard = UnityEngine.Object.FindObjectOfType<Cardboard>();
            if (_defaultCardboard != null)
            {
                _defaultCardboard.VRModeEnabled = true;
            }

            SettingsController.instance.cardboardMode = true;
            SettingsController.instance.useTutorials = true;
            SettingsController.instance.useHints = false;
            SettingsController.instance.volume_all = 0.8f;
            // Returning here leaves the analytics flags, virtualNose and gameStarts at whatever
            // the controller already holds.
            return;
        }
        SettingsContainer _info = null;

        XmlSerializer _serializer = new XmlSerializer(typeof(SettingsContainer));
        TextReader _tReader = new StreamReader(settingsFile);

        _info = _serializer.Deserialize(_tReader) as SettingsContainer; //Casting
        // Looked up once before the loop; when no Cardboard exists, vrmode only updates the
        // controller's flag.
        Cardboard _caridoard = UnityEngine.Object.FindObjectOfType<Cardboard>();

        foreach (SettingsInfo _setting in _info.bools)
        {
            // Settings are matched by name, so their order in the file does not matter, and a name
            // listed twice is applied twice with the last one kept.
            switch(_setting.name)
            {
                case "vrmode": 
                    {
                        SettingsController.instance.cardboardMode = _setting.value;
                        if(_caridoard != null)
                        {
                            _caridoard.VRModeEnabled = _setting.value;
                        }
                        break;
                    }
                case "tutorial":
                    {
                        SettingsController.instance.useTutorials = _setting.value;
                        break;
                    }
                case "hints":
                    {
                        SettingsController.instance.useHints = _setting.value;
                        break;
                    }
                case "useAnalytics":
                    {
                        SettingsController.instance.userAllowsAnalytics = _setting.value;
                        break;
                    }
                case "askedAnalytics":
                    {
                        SettingsController.instance.userWasAskedForAnalytics = _setting.value;
                        break;
                        }
                case "virtualNose":
                    {
                        SettingsController.instance.useVirtualNose = _setting.value;
                        break;
                        }
                default:
                    {
                        // An unknown boolean name is only logged; the remaining settings still
                        // load.
                        Debug.LogError("SaveLoadXML::No settings found for " + _setting.name);
                        break;
                    }
            }
        }

        foreach (SettingsInfo _setting in _info.floats)
        {
            // Unknown float names are ignored silently, unlike the boolean list.
            switch (_setting.name)
            {
                case "volume_all":
                    {
                        SettingsController.instance.volume_all = _setting.floatValue;
                        break;
                    }
                case "gamestarts":
                    {
                        // The cast truncates: a stored 3.0 gives 3, and 2.9 would give 2.
                        SettingsController.instance.gameStarts = (int)_setting.floatValue;
                        break;
                    }
            }
        }

        // The reader is closed only after every setting has been applied.
        _tReader.Close();
    }

    #endregion

    /// <summary>
    /// Scans all active UniqueID components on each call and returns the GameObject of the first
    /// one whose id matches, or null when none does. Load calls this once per record, so 50 records
    /// against 200 tagged objects means up to 10,000 comparisons; with duplicate ids, whichever
    /// object the search returns first wins.
    /// </summary>
    private static GameObject GetObjectFromID(int _id)
    {
        UniqueID[] _allObj = UnityEngine.Object.FindObjectsOfType<UniqueID>();

        for (int i = 0; i < _allObj.Length; i++)
        {
            if (_allObj[i].GetId() == _id)
            {
                return _allObj[i].gameObject;
            }
        }
        return null;
    }

    public static bool SavefileExists() {
        return File.Exists(filename);
    }

    public static bool SettingsFileExists()
    {
        return File.Exists(settingsFile);
    }


    /// <summary>
    /// Root element of the save XML: XmlSerializer writes each public field as an element and needs
    /// this public parameterless constructor, which also creates all ten lists so Save can Add to
    /// them directly.
    /// </summary>
    public class GameInfo
    {
        public List<ChestInfo> chests;
        public List<ItemInfo> items;
        public List<DoorInfo> doors;
        public List<SwitchInfo> switches;        
        public List<RotatingSwitchInfo> rotationSwitches;
        public List<ObjectInfo> objects;
        public List<TreasureInfo> treasures;
        public List<TriggerInfo> trigger;
        public List<RiddleInfo> riddles;
        public List<RiddleConditionInfo> riddleConditions;
        /// <summary>
        /// The waypoint index from GetCurrentWaypoint, handed back to SetCurrentWaypoint on load.
        /// </summary>
        public int playpos;
        public int gold;
        public bool showIntro;
        public bool showTutorial;
        public int ambienceZone;

        public GameInfo()
        {
            chests = new List<ChestInfo>();
            items = new List<ItemInfo>();
            doors = new List<DoorInfo>();
            switches = new List<SwitchInfo>();
            rotationSwitches = new List<RotatingSwitchInfo>();
            objects = new List<ObjectInfo>();
            trigger = new List<TriggerInfo>();
            riddles = new List<RiddleInfo>();
            riddleConditions = new List<RiddleConditionInfo>();
            treasures = new List<TreasureInfo>();
        }
    }

    [System.Serializable]
    public class ChestInfo
    {
        public int id;
        /// <summary>
        /// A chest's state is stored as a DoorState, the same enum the door records use.
        /// </summary>
        public DoorState state;
        public bool canBeActivated;

        public ChestInfo() { }

        public ChestInfo(GameObject _obj, DoorState _state, bool _canBeActivated)
        {
            // Without a UniqueID the error is logged and the record keeps id 0 and default state
            // and flag values.
            if (_obj.GetComponent<UniqueID>() == null)
            {
                Debug.LogError("UniqueID is missing! Object: " + _obj.name);
                return;
            }
            this.id = _obj.GetComponent<UniqueID>().GetId();
            this.state = _state;
            this.canBeActivated = _canBeActivated;
        }
    }

    public class SwitchInfo
    {
        public int id;
        public SwitchState state;
        public bool canBeActivated;

        public SwitchInfo() { }

        public SwitchInfo(GameObject _obj, SwitchState _state, bool _canBeActivated)
        {
            // Unlike ChestInfo and ObjectInfo, this expects a UniqueID on the object with no
            // check.
            this.id = _obj.GetComponent<UniqueID>().GetId();
            this.state = _state;
            this.canBeActivated = _canBeActivated;
        }
    }

    public class RotatingSwitchInfo
    {
        public int id;
        public int position;

        public RotatingSwitchInfo() { }

        public RotatingSwitchInfo(GameObject _obj, int _currentPosition)
        {
            this.id = _obj.GetComponent<UniqueID>().GetId();
            this.position = _currentPosition;
        }
    }

    public class DoorInfo
    {
        public int id;
        public DoorState state;

        public DoorInfo() {}
        public DoorInfo(GameObject _obj, DoorState _state)
        {
            this.id = _obj.GetComponent<UniqueID>().GetId();
            this.state = _state;
        }
    }

    public class ObjectInfo
    {
        public int id;
        public bool used;

        public ObjectInfo() { }

        public ObjectInfo(GameObject _obj, bool _used)
        {
            // A missing UniqueID is logged and id stays 0, but the used flag is still recorded.
            UniqueID _uniqueID = _obj.GetComponent<UniqueID>();
            if (_uniqueID != null)
            {
                this.id = _obj.GetComponent<UniqueID>().GetId();
            }
            else
            {
                Debug.LogError(_obj.name + " has no unique ID");
            }
            this.used = _used;
        }
    }

    [System.Serializable]
    public class ItemInfo
    {
        public string itemname;
        public int id;
        public bool collected;
        public bool trash;
        public string prefabName;

        public ItemInfo() { }

        public ItemInfo(GameObject _obj, bool _collected, bool _trash, HiddenObject _item)
        {
            // A null object leaves every field at its default, including a null prefabName.
            if (_obj != null)
            {
                this.id = _obj.GetComponent<UniqueID>().GetId();
                this.collected = _collected;
                this.trash = _trash;
                this.itemname = _item.name;
                // prefabName is what Load uses to recreate the item, so it falls back to the
                // "NoPrefab" string when the item has no prefab.
                if (_item.prefab != null)
                {
                    this.prefabName = _item.prefab.name;
                }
                else
                {
                    this.prefabName = "NoPrefab";
                }
            }
        }
    }

    public class TreasureInfo
    {
        public int id;
        public bool collected;
        public int worth;

        public TreasureInfo() { }

        public TreasureInfo(GameObject _obj, HiddenObject _item)
        {
            this.id = _obj.GetComponent<UniqueID>().GetId();
            this.collected = _item.collected;
            // worth is taken from the HiddenObject's score and later added back to the score
            // through IncreaseScore.
            this.worth = _item.score;
        }
    }
    
    public class TriggerInfo
    {
        public int id;
        public bool activated;

        public TriggerInfo(){}

        public TriggerInfo(GameObject _obj, bool _activated)
        {
            this.id = _obj.GetComponent<UniqueID>().GetId();
            this.activated = _activated;
        }
    }
    
    public class RiddleConditionInfo
    {
        public int id;
        public RiddleState condition;
        public RiddleConditionInfo() { }

        public RiddleConditionInfo(GameObject _obj, RiddleState _condition)
        {
            this.id = _obj.GetComponent<UniqueID>().GetId();
            this.condition = _condition;
        }
    }

    public class RiddleInfo
    {
        public int id;
        public RiddleState condition;
        public RiddleInfo() { }

        public RiddleInfo(GameObject _obj, RiddleState _condition)
        {
            this.id = _obj.GetComponent<UniqueID>().GetId();
            this.condition = _condition;
        }
    }
    
    public class ConnectionInfo
    {
        public int number;         
        public string nameBase;       
        public string nameDest;

        public ConnectionInfo() { }

        public ConnectionInfo(int _number, string _baseName, string _destName)
        {
            this.number = _number;
            this.nameBase = _baseName;
            this.nameDest = _destName;
        }
    }

    /// <summary>
    /// Settings
    /// </summary>
    public class SettingsContainer
    {
        public List<SettingsInfo> bools;
        public List<SettingsInfo> floats;

        public SettingsContainer()
        {
            bools = new List<SettingsInfo>();
            floats = new List<SettingsInfo>();
        }
    }

    /// <summary>
    /// Each entry carries both a bool and a float; each constructor fills only one of them, leaving
    /// the other at false or 0, and the list an entry sits in decides which value is read.
    /// </summary>
    public class SettingsInfo
    {
        public string name;
        public bool value;
        public float floatValue;
        public SettingsInfo() { }

        public SettingsInfo(string _name, bool _value)
        {
            this.name = _name;
            this.value = _value;
        }

        public SettingsInfo(string _name, float _floatValue)
        {
            this.name = _name;
            this.floatValue = _floatValue;
        }
    }

}
