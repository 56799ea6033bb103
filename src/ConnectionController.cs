/*
 * Persistent singleton that pings a fixed address to decide whether the device is online, and
 * sends the queued analytics when it is.
 */
using UnityEngine;
using System.Collections;

public class ConnectionController : MonoBehaviour 
{
	#region Vars
	
	public static ConnectionController instance;
	
	public bool internetConnected;
	
	private int trails;
	private int maxTrials = 5;
	
	#endregion

	#region Unity Delegates
	
	void Awake()
	{
		if(instance == null) 
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		
		else 
			{
				Destroy(gameObject);
			}
	}
	
	#endregion

	#region Public Interface

	public void CheckInternetConnection()
	{
		StartCoroutine(CheckInternetConnectionCoroutine());
	}
	
	IEnumerator CheckInternetConnectionCoroutine()
	{
		// Each check waits two seconds before reading the ping time, in milliseconds. Ping takes an
		// IP address only.
		Ping ping = new Ping("8.8.8.8");
		
		yield return new WaitForSeconds(2f);
		
		// Only a ping time from 0 to 1999 ms counts as connected; success triggers
		// AnalyticsController.SendAnalyticsData.
		if(ping.time >= 0 && ping.time < 2000)
			{
				internetConnected = true;
				Debug.Log("Internet connected!");
				
				AnalyticsController.SendAnalyticsData();
			}

		else
			{
				yield return new WaitForSeconds(5f);
				internetConnected = false;
				// A failed check takes seven seconds. The counter is never reset, so at most five
				// failed checks run per instance: the fifth failure leaves trails at 5 and stops.
				trails++;
				
			if(trails < maxTrials)
				{
					Debug.Log("Check Internet connection again");
					StartCoroutine(CheckInternetConnectionCoroutine());
				}
		}
	}
	
	#endregion
}
