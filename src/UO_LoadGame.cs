/*
 * When used, loads the saved game through the scene's SaveLoadHandler and does nothing if there is
 * none.
 */
using UnityEngine;

public class UO_LoadGame : UseableObject {

	public override void Activate ()
	{
		SaveLoadHandler handler = FindObjectOfType (typeof(SaveLoadHandler)) as SaveLoadHandler;
		if(handler != null){
			handler.loadLevel = true;
			handler.LoadGame();
		}
	}

	public override void Deactivate ()
	{
	
	}

}
