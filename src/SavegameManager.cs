using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Collects chests, switches and doors at Awake into one list and writes it to an XML file with its
/// own name, apart from SaveLoadXML's file.
/// </summary>
public class SavegameManager : MonoBehaviour
{
    public Chest[] chests;
    public Switch[] switches;
    public DungeonSlidingDoor[] doors;
    public List<HiddenObject> items;
    public List<MonoBehaviour> objects;

    //Filepath
    private string filePath;
    [SerializeField]
    private string fileName = "SaveData.cbd";

    /// <summary>
    /// Objects are cached once at Awake; anything spawned later is not in the list.
    /// </summary>
    private void Awake()
    {
        // The engine's API may not be called from a constructor or field initializer.
        filePath = Application.persistentDataPath + "/";
        objects = new List<MonoBehaviour>();
        //Cache objects to save
        chests = FindObjectsOfType<Chest>();
        switches = FindObjectsOfType<Switch>();
        doors = FindObjectsOfType<DungeonSlidingDoor>();
        

        //Add to single list for serialization
        for (int i = 0; i < chests.Length; i++)
        {
            objects.Add(chests[i]);
        }
        for (int i = 0; i < switches.Length; i++)
        {
            objects.Add(switches[i]);
        }
        for (int i = 0; i < doors.Length; i++)
        {
            objects.Add(doors[i]);
        }


    }

    public void Save()
    {
        SaveData _saveData = new SaveData();
        foreach (MonoBehaviour _monobeh in objects)
        {
            _saveData.allObjects.Add(_monobeh);
        }

        // The list is declared as MonoBehaviour, so XmlSerializer has to handle the full component
        // types held in it; the engine's transform, a collection without Add, is left out.
        XmlAttributeOverrides _overrides = new XmlAttributeOverrides();
        _overrides.Add(typeof(Component), "transform", new XmlAttributes { XmlIgnore = true });
        _overrides.Add(typeof(GameObject), "transform", new XmlAttributes { XmlIgnore = true });
        XmlSerializer _serializer = new XmlSerializer(typeof(SaveData), _overrides);
        TextWriter _tWriter = new StreamWriter(filePath + fileName);

        try
        {
            _serializer.Serialize(_tWriter, _saveData);
        }
        finally
        {
            _tWriter.Close();
        }
        
        Debug.Log("File Saved");
    }

    public class SaveData
    {
        //Containing individual objects
        public List<Chest> chests;
        public List<Switch> switches;
        public List<DungeonSlidingDoor> doors;
        public List<HiddenObject> items;
        //containing all objects
        public List<MonoBehaviour> allObjects;
        public List<SerializeField> values;

        /// <summary>
        /// The SaveData constructor creates every list, so Save can Add to allObjects at once.
        /// </summary>
        public SaveData()
        {
            chests = new List<Chest>();
            switches = new List<Switch>();
            doors = new List<DungeonSlidingDoor>();
            items = new List<HiddenObject>();
            allObjects = new List<MonoBehaviour>();
            values = new List<SerializeField>();
        }
    }
}
