/*
 * Collects game analytics events in a static queue and sends them to the backend through
 * AnalyticsManager, keeping them in an XML file under the persistent data path while there is no
 * connection. Init must run first. Only when the user setting allows it does Init set
 * useAnalytics, which gates saving and sending, and move any saved file's entries into
 * analyticsContainer before deleting the file. Callers can add entries at any time.
 * SendAnalyticsData, called by ConnectionController after a successful ping, either sends both
 * lists and clears them or writes both to the file.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using hginternal;
using galrerel;

public static class AnalyticsController 
{
	#region Vars
	
	#region STRING_CONSTANTS
	
	/// <summary>
	/// Passed as the last argument of every event sent, next to each entry's category and action
	/// strings.
	/// </summary>
	public const string MODULE_NAME_0 	= "Analytics";
	
	public const string CATEGORY_PROGRESS 	= "Progress";
	public const string CATEGORY_GOLD 		= "Gold";
	public const string CATEGORY_SETTINGS	= "Settings";
	public const string CATEGORY_MISC 		= "Miscellaneous";
	public const string CATEGORY_TESTING 	= "Testing";

	public const string ACTION_ITEMS_COLLECTED 		= "Items Collected";
	public const string ACTION_ITEMS_USED 			= "Items Used";
	public const string ACTION_RIDDLECONDITION_SOLVED = "Riddlecondition Solved";
	public const string ACTION_RIDDLE_SOLVED 		= "Riddle Solved";
	public const string ACTION_CHEST_OPENED 		= "Chest Opened";
	public const string ACTION_GOLDFOUND 			= "Gold Found";
	
	public const string ACTION_VRMODE 			= "VRMode in Minutes";
	public const string ACTION_FULLSCREEN		= "360Mode in Minutes";
	
	public const string ACTION_HINTS 			= "Uses Hints";
	public const string ACTION_REPLAYS			= "Gamestarts";
	public const string ACTION_NEWGAME 			= "New Game";
	public const string ACTION_CONTINUE 		= "Continue Game";
	public const string ACTION_GAMEEND 			= "Reached Game End";

	public const string ACTION_TESTING	 		= "Action_Testing";
	
	#endregion
	
	public static string analyticsFile = Application.persistentDataPath + "/AnalyticsData.xml";
	public static List<AnalyticsInfo> analyticsInfoQueue = new List<AnalyticsInfo>();
	/// <summary>
	/// Entries read back from the file by LoadAnalyticsData; stays null until Init runs with
	/// analytics allowed.
	/// </summary>
	public static AnalyticsContainer analyticsContainer;
	
	/// <summary>
	/// Only SaveAnalyticsData and SendAnalyticsData check this flag; adding to the queue works even
	/// while it is false.
	/// </summary>
	public static bool useAnalytics = false;
	
	private static bool internetConnected = true;
	
	#endregion

	#region Public Interface

	// Warning Bandage - This Method still remains to take care of any calls actually been made
	public static void AddAnalyticsInfo(ProgressType _type, string _category, string _action, bool _sent)
	{
		// Recreates the queue if it was set to null, so adding never throws on it.
		if(analyticsInfoQueue == null) analyticsInfoQueue = new List<AnalyticsInfo>();
		
		analyticsInfoQueue.Add( new AnalyticsInfo(_type, _category, _action, 0, _sent));
		Debug.Log("Analytics Data Added");
	}
	
	/// <summary>
	/// Example: ChestGold passes CATEGORY_GOLD, ACTION_GOLDFOUND, a name such as "Chest 12" and 1,
	/// giving an unsent entry whose info is empty.
	/// </summary>
	public static void AddAnalyticsDataToQueue(ProgressType _type, string _category, string _action, string _name = "", int _value = 0)
	{
		if(analyticsInfoQueue == null) analyticsInfoQueue = new List<AnalyticsInfo>();
		
		analyticsInfoQueue.Add( new AnalyticsInfo(_type, _name, string.Empty, _category, _action, _value, false));
		Debug.Log("Analytics Data Added");
		Debug.Log("Data: "+_type+"|"+ _name + "|" + _category + "|" + _action + "|" + _value);
	}

	/// <summary>
	/// The writer's false argument overwrites the file, which then holds queue entries first and
	/// loaded entries after. Neither list is cleared, so the next offline call rewrites the same
	/// set plus anything added since. The loop over analyticsContainer expects Init to have set it.
	/// </summary>
	public static void SaveAnalyticsData()
	{
		if(!useAnalytics)
		{
			Debug.LogWarning("Analytics not allowed");
			return;
		}
		
		AnalyticsContainer newContainer = new AnalyticsContainer();
		
		XmlSerializer writer = new XmlSerializer(typeof(AnalyticsContainer));
		TextWriter tWriter = new StreamWriter(analyticsFile, false);
		
		// New AnalyticsInfos go in AnalyticsInfoQueue first
		for(int i = 0; i < analyticsInfoQueue.Count; i++)
		{
			AnalyticsInfo info = analyticsInfoQueue[i];
			newContainer.analyticsInfo.Add(info);
		}
		
		// Old AnalyticsInfos are saved in the writen file
		for(int i = 0; i < analyticsContainer.analyticsInfo.Count; i++)
		{
			AnalyticsInfo info = analyticsContainer.analyticsInfo[i];
			newContainer.analyticsInfo.Add(info);
		}
		
		writer.Serialize(tWriter, newContainer);
		tWriter.Close();
	}
	
	/// <summary>
	/// Both lists are emptied first, so anything queued before this call is dropped and only the
	/// file's entries remain.
	/// </summary>
	public static void LoadAnalyticsData()
	{
		analyticsContainer = new AnalyticsContainer();
		analyticsContainer.Clear();
		analyticsInfoQueue.Clear();
		
		XmlSerializer serializer = new XmlSerializer(typeof(AnalyticsContainer));
		TextReader reader = new StreamReader(analyticsFile);
		XmlReaderSettings settings = new XmlReaderSettings();
		// With no resolver, the reader fetches no external DTDs or entities named in the file.
		settings.XmlResolver = null;
		XmlReader xmlReader = XmlReader.Create(reader, settings);
		try
		{
			// If deserializing throws, the exception leaves the method after the finally block,
			// and analyticsContainer stays the empty container made above.
			analyticsContainer = (AnalyticsContainer)serializer.Deserialize(xmlReader);
			Debug.Log("Loaded AnalyticsInfos: " + analyticsContainer.analyticsInfo.Count);
		}
		finally
		{
			// A file that cannot be read is closed and deleted too, so the next Init does not fail on it.
			xmlReader.Close();
			reader.Close();
			
			File.Delete(analyticsFile);
		}
	}

	public static bool AnalyticsFileExists()
	{
		if(File.Exists(analyticsFile))
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// The connection check starts before useAnalytics is set, but its coroutine waits two seconds
	/// before it can call SendAnalyticsData, so the flag and the container are in place by then.
	/// </summary>
	public static void Init()
	{
		if(SettingsController.instance.userAllowsAnalytics)
		{
			ConnectionController.instance.CheckInternetConnection();
			
			AnalyticsManager.Instance.Init();

			useAnalytics = true;
		
			// A saved file is loaded and deleted; otherwise an empty container is made so the save
			// and send loops have a list to read.
			if(AnalyticsFileExists())
			{
				LoadAnalyticsData();
			}

			else
			{
				analyticsContainer = new AnalyticsContainer();
			}
			
			Debug.Log("Analytics Init");
		}
		
		else
		{
			useAnalytics = false;
			Debug.Log("User doesn't allow analytics");
		}
	}
	
	/// <summary>
	/// Online, file entries are sent before queued ones, both lists are cleared and the file is
	/// deleted. Offline, both go to the file and are kept for the next call.
	/// </summary>
	public static void SendAnalyticsData()
	{
		if(!useAnalytics)
		{
			Debug.LogWarning("Analytics not allowed");
			return;
		}
		
		// This flag is false until a ConnectionController ping succeeds, so calls made before then
		// take the save branch.
		if(ConnectionController.instance.internetConnected)
		{
			Debug.Log("SEND ANALYTICS DATA");
			if((analyticsContainer != null) && (analyticsContainer.analyticsInfo != null))
			{
				for(int i = 0; i < analyticsContainer.analyticsInfo.Count; i++)
				{
					AnalyticsInfo info = analyticsContainer.analyticsInfo[i];
					
					Debug.Log("Send from File: " + info.category + "|" + info.action);
					// Each entry's name and value go out with its category and action; entries
					// made by AddAnalyticsInfo carry an empty name and a value of 0.
					AnalyticsManager.Instance.LogEventWithParameters(info.category, info.action, info.name, info.value, MODULE_NAME_0);
				}
			}
			
			for(int i = 0; i < analyticsInfoQueue.Count; i++)
			{
				AnalyticsInfo info = analyticsInfoQueue[i];
				
				Debug.Log("Send from Queue: " + info.category + "|" + info.action);
				AnalyticsManager.Instance.LogEventWithParameters(info.category, info.action, info.name, info.value, MODULE_NAME_0);
			}
			Debug.Log("Clear list");
			if(analyticsContainer != null) analyticsContainer.Clear();
			if(analyticsInfoQueue != null)  analyticsInfoQueue.Clear();
			// What an offline call wrote to the file has gone out with the lists.
			File.Delete(analyticsFile);
		}
		
		else
		{
			SaveAnalyticsData();
			Debug.Log("Save to file");
		}
	}
	
	#endregion

	#region Inner Classes

	public enum SendType
	{
		NOONE,
		ONCE,
		REPEAT
	}

	/// <summary>
	/// XmlSerializer writes the public fields below and needs the public parameterless constructor
	/// to read entries back.
	/// </summary>
	[System.Serializable]
	public class AnalyticsInfo
	{
		public ProgressType progressType;
		public bool sent;

		public string name;
		public string info;
		public string category;
		public string action;

		public int value;
		
		public SendType sendType;

		public AnalyticsInfo()
		{
		}

		public AnalyticsInfo(ProgressType _progressType, string _name, string _info, string _category, string _action, bool _sent)
		{
			progressType = _progressType;
			name = _name;
			info = _info;
			category = _category;
			action = _action;
			sent = _sent;
		}
		
		public AnalyticsInfo(ProgressType _progressType, string _name, string _info, string _category, string _action, int _value, bool _sent)
		{
			progressType = _progressType;
			name = _name;
			info = _info;
			category = _category;
			action = _action;
			value = _value;
			sent = _sent;
		}

		/// <summary>
		/// Leaves category and action null and value at 0.
		/// </summary>
		public AnalyticsInfo(ProgressType _progressType, string _name, string _info, bool _sent)
		{
			progressType = _progressType;
			name = _name;
			info = _info;
			value = 0;
			sent = _sent;
		}
		
		/// <summary>
		/// Used by AddAnalyticsInfo; name and info are set to empty strings rather than left null.
		/// </summary>
		public AnalyticsInfo(ProgressType _progressType, string _category, string _action, int _value, bool _sent)
		{
			progressType = _progressType;
			category = _category;
			action = _action;
			value = _value;
			sent = _sent;
			
			// just for some legacy json processing
			name = string.Empty;
			info = string.Empty;
		}
	}

	/// <summary>
	/// Root object written to and read from the analytics file; its list holds the entries.
	/// </summary>
	public class AnalyticsContainer
	{
		public List<AnalyticsInfo> analyticsInfo;

		public AnalyticsContainer()
		{
			analyticsInfo = new List<AnalyticsInfo>();
		}

		public AnalyticsContainer(AnalyticsInfo _info)
		{
			analyticsInfo = new List<AnalyticsInfo>();
			analyticsInfo.Add(_info);
		}

		/// <summary>
		/// Empties the list, or creates one if it is null, so callers can always loop over
		/// analyticsInfo afterwards.
		/// </summary>
		public void Clear()
		{
			if(analyticsInfo != null)
			{
				analyticsInfo.Clear();
			}
			else
			{	
				analyticsInfo = new List<AnalyticsInfo>();
			}
		}
	}

	#endregion
}
