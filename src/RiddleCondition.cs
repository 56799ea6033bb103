/*
 * One step of a Riddle. Solve marks the step solved only once and reports to the owning riddle
 * through the CheckSolved overload that matches the riddle type. ResetCondition, called by the
 * riddle, turns the step and its Switch back off.
 */
using UnityEngine;

public class RiddleCondition : MonoBehaviour {

	public RiddleState condition;
	public int index;
	public Riddle riddle;

	[SerializeField][Header("Save Progress if solved")]
	private bool saveProgress;

	private Switch mySwitch;

	private void Awake(){
		mySwitch = GetComponent<Switch> ();
	}

	public void Solve(){
		if(condition == RiddleState.UNSOLVED){
			condition = RiddleState.SOLVED;

			switch(riddle.riddleType){
			case RiddleType.COMBINATION:
				riddle.CheckSolved(index);
				break;
			case RiddleType.MULTISWITCH:
				riddle.CheckSolved();
				break;
			}
			AnalyticsController.AddAnalyticsDataToQueue (ProgressType.RIDDLE, AnalyticsController.CATEGORY_PROGRESS, AnalyticsController.ACTION_RIDDLECONDITION_SOLVED, gameObject.name, 1);

			if(saveProgress)
				SaveLoadHandler.instance.DelayedSaving ();

		}
	}

	public void Unsolve(){
		if(condition == RiddleState.SOLVED){
			condition = RiddleState.UNSOLVED;
		}
	}

	/// <summary>
	/// Called by Riddle on a wrong step or after too many trials; it also spawns the switch's error
	/// effect.
	/// </summary>
	public void ResetCondition(){
		condition = RiddleState.UNSOLVED;
		mySwitch.switchState = SwitchState.OFF;
		mySwitch.RiddleError ();
	}

}
