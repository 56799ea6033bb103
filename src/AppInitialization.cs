/*
 * Sets up shared services when its object wakes: it keeps the screen on, loads the localized
 * texts, and then configures the dialog and analytics managers.
 */
using UnityEngine;
using hginternal;
using galrerel;

public class AppInitialization : MonoBehaviour 
{
	#region Unity Delegates

	void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Localization loads first because InitUtil reads a localized string.
		InitLocalization();
		InitUtil();
	}
	
	#endregion

	#region Private Interface

	void InitLocalization()
	{
		Language.Load("Texts/Localize", null);
	}
	
	void InitUtil()
	{
		DialogManager.Instance.SetBackendData("Info", "info.custom.text", Language.Get("T_COPYRIGHT_FONT_CARTERONE"));
		DialogManager.Instance.Init();
		
		AnalyticsManager.Instance.Init();
	}
	
	#endregion
}
