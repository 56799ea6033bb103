/*
 * Counts whole minutes spent in VR or fullscreen mode while the first level's scene is loaded, and
 * queues a one-minute analytics entry for each.
 */
using UnityEngine;
using System.Collections;

using hginternal;
using galrerel;

public class ViewModeCounter : MonoBehaviour 
{
	#region Vars
	
	public static ViewModeCounter instance;
	
	[Header("View Mode Times per Session (in Minutes)")]
	public int minutesUsedVR;
	public int minutesUsedFullscreen;
	
	private Coroutine timer; 
	
	#endregion
	
	
	
	#region Unity Delegates
	
	void Awake()
	{
		if(instance == null)
		{
			instance = this;
		}
		
		else
		{
			// Removes only this component, not its object.
			Destroy(this);
		}
	}
	
	void OnLevelWasLoaded()
	{
		StopTimer();
		
		// Any other scene leaves the timer stopped.
		if(Application.loadedLevelName == GameInfo.instance.sceneName_Level1)
		{
			StartTimer();
		}
	}
	
	#endregion

	#region Public Interface

	public void StartTimer()
	{
		// Stopping first means only one timer runs at a time.
		StopTimer();
		timer = StartCoroutine(Timer());
	}
	
	public void StopTimer()
	{
		if(timer != null)
		{
			StopCoroutine(timer);
			timer = null;
		}
	}
	
	#endregion
	
	#region Privte Interface
	
	IEnumerator Timer()
	{
		while(true)
		{
			// The mode is read when each minute ends, so the minute counts toward whichever mode
			// is active at that moment.
			yield return new WaitForSeconds(60); // yeah... that's right ;)
			
			if(SettingsController.instance.cardboardMode) 
			{
				minutesUsedVR++;
				AnalyticsController.AddAnalyticsDataToQueue(ProgressType.INFO, AnalyticsController.CATEGORY_SETTINGS, 
					AnalyticsController.ACTION_VRMODE, string.Empty, 1);
			}
			
			else 
			{
				minutesUsedFullscreen++;
				AnalyticsController.AddAnalyticsDataToQueue(ProgressType.INFO, AnalyticsController.CATEGORY_SETTINGS, 
					AnalyticsController.ACTION_FULLSCREEN, string.Empty, 1);
			}
		}
	}
	
	#endregion
}
