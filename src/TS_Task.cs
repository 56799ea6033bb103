/*
 * Defines one tutorial step whose completion is detected by its type. A WAIT task counts unpaused
 * seconds, a LOOKAT task unblocks and highlights its target, and OPENINVENTORY and SELECTITEM
 * tasks are polled four times a second. When a condition is met, the task calls
 * TS_Controller.NextTask, which calls EndTask here and moves on. The task also runs in edit mode,
 * where Update renames the GameObject after its description.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class TS_Task : MonoBehaviour
{

	#region definitions
	#region Inspector_fields

    /// <summary>
    /// the following fields are mainly used for conditions
    /// </summary>
    public TutorialTaskType type;
    public FocusItem lookAt;
    public FocusItem useItem;
    public GameObject collectItem;
    public ItemCombination combination;
    public GameObject selectItem;
    public float waitTime;
    public GameObject[] deactivateObjects;
    public bool inventoryAvailable = false;
    public bool closeInventory = false;

    public string textKey = "Task";

    [SerializeField]
    public string description = "Task";

    #endregion

    #region Control_fields
    bool countdown = false;
    bool fulfilled;

    /// <summary>
    /// Set by TS_Controller for the current task only; CheckFulfilled loops while it is true, and
    /// Start starts the task if it is already set.
    /// </summary>
    public bool taskIsActive = false;

    Coroutine checkFulfilled;
    #endregion
	#endregion

    #region Properties
    public bool Fulfilled
    {
        get { return fulfilled; }
        private set { fulfilled = value; }
    }
    #endregion

    #region Unity_Methods
	void Start()
    {
        if (taskIsActive)
        {
            StartTask();
        }
    }
    /// <summary>
    /// Only outside play mode, so the hierarchy lists each task by its description.
    /// </summary>
    void Update()
    {
        if (!Application.isPlaying)
            name = description;
    }
    #endregion

    #region Coroutines
    //start when task activated. check something in chosen interval
	IEnumerator CheckFulfilled()
    {
        while (taskIsActive)
        {
            yield return new WaitForSeconds(0.25f);
            switch (type)
            {
                case TutorialTaskType.OPENINVENTORY:
                    if (InventoryController.instance.inventory)
                    {
                        TS_Controller.instance.NextTask();
                    }
                    break;
                case TutorialTaskType.SELECTITEM:
                    if (InventoryController.instance.selectedItem == null)
                        break;
                    // Items are compared by name, so any selected object with the same name as
                    // selectItem fulfils the task.
                    if(InventoryController.instance.selectedItem.name == selectItem.name)
                    {
                        if (closeInventory)
                            InventoryController.instance.HideInventoryHUD();
                        TS_Controller.instance.NextTask();
                    }
                    break;
            }
        }
    }

    //timer to check for waitTime seconds
    IEnumerator Countdown(float _time)
    {
        // Counts whole seconds that were not paused; a waitTime of 3.5 ends after the fourth such
        // second, since 3 is still below 3.5.
        float timer = 0;
        do
        {
            yield return new WaitForSeconds(1f);
            if (!GameController.instance.paused)
                timer++;
        } while (timer < _time);
		
        countdown = false;
        TS_Controller.instance.NextTask();
    }
	#endregion

    #region Public_Methods_and_Events

    public void StartTask()
    {
		HUDController.instance.TranslateKeyAndShowTextInfinite(textKey);
        // Each task decides whether the inventory can be used during it; riddle-blocked items stay
        // blocked either way.
        TS_Controller.instance.ToggleInventoryActive(inventoryAvailable);
        switch (type)
        {
            case TutorialTaskType.WAIT:
                StartTimer(waitTime);
                break;
			case TutorialTaskType.LOOKAT:
				if (lookAt != null) {
					lookAt.blockInteraction = false;
					TS_Controller.instance.RequestHighlight(lookAt.transform);
				}
				break;
			default:
				break;
        }
        if (TS_Controller.instance.tutorialActive)
        {
            // The handle is kept so EndTask can stop the poll when the controller moves on.
            checkFulfilled = StartCoroutine(CheckFulfilled());
        }
    }
    public void EndTask()
    {
        if (checkFulfilled != null)
            StopCoroutine(checkFulfilled);

        if (deactivateObjects != null)
        {
            for(int i =0; i< deactivateObjects.Length; i++)
                deactivateObjects[i].SetActive(false);
        }
    }

    public void StartTimer(float _time)
    {
        // countdown is reset when the timer ends, so a task run again starts a new one.
        if (countdown == false)
        {
            countdown = true;
            StartCoroutine(Countdown(_time));
        }
    }

    /// <summary>
    /// Only records the flag; nothing here reads Fulfilled to advance the tutorial.
    /// </summary>
    public void TaskFulfilled()
    {
        Fulfilled = true;
    }
#endregion
}
