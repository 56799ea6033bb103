/*
 * A toggleable switch whose Update mirrors switchState into the on and off objects every frame. A
 * ONESHOT switch accepts one Activate and then stays locked until something sets it back to OFF,
 * such as a riddle reset; an OnOff switch can toggle freely. RiddleError spawns a short-lived
 * error effect, and Awake tints the switch light by its colour.
 */
using UnityEngine;

[System.Serializable]
public class Switch : UseableObject {

	[SerializeField]
	private SwitchType switchType;

	[SerializeField]
	private GameObject objOn;
	[SerializeField]
	private GameObject objOff;
	[SerializeField]
	private GameObject objErrorPrefab;

	[SerializeField]
	private SwitchColor color;
	[SerializeField]
	private Renderer lightRenderer;
	private SwitchColor lastColor;

	[SerializeField]
	public SwitchState switchState = SwitchState.OFF;
	public bool canBeActivated = true;


	private void Awake(){

		// Falls back to a direct child with that name when no renderer is assigned.
		if(lightRenderer == null){
			Transform t_light = transform.FindChild ("Spotlight Switch");
			if(t_light != null){
				lightRenderer = t_light.GetComponent<MeshRenderer>();
			}
		}
		HandleColor ();
	}

	private void Update(){

		switch(switchState){
		case SwitchState.OFF:
			if(objOff != null)
				objOff.SetActive(true);
			if(objOn != null)
				objOn.SetActive(false);
			// Unlocks a ONESHOT switch once it is off again, so it can be used after a reset.
			if(switchType == SwitchType.ONESHOT)
				canBeActivated = true;
			break;
		case SwitchState.ON:
			if(objOff != null)
				objOff.SetActive(false);
			if(objOn != null)
				objOn.SetActive(true);
			break;
		}

		if(switchType == SwitchType.OnOff)
			canBeActivated = true;

	}

	public override void Activate ()
	{
		if(switchType == SwitchType.ONESHOT && !canBeActivated)
			return;

		if(switchState == SwitchState.OFF){
			switchState = SwitchState.ON;
		}else{
			switchState = SwitchState.OFF;
		}

		if(switchType == SwitchType.ONESHOT)
			canBeActivated = false;
		
	}

	public override void Deactivate ()
	{
		
	}

	public void RiddleError(){
		if(objErrorPrefab != null){
			GameObject obj = Instantiate(objErrorPrefab);
			// Spawned 5 cm in front of the switch and destroyed after one second.
			obj.transform.position = transform.position + transform.forward * 0.05f;
			Destroy(obj, 1f);
		}
	}

	private void HandleColor(){
		if(lightRenderer == null)
			return;

		Color col;
		switch(color){
		case SwitchColor.BLUE:
			col = new Color(33f/255f, 33f/255f, 216f/255f);
			break;
		case SwitchColor.GREEN:
			col = new Color(44/255f, 188/255f, 51/255f);
			break;
		case SwitchColor.CYAN:
			col = new Color(33/255f, 216/255f, 216/255f);
			break;
		case SwitchColor.MAGENTA:
			col = new Color(216/255f, 33/255f, 216/255f);
			break;
		case SwitchColor.RED:
			col = new Color(216/255f, 33/255f, 33/255f);
			break;
		case SwitchColor.WHITE:
			col = new Color(200/255f, 200/255f, 200/255f);
			break;
		default:
			col = new Color(216/255f, 82/255f, 33/255f);
			break;
		}

		if(lightRenderer != null){
			// sharedMaterial changes the material itself, so every renderer using it gets this
			// colour.
			lightRenderer.sharedMaterial.SetColor("_Col", col);
		}	
	}
}
