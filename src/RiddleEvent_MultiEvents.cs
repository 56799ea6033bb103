/*
 * Passes one Activate call, with its flag, on to the first RiddleEvent found on each listed
 * event's GameObject.
 */
using UnityEngine;

public class RiddleEvent_MultiEvents : RiddleEvent {

	[SerializeField]
	private RiddleEvent[] riddleEvents;

	public override void Activate (bool _ignore)
	{
		for(int c=0;c<riddleEvents.Length;c++){
			RiddleEvent c_event = riddleEvents[c].GetComponent<RiddleEvent>();
			if(c_event != null){
				c_event.Activate(_ignore);
			}
		}
	}

}
