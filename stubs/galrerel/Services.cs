// Stand-ins for the maker's platform services in namespace galrerel: analytics, native dialogs,
// expansion files and the device's default rotation. They record and print what they are given.
using System.Collections.Generic;
using UnityEngine;

namespace galrerel
{
    public class AnalyticsManager
    {
        static AnalyticsManager instance;

        public static AnalyticsManager Instance { get { return instance ?? (instance = new AnalyticsManager()); } }

        public readonly List<string> events = new List<string>();

        public bool initialized { get; private set; }

        public void Init() { initialized = true; }

        /// <summary>Records the event and prints it.</summary>
        public void LogEventWithParameters(string category, string action, string name, int value, string module)
        {
            string line = module + ": " + category + "|" + action + "|" + name + "|" + value;
            events.Add(line);
            Engine.Print("Analytics " + line);
        }
    }

    public class DialogManager
    {
        public enum RequestType { DIALOG_REQUEST_TYPE_FORCED, DIALOG_REQUEST_TYPE_OPTIONAL }

        static DialogManager instance;
        readonly Dictionary<string, KeyValuePair<string, string>> dialogs = new Dictionary<string, KeyValuePair<string, string>>();

        public static DialogManager Instance { get { return instance ?? (instance = new DialogManager()); } }

        public bool initialized { get; private set; }

        /// <summary>Stores a dialog's text under its id.</summary>
        public void SetBackendData(string dialogId, string key, string text)
        {
            dialogs[dialogId] = new KeyValuePair<string, string>(key, text);
        }

        public void Init() { initialized = true; }

        /// <summary>Shows, that is prints, the dialog stored under the id.</summary>
        public void RequestDialog(RequestType type, string dialogId)
        {
            KeyValuePair<string, string> dialog;
            if (!initialized || !dialogs.TryGetValue(dialogId, out dialog))
            {
                Debug.LogWarning("No dialog " + dialogId);
                return;
            }
            Engine.Print("Dialog " + dialogId + ": " + dialog.Value);
        }
    }

    public delegate void ExpansionFileCallback(bool available);

    public class ExpansionFileManager
    {
        static ExpansionFileManager instance;

        public static ExpansionFileManager Instance { get { return instance ?? (instance = new ExpansionFileManager()); } }

        public bool initialized { get; private set; }

        public void Init()
        {
            initialized = true;
            Debug.Log("Expansion files initialized");
        }

        /// <summary>This build ships no expansion files, so the check finds everything in place.</summary>
        public void CheckForExpansionFiles(ExpansionFileCallback callback)
        {
            Debug.Log("Expansion files checked");
            if (callback != null) callback(true);
        }
    }

    public static class Framework
    {
        /// <summary>The device's default rotation: 1, landscape, unless the host sets another.</summary>
        public static int defaultRotation = 1;

        public static int GetRotation() { return defaultRotation; }
    }
}
