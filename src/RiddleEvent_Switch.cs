/*
 * Activates every listed UseableObject when its riddle is solved and ignores the flag, so it also
 * runs for force-solved riddles.
 */
using UnityEngine;

public class RiddleEvent_Switch : RiddleEvent {

	[SerializeField]
	private UseableObject[] useObjects;
	
	public override void Activate (bool _ignore)
	{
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
