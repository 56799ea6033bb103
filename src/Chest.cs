/*
 * Runs a chest that flips between open and closed on each activation. Activate changes chestState,
 * toggles the collider when effectCollider is set and calls ChestGold on opening. Update then
 * shows objOpen or objClose to match the state every frame unless keepAllActive is set, and
 * Activate clears that flag, so after the first use the visuals follow the state. A ONESHOT chest
 * accepts one Activate until canBeActivated is set again, while OnOff re-arms itself every frame.
 */
using UnityEngine;

[System.Serializable]
public class Chest : UseableObject
{

    [SerializeField]
    private SwitchType switchType;

    [SerializeField]
    public DoorState chestState = DoorState.CLOSED;

    [SerializeField]
    private GameObject objOpen;

    [SerializeField]
    private GameObject objClose;

    [SerializeField]
    private bool effectCollider;

    [SerializeField]
    private bool keepAllActive;

    /// <summary>
    /// Looked up on the same object in Awake; when absent, opening the chest makes no gold call.
    /// </summary>
    private ChestGold gold;

    public bool canBeActivated = true;

    void Awake()
    {
        gold = GetComponent<ChestGold>();
    }

    void Update()
    {
        if (!keepAllActive)
        {
            switch (chestState)
            {
                case DoorState.CLOSED:
                    if (objClose != null)
                    {
                        objClose.SetActive(true);
                    }
                    if (objOpen != null)
                    {
                        objOpen.SetActive(false);
                    }
                    break;

                case DoorState.OPEN:
                    if (objClose != null)
                    {
                        objClose.SetActive(false);
                    }
                    if (objOpen != null)
                    {
                        objOpen.SetActive(true);
                    }
                    break;
            }
        }

        // Re-arming every frame means the ONESHOT guard in Activate never blocks an OnOff chest.
        if (switchType == SwitchType.OnOff)
        {
            canBeActivated = true;
        }
    }

    public override void Activate()
    {
        if (!ready)
            return;

        // Once canBeActivated is cleared below, a ONESHOT chest ignores calls until code outside
        // Activate sets it back.
        if (switchType == SwitchType.ONESHOT && !canBeActivated)
        {
            return;
        }

        if (chestState == DoorState.CLOSED)
        {
            chestState = DoorState.OPEN;

            if (effectCollider)
            {
                // A Collider must be on this object whenever effectCollider is set.
                GetComponent<Collider>().enabled = false;
            }

            if (gold != null)
            {
                gold.GoldFound();
            }
        }
        else
        {
            chestState = DoorState.CLOSED;

            if (effectCollider)
            {
                GetComponent<Collider>().enabled = true;
            }
        }

        if (switchType == SwitchType.ONESHOT)
        {
            canBeActivated = false;
        }

        keepAllActive = false;

    }

    public override void Deactivate()
    {
        if (!ready)
            return;

        // Closes the chest and gives back its collider, without touching gold or canBeActivated.
        chestState = DoorState.CLOSED;

        if (effectCollider)
        {
            GetComponent<Collider>().enabled = true;
        }

    }

    public DoorState GetState()
    {
        return chestState;
    }

    public void SetState(DoorState _state)
    {
        chestState = _state;
    }

    /// <summary>
    /// Only the exact string "close" does anything; any other input, including null, is ignored.
    /// </summary>
    public void Test(string _st)
    {
        if (_st == "close")
        {
            SetState(DoorState.CLOSED);
        }
    }

    /// <summary>
    /// Flips the state without the ready check, ONESHOT guard, collider or gold handling of
    /// Activate; the visuals still follow on the next Update.
    /// </summary>
    public void SwitchChestState()
    {
        if (chestState == DoorState.CLOSED)
        {
            chestState = DoorState.OPEN;
        }
        else
        {
            chestState = DoorState.CLOSED;
        }
    }
}
