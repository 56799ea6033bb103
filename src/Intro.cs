/*
 * Runs a level's opening sequence. Awake blocks gaze and marks the intro as skipped when the
 * player is not at the estimated start waypoint. The public PlayIntro first saves if no save file
 * exists, then either exits at once or waits a second. If showIntro is set, it then shows three
 * localized startup texts five seconds apart. ExitIntro hands gaze back, marks the intro done,
 * optionally starts the tutorial and saves again.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour
{
    private GazeController gazeController;
    private HUDController hudController;

    [SerializeField] public bool showIntro = true;
    [SerializeField] public bool skipIntro = false; //von checkpoint spawning

    public bool isIntro = false;
    public bool introDone = false;
    public bool triggerTutorial = true;
    
    private void Awake() {
		gazeController = FindObjectOfType<GazeController>();
        hudController = FindObjectOfType<HUDController>();
                
        gazeController.blockGaze = true;
		gazeController.SetCanGaze(false);
	
        // Any current waypoint other than the estimated start point forces skipIntro on,
        // overriding the serialized value.
        if(DungeonWaypointController.instance.GetCurrentWaypoint() != DungeonWaypointController.instance.estimatedStartpoint) {
            skipIntro = true;
        }
    }

    public void PlayIntro() {
        if(!SaveLoadXML.SavefileExists()) {
            SaveLoadHandler.instance.SaveGame();
        }

        if(skipIntro) {
            ExitIntro();
        } else {
            StartCoroutine(InitIntro());
        }
    }

    IEnumerator InitIntro()
    {
        yield return new WaitForSeconds(1);


        if (showIntro)
        {
            Debug.Log("Intro");
            isIntro = true;
            StartCoroutine(StartIntro());
        }
        else
        {
            Debug.Log("No Intro");
            // This branch unblocks gaze without calling ExitIntro, so introDone stays false and
            // neither the tutorial nor the second save happens.
            gazeController.blockGaze = false;
            gazeController.SetCanGaze(true);
        }
    }

    IEnumerator StartIntro()
    {
        yield return new WaitForSeconds(0.1f);
        Debug.Log("Intro _1");
        gazeController.SetCanGaze(false);

        // Timing: 0.1 s, then 3 s before the first text, then 5 s per text. ExitIntro therefore
        // runs about 18.1 s after InitIntro's 1 s wait.
        yield return new WaitForSeconds(3);
        Debug.Log("Intro _2");
        hudController.ShowText(galrerel.Language.Get("T_STARTUP1"), 5);

        yield return new WaitForSeconds(5);
        Debug.Log("Intro _3");
        hudController.ShowText(galrerel.Language.Get("T_STARTUP2"), 5);

        yield return new WaitForSeconds(5);
        Debug.Log("Intro _4");
        hudController.ShowText(galrerel.Language.Get("T_STARTUP3"), 5);

        yield return new WaitForSeconds(5);

        ExitIntro();
    }

    private void ExitIntro() {
        gazeController.blockGaze = false;
        gazeController.SetCanGaze(true);

        introDone = true;
        isIntro = false;

        // The tutorial starts before the save below, so anything it sets up at start is included
        // in that save.
        if (triggerTutorial) {
            TS_Controller.instance.StartTutorial();
        }

        //start game
        SaveLoadHandler.instance.SaveGame();
    }
}
