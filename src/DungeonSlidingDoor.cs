/*
 * Slides a rigidbody door between a closed and an open point on the world vertical axis. Start
 * derives the other point from the current one using distance scaled by the integer value of
 * doorDirection, and FixedUpdate steps the body toward the point that matches doorState. Activate
 * flips doorState through the MoveDoor coroutine, with an optional camera shake and sounds.
 * SetPosition and SetDoorPositionOnLoad set the state directly, the latter by placing the body at
 * once. An optional OcclusionPortal is opened when an opening starts and closed once a closing
 * move ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DungeonSlidingDoor : UseableObject
{
    [SerializeField]
    public DoorState doorState;

    [SerializeField]
    float distance = 1f;

    [SerializeField]
    DoorDirection doorDirection;

    [SerializeField]
    float delay = 1f;

    [SerializeField]
    float speed = 0.6f;

    [SerializeField]
    private bool useCameraShake = true;

    [SerializeField]
    private AudioSource sfxOpen;

    [SerializeField]
    Vector3 positionClosed;
    [SerializeField]
    Vector3 positionOpen;

    [SerializeField]
    [Header("Sound Object, Optional")]
    private SlidingDoorSoundHandler soundHandler;

    // If Occlusion Portal is attached to slidingDoor automatically enable and disable it
    OcclusionPortal occlusionPortal;

    Vector3 targetPosition;

    bool isMoving;
    bool sfxMute;
    Coroutine moveDoor;

    void Awake()
    {
        occlusionPortal = GetComponent<OcclusionPortal>();
    }

    void Start()
    {
        if (doorState == DoorState.CLOSED)
        {
            positionClosed = GetComponent<Rigidbody>().position;
            // If doorDirection converts to 1 and distance is 1, a door closed at y 2 gets its open
            // point at y 3.
            positionOpen = positionClosed + (Vector3.up * (distance * (int)doorDirection));

            SetOcclusionPortalState(false);
        }
        else
        {
            positionOpen = GetComponent<Rigidbody>().position;
            // Starting open puts the closed point at the offset from here, so its opening moves by
            // the negated offset compared with a door that starts closed.
            positionClosed = positionOpen + (Vector3.up * (distance * (int)doorDirection));

            SetOcclusionPortalState(true);
        }
    }

    void FixedUpdate()
    {
        // Determine target position
        switch (doorState)
        {
            case DoorState.OPEN:
                targetPosition = positionOpen;
                break;
            case DoorState.CLOSED:
                targetPosition = positionClosed;
                break;
        }

        // handle movement
        if (Vector3.Distance(GetComponent<Rigidbody>().position, targetPosition) > speed * Time.deltaTime)
        {
            GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + Vector3.Normalize(targetPosition - GetComponent<Rigidbody>().position) * speed * Time.fixedDeltaTime);
            isMoving = true;
        }
        // door is no longer moving
        else if(isMoving)
        {

            if (soundHandler != null)
            {
                soundHandler.PlayStopSound();
            }

            if (doorState == DoorState.CLOSED)
            {
                SetOcclusionPortalState(false);
            }  

            isMoving = false;
        }
    }

    IEnumerator MoveDoor(float _delay)
    {
        // Only opening waits for the delay; closing flips the state at once.
        if (doorState == DoorState.CLOSED)
        {
            yield return new WaitForSeconds(_delay);
            doorState = DoorState.OPEN;

            // The portal opens as soon as the state flips, before the door has moved.
            SetOcclusionPortalState(true);
        }
        else
        {
            doorState = DoorState.CLOSED;
        }

        if (useCameraShake)
        {
            FindObjectOfType<Player>().ShakePlayer();
        }

        if (soundHandler != null)
        {
            soundHandler.StartMoveLoop();
        }

        if (sfxOpen != null)
        {
            sfxOpen.Play();
        }
    }

    public override void Activate()
    {
        // A new activation stops the one still running, so only one MoveDoor runs at a time.
        if (moveDoor != null)
        {
            StopCoroutine(moveDoor);
        }
        moveDoor = StartCoroutine(MoveDoor(delay));

    }

    public override void Deactivate()
    {

    }

    public void SetPosition(DoorState _state)
    {
        if (doorState != _state)
        {
            StartCoroutine(SetDoorPosition(_state));
        }
    }

    IEnumerator SetDoorPosition(DoorState _state)
    {
        // The log line reads a UniqueID component, which must be on this object.
        Debug.Log(GetComponent<UniqueID>().GetId().ToString() + ": Move door Position, " + _state.ToString() + "|" + doorState.ToString());

        switch (_state)
        {
            case DoorState.CLOSED:
                GetComponent<Rigidbody>().MovePosition(positionClosed);
                break;

            case DoorState.OPEN:
                GetComponent<Rigidbody>().MovePosition(positionOpen);
                SetOcclusionPortalState(true);
                break;

            default:
                break;
        }

        // doorState changes only after 0.1 s, so for that time FixedUpdate keeps steering toward
        // the position of the old state.
        yield return new WaitForSeconds(0.1f);

        doorState = _state;
    }

    public void SetDoorPositionOnLoad(DoorState _state)
    {
        sfxMute = true;

        switch (_state)
        {
            case DoorState.CLOSED:
                // Setting the position directly makes the body jump there, and since doorState is
                // then matched FixedUpdate finds no distance left to travel.
                GetComponent<Rigidbody>().position = positionClosed;
                break;

            case DoorState.OPEN:
                GetComponent<Rigidbody>().position = positionOpen;
                SetOcclusionPortalState(true);
                break;

            default:
                break;
        }

        if (doorState != _state)
        {
            doorState = _state;
        }
    }

    private void SetOcclusionPortalState(bool _open)
    {
        if (occlusionPortal != null)
        {
            occlusionPortal.open = _open;
        }
    }

    /// <summary>
    /// Behaves exactly like Activate, including its delay when opening.
    /// </summary>
    public void SwitchDoor()
    {
        Debug.Log("Switch Door state");
        Activate();
    }
}
