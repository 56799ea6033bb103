/*
 * When activated, closes the eyes through EyeController and turns gaze off; both controllers are
 * looked up once in Awake.
 */
using UnityEngine;

public class Event_CloseEyes : UseableObject
{
    private EyeController ec;
    private GazeController gc;

    void Awake()
    {
        ec = FindObjectOfType<EyeController>();
        gc = FindObjectOfType<GazeController>();
    }

    public override void Activate()
    {
        ec.CloseEyes();
        gc.SetCanGaze(false);
    }

    public override void Deactivate()
    {
    }
}
