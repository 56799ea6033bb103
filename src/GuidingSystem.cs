/*
 * Runs a repeating countdown of hintInterval minutes; when it expires, the HUD shows for six
 * seconds the text of every hint whose conditions hold. A hint is tied either to the waypoint the
 * player currently stands on or, without a waypoint, to items in the inventory. Either kind can
 * also require switches in given states. Waypoint hints can switch off further hints of their
 * waypoint once shown.
 */
using UnityEngine;
using System.Collections;

public class GuidingSystem : MonoBehaviour {

    [SerializeField]
    GuidingSystemHint[] hints;

    [SerializeField]
    private bool useHelpSystem = true;
    [SerializeField][Tooltip("Hint interval in minutes.")]
    private float hintInterval = 2;

    private int currentWaypoint;
    private int lastWaypoint;

    private DungeonWaypointController wpController;
    Coroutine countdown;

    void Awake()
    {
        wpController= FindObjectOfType<DungeonWaypointController>();
        for (int i = 0; i < hints.Length; i++)
        {
            // wp is cached here so ShowHint can read the waypoint's hasHints flag without a lookup
            // each time.
            if (hints[i].waypoint != null)
                hints[i].wp = hints[i].waypoint.GetComponent<DungeonWaypoint>();
        }
    }
    void Start ()
    {
        StartCountdown();
    }

    void StartCountdown()
    {
        // With useHelpSystem off, no countdown starts.
        if (!useHelpSystem)
        {
            if (countdown != null)
            {
                StopCoroutine(countdown);
            }
                
            return;
        }
        

        // A running countdown is stopped, and the method recurses once to start a fresh one with
        // its timer at zero.
        if (countdown == null)
        {
            countdown = StartCoroutine(Countdown());
        }
        else
        {
            StopCoroutine(countdown);
            countdown = null;
            StartCountdown();
        }
    }

    IEnumerator Countdown()
    {
        int timer = 0;
        bool count = true;
        while (count)
        {
            yield return new WaitForSeconds(1.0f);
            timer++;
            // The interval is in minutes, so hintInterval 2 fires after 120 one-second ticks.
            if (timer >= hintInterval*60.0f)
            {
                Debug.Log("SHOW HINT");
                count = false;
                ShowHint();
                // Restarts the cycle; the stored handle still points at this coroutine, so
                // StartCountdown stops it and launches a new one.
                StartCountdown();
            }
        }
    }

    void ShowHint()
    {
        if (wpController == null)
        {
            Debug.LogWarning("No Waypoint controller found in GuidingSystem.cs");
            return;
        }

        GameObject currentWaypoint = wpController.GetCurrentWaypointObject();

        for (int i = 0; i < hints.Length;i++)
        {
            GuidingSystemHint hint = hints[i];
            
            // hasHints is a flag on the shared DungeonWaypoint, so once cleared it silences every
            // hint bound to that waypoint.
            if (hint.wp != null && hint.wp.hasHints && hint.waypoint != null && hint.waypoint == currentWaypoint)
            {
                if (hint.objectsInInventory.Length == 0)
                {
                    HUDController.instance.TranslateKeyAndShowText(hint.textKey, 6.0f);
                }
                else
                {
                    // All listed items must be in the inventory and every switch in its expected
                    // state; one failure is enough to suppress the hint.
                    bool conditionsMet = true;
                    for (int j = 0; j < hint.objectsInInventory.Length; j++)
                    {
                        if (!InventoryController.instance.InventoryContainsItem(hint.objectsInInventory[j]))
                        {
                            conditionsMet = false;
                        }
                    }
                    for (int j = 0; j < hint.switchConditions.Length; j++)
                    {
                        if (hint.switchConditions[j].switchObject.switchState != hint.switchConditions[j].condition)
                        {
                            conditionsMet = false;
                        }
                    }

                    if (conditionsMet)
                    {
                        HUDController.instance.TranslateKeyAndShowText(hint.textKey, 6.0f);
                        // With deactivateHint true, hasHints is cleared and this becomes a
                        // one-time hint for the waypoint; with false it repeats each interval.
                        hint.wp.hasHints = !hint.deactivateHint;
                    }
                }                
            }
            // Hints with no waypoint and no inventory items are never shown by this pass.
            if (hint.waypoint == null && hint.objectsInInventory.Length != 0)
            {
                bool conditionsMet = true;
                for (int j = 0; j < hint.objectsInInventory.Length; j++)
                {
                    if (!InventoryController.instance.InventoryContainsItem(hint.objectsInInventory[j]))
                    {
                        conditionsMet = false;
                    }
                }
                for (int j = 0; j < hint.switchConditions.Length; j++)
                {
                    if (hint.switchConditions[j].switchObject.switchState != hint.switchConditions[j].condition)
                    {
                        conditionsMet = false;
                    }
                }

                if (conditionsMet)
                {
                    HUDController.instance.TranslateKeyAndShowText(hint.textKey, 6.0f);
                }
            }

        }
    }

    
}

[System.Serializable]
class GuidingSystemHint
{
    [SerializeField][TooltipAttribute("only needet for inspector-orientation")]
    private string description;
    [SerializeField]
    public GameObject waypoint;
    [SerializeField]
    public GameObject[] objectsInInventory;
    [SerializeField]
    public SwitchContition[] switchConditions;
    
    [SerializeField]
    public string textKey;
    [SerializeField]
    public bool deactivateHint;   

    /// <summary>
    /// Filled in Awake from waypoint; it stays null when waypoint is unset or has no
    /// DungeonWaypoint.
    /// </summary>
    public DungeonWaypoint wp;
}
/// <summary>
/// Pairs a switch with the state it must be in for a hint to show.
/// </summary>
[System.Serializable]
public class SwitchContition
{
    [SerializeField]
    public Switch switchObject;
    [SerializeField]
    public SwitchState condition;
}
