/*
 * Holds a serialized UseableObject together with expected door, chest and switch states.
 */
using UnityEngine;

public class UseableObjectCondition : MonoBehaviour {

	[SerializeField]
	private UseableObject useableObject;
	[SerializeField]
	private DoorState doorState;
	[SerializeField]
	private DoorState chestState;
	[SerializeField]
	private SwitchState switchState;


}
