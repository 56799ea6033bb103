/*
 * Holds the number SaveLoadXML uses to match save records to scene objects. SetID and
 * SetIdentifier only act when given a version above the stored one.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
public class UniqueID : MonoBehaviour
{
    [HideInInspector]
    [SerializeField]
    private int id = -1;

    [SerializeField]
    private int version = -1;

    /// <summary>
    /// Private and not marked for serialization, so the engine does not store it; it exists only in
    /// memory.
    /// </summary>
    private string identifier;

    public bool SetID(int _id, int _version)
    {
        // Starting from version -1, SetID(5, 0) applies and returns true; repeating it with
        // version 0 returns false.
        if (_version > version)
        {
            this.id = _id;
            this.version = _version;
            return true;
        }
        return false;
    }

    public void SetIdentifier(int _version)
    {
        if (_version > version)
        {
            this.identifier = Guid.NewGuid().ToString();
        }
    }

    public string GetIdentifier()
    {
        return this.identifier;
    }

    public int GetId()
    {
        return this.id;
    }

    public int GetVersion()
    {
        return this.version;
    }
}
