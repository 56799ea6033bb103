/*
 * Turns a barrel between numberOfPositions evenly spaced steps and tells an optional
 * RiddleCondition whether the current step equals solvedPosition. RotateSwitch is the player entry
 * point. It moves this switch one step and moves every connected switch by its transmission, then
 * sets the barrel target and checks the state. Connected switches move without passing the
 * rotation on any further. FixedUpdate eases the barrel towards the target rotation on each
 * physics step.
 */
using UnityEngine;

public class RotationSwitch : MonoBehaviour {

	[SerializeField]
	private GameObject barrel;

	[SerializeField]
	private int startPosition;
	[SerializeField]
	private int currentPosition;
	private int lastPosition;
	[SerializeField]
	private RiddleState state;
	[SerializeField] private RotationSwitchConnection[] connections;

	private RiddleCondition riddleCondition;

	/// <summary>
	/// While set, FixedUpdate recomputes the barrel target whenever the position changed, which
	/// catches SetPosition and inspector edits.
	/// </summary>
	[SerializeField]
	private bool debug = true;
	[SerializeField]
	private float angularOffset = 45;
	[SerializeField]
	private int numberOfPositions = 4;
	[SerializeField]
	private int solvedPosition = 1;
	[SerializeField]
	private float rotationSpeed = 5f;
	private Vector3 targetRotationVector;
	private Vector3 startRotation;

	private void Awake(){
		startRotation = barrel.transform.localRotation.eulerAngles;
		// An out-of-range start position falls back to 0; with 4 positions, both 5 and -1 start at
		// 0.
		if(startPosition >= 0 && startPosition < numberOfPositions){
			currentPosition = startPosition;
		}else{
			currentPosition = 0;
		}
		lastPosition = currentPosition;
		riddleCondition = GetComponent<RiddleCondition> ();
		// With 4 positions each step is 90 degrees, with 7 it is 51.43.
		float degPerPos = 360f/numberOfPositions;
		targetRotationVector = Vector3.up* (currentPosition * degPerPos);


		SetBarrelRotation (true);
	}

	public void RotateForward(){
		currentPosition ++;
		if(currentPosition >= numberOfPositions){
			currentPosition = 0;
		}
		RotateConnections (Direction.RIGHT);
	}

	public void RotateBackwards(){
		currentPosition --;
		if(currentPosition < 0){
			currentPosition = numberOfPositions-1;
		}
		RotateConnections(Direction.LEFT);
	}

	/// <summary>
	/// Connections move before this switch checks itself, so connected switches update their
	/// conditions first.
	/// </summary>
	public void RotateSwitch(Direction _direction){
		if(_direction == Direction.RIGHT){
			RotateForward();
		}else{
			RotateBackwards();
		}

		SetBarrelRotation (false);
		CheckSolved ();
	}

	/// <summary>
	/// Solve and Unsolve only act on a change, so repeated checks in the same state do not report
	/// again.
	/// </summary>
	private void CheckSolved(){
		if(currentPosition == solvedPosition){
			state = RiddleState.SOLVED;
			if(riddleCondition != null)
				riddleCondition.Solve();
		}else{
			state = RiddleState.UNSOLVED;
			if(riddleCondition != null)
				riddleCondition.Unsolve();
		}
	}

	/// <summary>
	/// Example: 4 positions and currentPosition 2 give a target of 180 degrees about Y, added to
	/// the start rotation and angularOffset, so 225 degrees with the default offset of 45. Only
	/// setImmediate applies it now; otherwise FixedUpdate eases there.
	/// </summary>
	private void SetBarrelRotation(bool setImmediate = false){
		float degreePerPosition = 360f/numberOfPositions;
		targetRotationVector = Vector3.up * (currentPosition * degreePerPosition);
		if(setImmediate && barrel != null){
			barrel.transform.localRotation = Quaternion.Euler (startRotation + targetRotationVector + Vector3.up * angularOffset);
		}
	}

	private void FixedUpdate () {
		if(debug){
			if(lastPosition != currentPosition)
				SetBarrelRotation();
			lastPosition = currentPosition;
		}

		if(barrel != null){
			// Each step covers fixedDeltaTime times rotationSpeed of the remaining angle. With
			// 0.02 seconds and speed 5 that is a tenth, so the barrel slows as it nears the
			// target.
			barrel.transform.localRotation = Quaternion.Lerp(
				barrel.transform.localRotation,
				Quaternion.Euler (startRotation + targetRotationVector + Vector3.up * angularOffset),
				Time.fixedDeltaTime * rotationSpeed); // rotate to target
		}
	}

	public bool GetSolved(){
		if(state == RiddleState.SOLVED)
			return true;
		return false;
	}

	/// <summary>
	/// Restores a saved position and reports its solved state, but leaves connected switches
	/// unchanged.
	/// </summary>
	public void SetOnLoad(int _currentPosition){
		currentPosition = _currentPosition;
		SetBarrelRotation(false);
		CheckSolved();
	}

	public int GetPosition(){
		return currentPosition;
	}

	public void SetPosition(int _position){
		currentPosition = _position;
	}

	public void DeactivateSwitch(){
		Collider[] colliders = GetComponentsInChildren<Collider> ();
		for (int c = 0; c < colliders.Length; c++) {
			colliders[c].enabled = false;
		}
	}

	/// <summary>
	/// Concurrent connections turn the same way as this switch and the others turn the opposite
	/// way, each by its transmission steps.
	/// </summary>
	private void RotateConnections (Direction _dir)
	{
		for(int c=0;c<connections.Length;c++){
			RotationSwitchConnection connect = connections[c];
			if(_dir == Direction.RIGHT){
				if(connect.concurrent){
					connect.connectedSwitch.RotateConnectionsForward(connect.transmission);
				}else{
					connect.connectedSwitch.RotateConnectionsBackwards(connect.transmission);
				}
			}else{
				if(connect.concurrent){
					connect.connectedSwitch.RotateConnectionsBackwards(connect.transmission);
				}else{
					connect.connectedSwitch.RotateConnectionsForward(connect.transmission);
				}
			}
		}
	}

	/// <summary>
	/// Any overflow wraps around: with 4 positions, 3 plus 2 gives 1.
	/// </summary>
	public void RotateConnectionsForward (int steps) {
		currentPosition += steps;
		if(currentPosition >= numberOfPositions){
			currentPosition %= numberOfPositions;
		}
		SetBarrelRotation ();
		CheckSolved ();
	}
	
	/// <summary>
	/// Any underflow wraps around: with 4 positions, 0 minus 2 gives 2.
	/// </summary>
	public void RotateConnectionsBackwards (int steps) {
		currentPosition -= steps;
		if(currentPosition < 0){
			currentPosition = (currentPosition % numberOfPositions + numberOfPositions) % numberOfPositions;
		}
	
		SetBarrelRotation ();
		CheckSolved ();
	}

	[System.Serializable]
	public class RotationSwitchConnection{
		public RotationSwitch connectedSwitch;
		public int transmission;
		public bool concurrent;
	}

}
