/*
 * Handles gaze for the tutorial, doing nothing once it has ended. It either always advances the
 * current task, or advances only while the item's gaze time is INFINITE and then sets a new one.
 */
using UnityEngine;

public class TS_GazeEvent : GazeEvent {

	public TutorialGazeEventType type;

    [SerializeField]
    GazeTime newGazeTime;

    public override void OnGaze()
    {
        if (!TS_Controller.instance.tutorialActive)
            return;
        switch (type)
        {
            case TutorialGazeEventType.ChangeGazeTime:
                FocusItem item = GetComponent<FocusItem>();
                if (item != null)
                {
                    // Advances only while the gaze time is still INFINITE; once changed to a
                    // different newGazeTime, later gazes just reapply that time.
                    if (item.GetGazeTime() == GazeTime.INFINITE)
                        TS_Controller.instance.NextTask();
                    item.ChangeGazeTime(newGazeTime);
                }
                break;
            case TutorialGazeEventType.NextTutorialTask:
                TS_Controller.instance.NextTask();
                break;
        }
    }

    public override void SetUseTourConnections(bool _useConnections)
    {
    }

    public override void SetWaypoint(GameObject _waypoint)
    {
    }
}
