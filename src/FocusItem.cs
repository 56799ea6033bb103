using UnityEngine;
using System.Collections;
using galrerel;

/// <summary>
/// FocusItem basic script. Used to trigger 'GazeEvents' e.g. move between waypoints. Works best with 'GazeTime = SHORT'. Can't be used with meshes!
/// </summary>
public class FocusItem : MonoBehaviour
{

	private CardboardHead head;
	private bool isLookedAt = false;
	private bool isLookedStay;

	[Tooltip ("If true, the object deletes its collider after the first Gaze-Event. So the object an only be used once")]
	/// <summary>
	/// If true, the object disables its collider after the first 'GazeEvent'. So the object can only be used once.
	/// </summary>
	[SerializeField] public bool useOnlyOnce;
	/// <summary>
	/// If true, the object is already used / collected / performed its 'GazeEvent'. (so the object can only be used once)
	/// </summary>
	public bool used;
    public bool objectIsSeen;
	/// <summary>
	/// The GazeEvents the player triggeres if he looks at the object for 'gazeTime' seconds.
	/// </summary>
	[SerializeField] GazeEvent[] gazeEvents;
	/// <summary>
	/// The UsableObjects that will be activated on gaze.
	/// </summary>
	[SerializeField] UseableObject [] usableObjects;

	/// <summary>
	/// Used for Puzzle-Handling. If true the object cant't do its Gaze-Event yet.
	/// </summary>
	public bool blockInteraction = false;

	/// <summary>
	/// Tooltip: Defines how long the player has to stare at the object. Short = 0.5 seconds (best practice). Trigger doesn't work correctly ATM
	/// </summary>
	[Tooltip ("Defines how long the player has to stare at the object. Short = 0.5 seconds (best practice). Trigger doesn't work correctly ATM")]
	[SerializeField] GazeTime gazeTime = GazeTime.SHORT;

	/// <summary>
	/// If true, the 'TRIGGER' option will work como for switches
	/// </summary>
	[SerializeField] bool isTrigger = true;

	[HideInInspector] public float lookTimer = 0f;
	private GazeController gc;
	[HideInInspector] public bool showHint = true;

	private Animator animator;

    [Tooltip("This sound will play if the object performes its 'Gaze-Event'. Use NOSOUND for no sound.")]
    [SerializeField]
    [Header("Soundeffect")]
	private GlobalSounds soundEffect;

	private Textmessage hint;
	private Tutorial tutorial;
	/// <summary>
	/// used to check if the player has already looked at the object (needed if GAZETIME = TRIGGER)
	/// </summary>
	private bool triggered = false;
	private DungeonWaypointController dwc;
	private InventoryController inventoryController;
	private HUDController hudController;
	private AudioController audioController;
	private Collider myCollider;
    /// <summary>
    /// If the object is blocked by solving a riddle, a hint text shows on gaze which you can define here
    /// </summary>
    [Header("Text if a Riddle blocks this Object")]
	public bool blockedByRiddle;
	[SerializeField] string blockingTextKey;
	private bool visible = true;

    /// <summary>
    /// Instantiates an object (needful for infotexts, hints or short usability tips)
    /// </summary>
    [Header("Create Popup on Activation")]
    [SerializeField]
    GameObject popup;
    GameObject currentPopup;

    /// <summary>
    /// If true, the game will save the progress after the FocusItem triggered its 'Gaze-Event'
    /// </summary>
    [Header("Save on Activation")]
    [SerializeField] bool saveProgress = false;

    /// <summary>
    /// If true, the focus item acts as a tutorial icon, which fades ower time.
    /// </summary>
    [Header("Tutorial System")]
    [SerializeField]
    bool isTutorial;

    [Header("Hover Event")]
    [SerializeField] bool useHover;
    private Vector3 scaleHover;
    private Vector3 normalScale;
    private RaycastHit hit;

	private ItemCombination[] itemCombinations;
	private CombineItemText[] combineItemTexts;

	private Coroutine lookatRoutine;

	/// <summary>
	/// Gaze events come from the inspector array, or from this object's components when that array
	/// is empty.
	/// </summary>
	void Awake ()
	{
        hint = GetComponent<Textmessage>();
        tutorial = GetComponentInChildren<Tutorial>();
        inventoryController = FindObjectOfType<InventoryController>();
        normalScale = transform.localScale;
        // The hover scale is 7 percent above the scale at load, for example 1.0 becomes 1.07.
        scaleHover = normalScale * 1.07f;
     	if (gazeEvents.Length == 0)
		{
			gazeEvents = GetComponents<GazeEvent>();
		}
		animator = GetComponentInChildren<Animator>();
		dwc = FindObjectOfType<DungeonWaypointController>();
		head = FindObjectOfType<CardboardHead>();
		gc = FindObjectOfType<GazeController>();
		combineItemTexts = GetComponentsInChildren<CombineItemText>();
        hudController = FindObjectOfType<HUDController>();
		audioController = FindObjectOfType<AudioController>();
		itemCombinations = GetComponents<ItemCombination>();
		myCollider = GetComponent<Collider>();
	}

	void OnEnable()
	{
        CardboardOnGUI.IsGUIVisible = true;
		lookatRoutine = StartCoroutine(UpdateLookat());
	}
	void OnDisable()
	{
		if (lookatRoutine != null)
		{
			StopCoroutine(lookatRoutine);
			lookatRoutine = null;
		}
	}

	public void IsLookedAt()
	{
		if (!isLookedAt)
		{
			isLookedAt = true;
			lookTimer = 0;
		}
	}

	/// <summary>
	/// Runs every 0.1 seconds rather than every frame, so lookTimer grows in 0.1 steps and the gaze
	/// thresholds are reached on the next tick past them.
	/// </summary>
	IEnumerator UpdateLookat()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			if (visible)
			{
                if (myCollider != null)
                {
                    if (myCollider.enabled)
                    {
                        if (isLookedAt)
                        {
                            // The gaze only stays on while a ray from the head hits this collider
                            // within 7 units.
                            isLookedStay = myCollider.Raycast(head.Gaze, out hit, 7.0f);
                        }
                    }
                    else
                    {
                        isLookedStay = false;
                    }
                }
				switch (gazeTime)
				{
					case GazeTime.DIRECT:
						if (GazeOnGaze())
						{
							ExecuteGazeEvent();
						}
						break;
					case GazeTime.SHORT:
						if (GazeShort())
						{
							ExecuteGazeEvent();
						}
						break;
					case GazeTime.LONG:
						if (GazeLong())
						{
							ExecuteGazeEvent();
						}
						break;
					case GazeTime.EXTRALONG:
						if (GazeExtraLong())
						{
							ExecuteGazeEvent();
						}
						break;
					case GazeTime.TRIGGER:
                        if (GazeTriggered())
                        {
                            ExecuteGazeEvent();
                        }
                        break;
					// INFINITE fires its events after one second through a separate coroutine
					// instead of ExecuteGazeEvent, started on the first tick of a gaze only.
					case GazeTime.INFINITE:
                        if (GazeOnGaze() && lookTimer == 0)
						{
							triggered = true;
							StartCoroutine(InfiniteGaze()); 
						}
                        break;

				}
				// Once the ray misses, the look state and timer reset, so a gaze that wanders off
				// must start over.
				if (!isLookedStay)
				{
					isLookedAt = false;
				}
				if (isLookedAt)
				{
					lookTimer += 0.1f;
                    if (useHover)
                    {
                        transform.localScale = scaleHover;
                    }
				}
				else
				{
					lookTimer = 0;
					if (useHover)
					{
						transform.localScale = normalScale;
					}
					// With isTrigger set, looking away rearms the object so the next gaze can fire
					// again.
					if (isTrigger)
					{
                        triggered = false;
                    }

				}
			}
		}
	}

	/// <summary>
	/// Returns true after lookTimer > 1 second
	/// </summary>
	/// <returns></returns>
	private bool GazeExtraLong()
	{
		// With 0.1 steps the timer first passes 1 after eleven ticks, about 1.1 seconds.
		if (lookTimer > 1 && isLookedAt)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Returns true after lookTimer > 0.8 seconds
	/// </summary>
	/// <returns></returns>
	private bool GazeLong()
	{
		if (lookTimer > 0.8f && isLookedAt)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Returns true after lookTimer > 0.5 seconds (best practice)
	/// </summary>
	/// <returns></returns>
	private bool GazeShort()
	{
		if (lookTimer > 0.5 && isLookedAt)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Returns true always (directly after gazing at the object)
	/// </summary>
	/// <returns></returns>
	private bool GazeOnGaze()
	{
		if (isLookedAt)
		{
			return true;
		}

		return false;
	}
	/// <summary>
	/// Returns true after the player presses 'A' or the screen while gazing at the object.
	/// </summary>
	/// <returns></returns>
	private bool GazeTriggered()
	{
		if (isLookedAt && Cardboard.SDK.CardboardTriggered)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The waypoint controller's block stops everything, and once-only objects stop after their
	/// first use.
	/// </summary>
	private void ExecuteGazeEvent()
	{

		if (dwc != null)
		{
			if (dwc.blockInteraction)
			{
				return;
			}
		}
        objectIsSeen = true;

		if (useOnlyOnce)
		{
			if (used)
			{
				return;
			}
		}

		if (gazeTime != GazeTime.TRIGGER)
		{
			// A trigger object fires once per gaze; a non-trigger object fires on every tick that
			// meets its gaze time.
			if (isTrigger && !triggered || !isTrigger)
			{
				lookTimer = 0;
				ShowTutorial();

				triggered = true;
				gc.EmitClickParticles();
				if (blockedByRiddle)
				{
					ShowHint();
					AudioController.instance.PlaySoundGeneric(GlobalSounds.CLICK);
					return;
				}
				// Events run when a combination succeeds or when the object has no combinations at
				// all.
				if (CheckMultipleItemCombinations(false) || itemCombinations.Length == 0)
				{
					if (gazeEvents.Length > 0)
					{
						if (!blockInteraction)
						{
							for (int i = 0; i < gazeEvents.Length; i++)
							{
								gazeEvents[i].OnGaze();
							}
						}
					}
					OnGaze();
				}
				// The combination check runs again here without creating items, only to decide
				// whether to play the click.
				if (gazeEvents.Length == 0 || (!CheckMultipleItemCombinations(true)))
				{
					AudioController.instance.PlaySoundGeneric(GlobalSounds.CLICK);
				}
				// Only one popup exists at a time, made once per gaze; the popup clears the
				// reference through ClosePopup.
				if (popup != null && currentPopup == null)
				{
					currentPopup = Instantiate(popup);
					currentPopup.GetComponent<PopupController>().focusItem = this;
				}
			}
		}
		else
		{
			// The TRIGGER gaze time reports a riddle error through the Switch component on this
			// object.
			triggered = true;
			GetComponent<Switch>().RiddleError();
			return;
		}
    }

	private IEnumerator InfiniteGaze()
	{
		yield return new WaitForSeconds(1);
		if (used || blockInteraction)
		{
			yield break;
		}
		for (int i = 0; i < gazeEvents.Length; i++)
		{
			if (useOnlyOnce)
			{
				used = true;
			}
			gazeEvents[i].OnGaze();
		}
	}

    /// <summary>
    /// this is used by the popup to remove a stored reference to a popup.
    /// </summary>
    public void ClosePopup()
    {
        currentPopup = null;
    }

    /// <summary>
    /// Saves before the blocking check; once-only objects are marked used only after it, so a
    /// blocked object can still act once it is unblocked.
    /// </summary>
    public void OnGaze()
	{
		if (saveProgress)
		{
			SaveLoadHandler.instance.DelayedSaving();
		}
		if (blockInteraction && !isTutorial)
		{
			ShowHint();

			return;
		}
        if (useOnlyOnce)
        {
            used = true;
        }

		audioController.PlaySoundGeneric(soundEffect);

		if (animator != null)
		{
			animator.enabled = true;
		}
		if (usableObjects.Length > 0)
		{
            for (int i = 0; i < usableObjects.Length; i++)
            {
                usableObjects[i].Activate();
            }
        }

		//the object can only be used ONCE! disable the collider if the object is used
		if (useOnlyOnce)
		{
            if (GetComponent<Collider> () != null) {
            GetComponent<Collider> ().enabled = false;
            }
		}
    }

	/// <summary>
	/// With ignoreItemInstantiation true this only reports whether a combination would succeed and
	/// creates nothing; with false it creates rewards and uses up items.
	/// </summary>
	private bool CheckMultipleItemCombinations(bool ignoreItemInstantiation)
	{
		for (int i = 0; i < itemCombinations.Length; i++) {
			ItemCombination itemComb = itemCombinations [i];
			
			switch (itemComb.type) {
			case CombinationType.REWARD:
				if (ignoreItemInstantiation)
					return true;
				GameObject prefab = itemComb.rewardItem;
				GameObject obj = Instantiate (prefab);
				// The "(Clone)" suffix is removed so name comparisons against the prefab name
				// still match.
				obj.name = obj.name.Replace ("(Clone)", string.Empty);
				// Reward items start at zero scale and trigger their own gaze event right away.
				obj.transform.localScale = Vector3.zero;
				FocusItem myFocus = obj.GetComponentInChildren<FocusItem> ();
				myFocus.ExecuteGazeEvent ();
				return true;
			case CombinationType.COMBINATION:
				if (inventoryController.selectedItem != null) {
					if (inventoryController.selectedItem.name == itemComb.sourceItem.name) {
						if (ignoreItemInstantiation)
							return true;
						prefab = itemComb.rewardItem;
						obj = Instantiate (prefab);
						obj.name = obj.name.Replace ("(Clone)", string.Empty);
						obj.GetComponent<HiddenObject> ().collected = true;
						obj.transform.localScale = Vector3.zero;
						myFocus = obj.GetComponentInChildren<FocusItem> ();
						myFocus.ExecuteGazeEvent ();
						inventoryController.RemoveSelectedItem ();
						if (itemComb.text != string.Empty) {
							hudController.ShowText (itemComb.text, 6f);
						}
						
						// analytics
						AnalyticsController.AddAnalyticsDataToQueue (ProgressType.ITEM, AnalyticsController.CATEGORY_PROGRESS, AnalyticsController.ACTION_ITEMS_USED,
						                                             itemComb.sourceItem.GetComponent<HiddenObject> ().itemName, 1);
						
						return true;
					}
				} else if (ignoreItemInstantiation) {
					return false;
				}
				break;
			case CombinationType.REQUIREDITEM:
				if (inventoryController.selectedItem != null) {
					if (inventoryController.selectedItem.name == itemComb.sourceItem.name) {
						// A multi-use item makes the check succeed without being removed or giving
						// a reward.
						if (inventoryController.selectedItem.GetComponent<InventoryItem> ().itemType == ItemType.MULTIUSE) {
							/* Item is multiuse. So just return true. */
							return true;
						}
						if (ignoreItemInstantiation)
							return true;
						inventoryController.RemoveSelectedItem ();
						
						// analytics
						AnalyticsController.AddAnalyticsDataToQueue (ProgressType.ITEM, AnalyticsController.CATEGORY_PROGRESS, AnalyticsController.ACTION_ITEMS_USED,
						                                             itemComb.sourceItem.GetComponent<HiddenObject> ().itemName, 1);

						if (itemComb.rewardItem != null) {
							prefab = itemComb.rewardItem;
							obj = Instantiate (prefab);
							obj.name = obj.name.Replace ("(Clone)", string.Empty);
							obj.transform.position = transform.position;
							myFocus = obj.GetComponentInChildren<FocusItem> ();
							myFocus.ExecuteGazeEvent ();
						}
						if (itemComb.text != string.Empty) {
							hudController.ShowText (itemComb.text, 6f);
						}
						return true;
					}
				} else if (ignoreItemInstantiation) {
					return false;
				}
				break;
			// A wrong combination always returns false, and shows its text only when items are
			// being created.
			case CombinationType.WRONGCOMBINATION:
				if (inventoryController.selectedItem != null) {
					if (inventoryController.selectedItem.name == itemComb.sourceItem.name) {
						if (ignoreItemInstantiation) {
							return false;
						}
						hudController.ShowText (itemComb.text, 6f);
						AudioController.instance.PlaySoundGeneric (GlobalSounds.WRONGCOMBINATION);
						return false;
					}
				} else if (ignoreItemInstantiation) {
					return false;
				}
				break;
			}
		}
		// An object with no combinations shows its hint and counts as successful. A check that
		// creates nothing gives no feedback, since the first check already gave it.
		if (itemCombinations.Length == 0)
		{
            if (hint != null && !ignoreItemInstantiation)
            {
                hint.ShowText();
            }
            return true;
		}
		if (ignoreItemInstantiation)
		{
			return false;
		}
		if (inventoryController.selectedItem == null)
		{
            if (hint)
            {
                hint.ShowText();
            }
        }
		else
		{
			// A selected item that matched no combination gives the default combine text and the
			// wrong sound.
			hudController.ShowText(Language.Get("T_COMBINE_DEFAULT"), 3f);
			AudioController.instance.PlaySoundGeneric (GlobalSounds.WRONGCOMBINATION);
		}
		return false;
	}
	
	private void ShowHint()
	{
        if (blockedByRiddle)
        {
        	hudController.ShowText(Language.Get(blockingTextKey), 3f);
        }
    }

	private void ShowTutorial()
	{
		if (tutorial != null)
		{
			// The tutorial is only shown while no inventory item is selected.
			if (inventoryController.selectedItem == null)
			{
				tutorial.ShowTutorial();
			}
		}
	}

	/// <summary>
	/// Shows the combine item text.
	/// </summary>
	/// <param name="item">Item.</param>
	public void ShowWrongCombinationText(GameObject item)
	{
		if (combineItemTexts != null) {
			for (int i = 0; i < combineItemTexts.Length; i++) {
				CombineItemText ct = combineItemTexts [i];
							
				if (ct.combinationObject.name == item.name) {
					ct.ShowCombineItemText();
				}
			}
		}
	}

	/// <summary>
	/// Changes the gaze time on execution.
	/// </summary>
	/// <param name="_newTime">New time.</param>
	public void ChangeGazeTime(GazeTime _newTime)
	{
		gazeTime = _newTime;
	}

	/// <summary>
	/// Gets the gaze time on execution.
	/// </summary>
	/// <returns>The gaze time on execution.</returns>
	public GazeTime GetGazeTime()
	{
		return this.gazeTime;
	}
}
