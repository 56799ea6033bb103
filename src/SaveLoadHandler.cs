/*
 * Coordinates saving and loading through SaveLoadXML as a single static instance. Loading a game
 * with loadLevel set first loads the level scene; when that scene arrives, OnLevelWasLoaded clears
 * the flag and calls LoadGame again, which then loads the saved data. Saving is refused for 10
 * seconds after any level load and whenever savingEnabled is off.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class SaveLoadHandler : MonoBehaviour {
	
	public static SaveLoadHandler instance;
	
	public bool allowSaving = true;
	public bool savingEnabled = true;
	public bool loadLevel;
	public bool gameLoaded;
	public bool saveFileExists;
	
	private HUDController hudController;
	private AsyncOperation async;
	
	private void Awake () {
		// A second instance destroys its own GameObject and leaves the first in place.
		if (instance != null) {
			Destroy (gameObject);
		} else {
			instance = this;
		}
		saveFileExists = File.Exists (SaveLoadXML.filename);
	}

	void Start(){
		SaveLoadXML.LoadSettings();
		hudController = FindObjectOfType<HUDController>();
	}

	void OnLevelWasLoaded(){
		allowSaving = false;
		//Load dungeon when Game is loaded
		if(loadLevel){
			// Clearing the flag first makes the LoadGame call reached through Load take the
			// LoadDungeon branch instead of loading the scene again.
			loadLevel = false;
			gameLoaded = true;
			StartCoroutine(Load());
		}

		// The HUD belongs to the new scene, so it is looked up again.
		hudController = FindObjectOfType<HUDController>();
		StartCoroutine(EnableSaving());
	}
	
	//Save
	public void SaveGame(){
		if (!allowSaving || !savingEnabled) {
			Debug.Log ("!Saving is not allowed right now!");
			return;
		}
		Debug.Log ("SaveGame() XML");
		if(hudController != null){
			hudController.ShowSaveIndicator();
		}
		SaveLoadXML.Save();
	}

	public void LoadGame(){
		AudioListenerHandler.instance.MuteListener();
		if (loadLevel) {
			StartCoroutine(LoadLevel());
		} else {
			StartCoroutine(LoadDungeon());
		}
    }

	public void GoToMainMenu(){
		StartCoroutine(LoadMainMenu());
	}


	//Wait for Scene to be loaded before loading Game
	IEnumerator Load(){
		//Delay to progress on nevigation buttons is not growing BUG! Really weird fix
		yield return new WaitForSeconds(0.3f);
		LoadGame();
	}

	IEnumerator LoadLevel(){
		EyeController ec = FindObjectOfType<EyeController> ();
		GazeController gc = FindObjectOfType<GazeController> ();
		if (ec != null) {
			ec.CloseEyes ();
		}
		if(gc != null){
			gc.SetCanGaze(false);
		}
		yield return new WaitForSeconds (0.5f);
		AudioListener.volume = 0;
		yield return new WaitForSeconds (1.0f);
		Debug.LogWarning("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");
		// Activation is held back so the loading display stays up for 3 seconds before the scene
		// switches in.
		async = Application.LoadLevelAsync(GameInfo.instance.sceneName_Level1);
		async.allowSceneActivation = false;
		if (ec != null && SettingsController.instance.GetVRMode ()) {
			ec.vrLoading = true;
		}
		if (ec != null) {
			Debug.Log("LoadLevelAsync showLoading");
			ec.ShowLoading(true);
		}
		yield return new WaitForSeconds (3.0f);
		async.allowSceneActivation = true;
		yield return async;
	}

	IEnumerator LoadMainMenu(){
		EyeController ec = FindObjectOfType<EyeController> ();
		GazeController gc = FindObjectOfType<GazeController> ();
		if(ec != null){
			ec.CloseEyes ();
		}
		if(gc != null){
			gc.SetCanGaze(false);		
		}
		yield return new WaitForSeconds(0.5f);
		Debug.Log("LoadMainMenu showLoading");
		if(ec != null){
			ec.ShowLoading(true);
		}
		AudioListener.volume = 0;
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel (GameInfo.instance.sceneName_StartMenu);
	}

	/// <summary>
	/// Reads the saved data into the scene that is already open, behind closed eyes and a loading
	/// display; the final 3-second wait is the last step, so nothing follows it here.
	/// </summary>
	IEnumerator LoadDungeon(){

		GazeController gc = FindObjectOfType<GazeController> ();
		gameLoaded = true;
		if (gc != null) {
			gc.SetCanGaze (false);
		}

		EyeController ec = FindObjectOfType<EyeController> ();
		if (ec != null) {
			ec.ForceCloseEyes();
			Debug.Log("LoadDungeon showLoading");
			ec.ShowLoading(true);
		}
		yield return new WaitForSeconds(1.0f);
		SaveLoadXML.Load ();
		yield return new WaitForSeconds (3.0f);
	}

	IEnumerator EnableSaving(){
		//Prevent directly saving on level loads
		yield return new WaitForSeconds(10);
		allowSaving = true;
	}
	
	public void Autosave(){
		if(hudController != null){
			// The Autosave text shows even when SaveGame then declines to save.
			hudController.ShowText("Autosave",2.0f);
		}
		SaveGame();
	}

	//delayed save for saving correct position of the player
	public void DelayedSaving () {
	
		// Only savingEnabled is checked here; SaveGame checks both flags again when the 1.5 s
		// delay ends.
		if (savingEnabled == false) {
			return;
		} else {
			StartCoroutine (DelayedSavingCoroutine ());
		}
	}

	IEnumerator DelayedSavingCoroutine () {
		
		yield return new WaitForSeconds (1.5f);
		SaveGame ();
	}
}
