/*
 * Activates every listed UseableObject when its riddle is solved, but does nothing when the flag
 * marks a force-solved riddle.
 */
using UnityEngine;

public class RiddleEvent_Door : RiddleEvent {

	[SerializeField]
	private UseableObject[] useObjects;

	public override void Activate (bool _ignore)
	{
		if(_ignore)
			return;
		
		if(useObjects.Length > 0){
			for(int c=0;c<useObjects.Length;c++){
				UseableObject c_useObject = useObjects[c].GetComponent<UseableObject>();
				if(c_useObject != null){
					c_useObject.Activate();
				}
			}
		}
	}

}
