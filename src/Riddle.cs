/*
 * Runs a puzzle made of RiddleCondition components. Awake gives each condition this riddle and its
 * array index, and each condition calls back into CheckSolved when it is solved. Combination
 * riddles accept conditions only in index order and reset all of them on a wrong step. Multiswitch
 * riddles are solved once every condition is solved, in any order. Solving sets riddleState, and
 * Update then fires riddleEvent once.
 */
using UnityEngine;
using hg.ApiWebLanguageKit;

public class Riddle : MonoBehaviour {

	[SerializeField]
	public RiddleType riddleType;
	[SerializeField]
	public RiddleState riddleState;
	[SerializeField]
	private RiddleCondition[] riddleConditions;
	[SerializeField]
	private int nextCondition;
	[SerializeField]
	private RiddleEvent riddleEvent;
	/// <summary>
	/// Set only by ForceSolveRiddle and passed on to riddleEvent, so events can skip their effects
	/// when progress is restored.
	/// </summary>
	private bool load;

	[SerializeField]
	[Header("Block the riddle untill another riddle is soved")]
	private bool blockedByText;
	[Tooltip("This is the riddle that must be solved if this riddle is blocked by a text message")]
	[SerializeField]
	private Riddle unblockingRiddle;
	[SerializeField]
	private int maxTrials;
	private int trials;
	private HUDController hudController;
	private string blockText;
	[SerializeField]
	private string textKey;

	private AudioController audioController;

	[SerializeField]
	private bool showSolvedText;
	private Textmessage solvedText;

	[SerializeField]
	[Header("Define Objects that are deacevated if the riddle is solved")]
	private Switch[] deactivateObjectsIfSolved;
	[SerializeField]
	private GameObject[] activateIfSolved;

	[SerializeField][Header("Optional Sounds")]
	private GlobalSounds switchActivated;
	[SerializeField]
	private GlobalSounds lastSwitchActivated;

	[SerializeField]
	[Header("Save Progress if solved")]
	private bool saveProgress;

	[SerializeField]
	private bool riddleActive = true;

	[SerializeField][Header("Default Success Sound")]
	private bool playSuccessSound = true;

	private void Awake(){
		audioController = FindObjectOfType<AudioController> ();
		for(int c=0;c<riddleConditions.Length;c++){

			riddleConditions[c].riddle = this;
			riddleConditions[c].index = c;
			FocusItem focus = riddleConditions[c].GetComponent<FocusItem>();
			
			if(focus != null){
				focus.showHint = false;
				focus.blockInteraction = false;
			}

		}
		
		hudController = FindObjectOfType<HUDController> ();
		solvedText = GetComponent<Textmessage> ();
	}

	private void Start () {
		
	}
	
	private void Update () {

		// riddleActive makes the event fire once, on the first frame after the state becomes
		// SOLVED.
		if(riddleActive == true && riddleState == RiddleState.SOLVED){
			riddleActive = false;
			riddleEvent.Activate (load);
		}

		if(unblockingRiddle != null){
			// Lifts the FocusItem blocks once unblockingRiddle is solved, and clearing
			// blockedByText makes this run only once.
			if(unblockingRiddle.riddleState == RiddleState.SOLVED && blockedByText == true){
				blockedByText = false;
				for(int c = 0;c < riddleConditions.Length; c++){
					FocusItem focus = riddleConditions[c].GetComponent<FocusItem>();
					focus.showHint = false;
					focus.blockInteraction = false;
					focus.blockedByRiddle = false;
				}
			}
		}

	}

	public void CheckSolved(){

		if(CheckConditions () && riddleState == RiddleState.UNSOLVED){
			AudioController.instance.PlaySoundGeneric(lastSwitchActivated);
			RiddleSolved();
		}else{
			AudioController.instance.PlaySoundGeneric(switchActivated);
		}

	}

	/// <summary>
	/// Combination check, where the caller has already marked its condition solved. With three
	/// conditions, solving 0 then 1 moves nextCondition to 2, and solving 2 then solves the riddle.
	/// Solving 0 then 2 instead counts a trial and resets every condition and nextCondition to 0.
	/// </summary>
	public void CheckSolved(int _index){

		if(nextCondition == _index){
			nextCondition ++;
			if(CheckConditions () && riddleState == RiddleState.UNSOLVED){
				RiddleSolved();
			}
		}else{
			trials ++;
			BlockByText ();
			ResetRiddle ();
		}
				
	}

	/// <summary>
	/// True only when no condition is UNSOLVED, which includes an empty array.
	/// </summary>
	private bool CheckConditions(){
		for(int c=0;c<riddleConditions.Length;c++){
			if(riddleConditions[c].condition == RiddleState.UNSOLVED){
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Runs the solve effects in this order: analytics, switching the listed switches off,
	/// activating objects, sound, text and an optional delayed save. riddleEvent fires later, from
	/// Update.
	/// </summary>
	private void RiddleSolved(){

		riddleState = RiddleState.SOLVED;
		
		AnalyticsController.AddAnalyticsDataToQueue (ProgressType.RIDDLE, AnalyticsController.CATEGORY_PROGRESS, AnalyticsController.ACTION_RIDDLE_SOLVED, gameObject.name, 1);
		DeactivateOnSolve ();
		ActivateOnSolve ();
		
		if(playSuccessSound) audioController.PlaySoundGeneric (GlobalSounds.RIDDLESUCCESS);
		
		ShowSolvedText ();
		
		if(saveProgress)
			SaveLoadHandler.instance.DelayedSaving ();
	}

	private void ResetRiddle(){

		audioController.PlaySoundGeneric (GlobalSounds.RIDDLEERROR);
		
		for(int c=0;c<riddleConditions.Length;c++){
			riddleConditions[c].ResetCondition();
			nextCondition = 0;
		}
	}

	/// <summary>
	/// Once trials reaches maxTrials while unblockingRiddle is still unsolved, every condition's
	/// FocusItem blocks interaction. With maxTrials 3, the third wrong step blocks.
	/// </summary>
	private void BlockByText(){
		if(unblockingRiddle != null && unblockingRiddle.riddleState == RiddleState.UNSOLVED){
			if(trials >= maxTrials){
				for(int c = 0;c < riddleConditions.Length; c++){
					FocusItem focus = riddleConditions[c].GetComponent<FocusItem>();
					focus.blockedByRiddle = true;
					focus.blockInteraction = true;
				}
				ResetRiddle();
			}
		}
	}

	public void UnblockRiddle(){
		blockedByText = false;
	}

	/// <summary>
	/// Each Solve reports back through CheckSolved as a player action would. riddleState is then
	/// SOLVED regardless, so Update fires riddleEvent with load set.
	/// </summary>
	public void ForceSolveRiddle(){
		load = true;
		for(int c=0;c<riddleConditions.Length;c++){
			riddleConditions[c].Solve();
		}
		riddleState = RiddleState.SOLVED;
	}

	private void DeactivateOnSolve(){
		for(int c=0;c<deactivateObjectsIfSolved.Length;c++){
			deactivateObjectsIfSolved[c].switchState = SwitchState.OFF;
		}
	}

	private void ActivateOnSolve(){
		for(int c=0;c<activateIfSolved.Length;c++){
			activateIfSolved[c].SetActive(true);
		}
	}

	private void ShowSolvedText(){
		if(solvedText == null || showSolvedText == false)
			return;
		hudController.ShowText (solvedText.text, solvedText.displayTime);
	}
}
