/*
 * Delays the effect of a gaze on a set of usable objects. Start marks every object as not ready.
 * OnGaze then runs either an off-delay or an on-delay through a coroutine. Activate and Deactivate
 * are sent as messages, so objects without those methods are skipped silently.
 */
using UnityEngine;
using System.Collections;

public class GazeEvent_Timer : GazeEvent
{
	[SerializeField] UseableObject [] useableObjects;
	[SerializeField] TimerType timerType;
	
	/// <summary>
	/// Delay in seconds, used by both timer types.
	/// </summary>
	[SerializeField] float timer = 1.5f;
	
	void Start ()
	{
		if (useableObjects.Length > 0)
		{
			for (int i = 0; i < useableObjects.Length; i++) {
				UseableObject uo = useableObjects[i].GetComponent<UseableObject>();
				uo.ready = false;
			}
		}
	} 
	
	public override void OnGaze()
	{
		Click();
		// OFFDELAY readies and activates the objects at once, then deactivates them after the timer;
		// other types activate them only after the delay.
		if (timerType == TimerType.OFFDELAY)
		{
			if (useableObjects.Length > 0)
			{
				for (int i = 0; i < useableObjects.Length; i++)
				{
					UseableObject uo = useableObjects[i].GetComponent<UseableObject>();
					if (uo != null)
					{
						uo.ready = true;
						uo.SendMessage("Activate", null, SendMessageOptions.DontRequireReceiver);
					}
				}
				
			}
			// Each gaze starts a new coroutine, so repeated gazes within the delay schedule
			// several overlapping deactivations.
			StartCoroutine(Timer(timer));
		}
		else
		{
		StartCoroutine(TimerOn(timer));
		}
	}
	
	IEnumerator TimerOn(float _time)
	{
		yield return new WaitForSeconds(_time);
		if (useableObjects.Length > 0)
		{
			for (int i = 0; i < useableObjects.Length; i++) 
			{
				UseableObject uo = useableObjects[i].GetComponent<UseableObject>();
				
				if (uo != null)
				{
					uo.ready = true;
				uo.SendMessage("Activate", null, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	IEnumerator Timer(float _time)
	{
		yield return new WaitForSeconds(_time);
		if (useableObjects.Length > 0)
		{
			for (int i = 0; i < useableObjects.Length; i++) 
			{
				UseableObject uo = useableObjects[i].GetComponent<UseableObject>();
				
				if (uo != null)
				{
				// ready is not cleared here, so objects stay ready after the off-delay deactivates
				// them.
				uo.SendMessage("Deactivate", null, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	public override void SetWaypoint(GameObject _waypoint)
	{
		
	}
	public override void SetUseTourConnections(bool _useConnections)
	{
		
	}
}
