/*
 * Runs the tutorial as an ordered list of TS_Task objects indexed by status. Starting it blocks
 * interaction with the room's FocusItems and the inventory, then starts the first task. Each
 * NextTask ends the current task, marks only the next one active and starts it. After the last
 * task, ExitTutorial unblocks the items, starts the guiding system, saves and deactivates this
 * object. If tutorials are disabled or already done, it goes straight to ExitTutorial. A single
 * highlight effect is moved onto a task's target and parked away when the task ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TS_Controller : MonoBehaviour
{
    #region Singleton
    public static TS_Controller instance;
    #endregion
    
    public List<GameObject> tasks = new List<GameObject>();
	public bool playTutorial = true;
    public bool tutorialDone = false;

    [SerializeField]
    GameObject room;
    [SerializeField]
    FocusItem[] focusItems;
    [SerializeField]
    DungeonSlidingDoor tutorialTreasureDoor;
    [Tooltip("This objects will be deactivated when the tutorial ends or it is skipped")]
    [SerializeField]
    GameObject[] tutorialObjects;
    [SerializeField]
    GameObject highlightFx;


    FocusItem inventory;
	
    public bool skipTutorial;
    public int status;

    /// <summary>
    /// Set when StartTutorial skips; ExitTutorial then leaves item blocking alone, since nothing
    /// was blocked.
    /// </summary>
    bool skipped = false;

    public bool tutorialActive = true;

    void Awake(){
        instance = this;
	}

    void Start()
    {
        HideHighlight();
    }

    void DeactivateAllOtherObjects(){
	
        //deactivate room and child objects (FocusItems)
        if (room != null)
        {
            // Replaces the inspector array with the room's current FocusItems, so ExitTutorial
            // unblocks the same set.
            focusItems = room.GetComponentsInChildren<FocusItem>();
            ToggleFocusItems(focusItems, false);
        }

		inventory = FindObjectOfType<InventoryBag>().GetComponentInChildren<FocusItem>();
        if (inventory != null)
            ToggleFocusItem(inventory, false);
	}

	/// <summary>
	/// Unblocking leaves items with blockedByRiddle blocked; blocking applies to every item
	/// regardless.
	/// </summary>
	void ToggleFocusItems(FocusItem[] _items, bool _activate)
	{
		for(int i= 0;i < _items.Length; i++){
			FocusItem item = _items[i];
			if(_activate){
			    if(!item.blockedByRiddle)
				    item.blockInteraction = false;
		    }
		    else{
				item.blockInteraction = true;
		    }
        }
	}

    void ToggleFocusItem(FocusItem _item, bool _activate)
    {
        if (_item == null)
            return;
        if (_activate)
        {
            if (!_item.blockedByRiddle)
                _item.blockInteraction = false;
        }
        else
        {
            _item.blockInteraction = true;
        }
    }

    public void ExitTutorial()
    {
        Debug.Log("Exit Tutorial");
        if (!skipped)
        {
            Debug.Log("Tutorial is skipped");
            ToggleFocusItems(focusItems, true);
            ToggleFocusItem(inventory, true);
            HUDController.instance.HideText();
        }
        GS_Controller.instance.StartGuidingSystem();
        tutorialActive = false;
        tutorialDone = true;
        DeactivateTutorialObjects();
        SaveLoadHandler.instance.SaveGame();
        this.gameObject.SetActive(false);
    }

    public void AddTask()
    {
        // Appends a child GameObject named Task carrying a TS_Task; its position in tasks is its
        // order in the tutorial.
        GameObject t = new GameObject("Task", typeof(TS_Task));
        t.transform.parent = this.transform;
        tasks.Add(t);
    }

    public void StartTutorialDelayed()
    {
        if (SettingsController.instance.useTutorials == true)
        {
            Debug.Log("Start tutorial delay");
            StartCoroutine(StartDelay());
        }
    }

    /// <summary>
    /// Polls every 0.5 seconds until the eyes are open, so the first task starts only after the
    /// eyes have opened.
    /// </summary>
    IEnumerator StartDelay()
    {
        EyeController ec = FindObjectOfType<EyeController>();
        while (ec.eyesClosed)
        {
            Debug.Log("TS_Controller is waiting for EyeController to open the eyes");
            yield return new WaitForSeconds(0.5f);
        }
        StartTutorial();
    }

    public void StartTutorial()
    {
        // A disabled tutorial setting and a finished tutorial both skip. skipped is set so
        // ExitTutorial won't unblock items that were never blocked.
        if(!SettingsController.instance.useTutorials || tutorialDone)
        {
            skipped = true;
            ExitTutorial();
            return;
        }
        DeactivateAllOtherObjects();
        status = 0;
        tasks[status].GetComponent<TS_Task>().taskIsActive = true;
        if (status < tasks.Count)
        {
            tasks[status].GetComponent<TS_Task>().StartTask();
        }
    }

    public void NextTask()
    {
        tasks[status].GetComponent<TS_Task>().EndTask();
        HideHighlight();
        status++;

        //disable all tasks for safety and enable current task
        for (int i = 0; i < tasks.Count; i++) { tasks[i].GetComponent<TS_Task>().taskIsActive = (i == status); }

        // status equal to tasks.Count means the last task just ended; with three tasks, ending
        // task 2 moves status to 3 and exits.
        if (status < tasks.Count)
        {
            Debug.Log("Next task");
            tasks[status].GetComponent<TS_Task>().StartTask();
        }
        else
        {
            Debug.Log("ExitTutorial");
            ExitTutorial();
        }
    }

    public void ToggleInventoryActive(bool _active)
    {
        ToggleFocusItem(inventory, _active);
    }

    void DeactivateTutorialObjects()
    {
        for (int i = 0; i < tutorialObjects.Length; i++)
            tutorialObjects[i].SetActive(false);
    }

    public void RequestHighlight(Transform _transform)
    {
        if(highlightFx == null)
        {
            return;
        }
        highlightFx.SetActive(true);
        // HideHighlight detaches the effect, so with no parent its localPosition is a world
        // position and it lands on the target.
        highlightFx.transform.localPosition = _transform.position;
    }

    void HideHighlight()
    {
        if (highlightFx == null)
            return;
        if (highlightFx.transform.parent != null)
            highlightFx.transform.parent = null;

        // Parked 100 units above the origin as well as deactivated.
        highlightFx.transform.position = Vector3.up * 100f;
        highlightFx.SetActive(false);
    }
}
