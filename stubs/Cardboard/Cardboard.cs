// Stand-in for the Cardboard SDK: the VR mode switch, the trigger, recentering, the head whose
// forward is the gaze, the stereo rig and the GUI flag. Nothing is rendered; the host turns the head
// and pulls the trigger.
using UnityEngine;

public class Cardboard : MonoBehaviour
{
    static Cardboard sdk;
    bool vrMode = true;

    /// <summary>The scene's Cardboard object.</summary>
    public static Cardboard SDK
    {
        get
        {
            if (sdk == null) sdk = FindObjectOfType<Cardboard>();
            return sdk;
        }
    }

    public bool VRModeEnabled
    {
        get { return vrMode; }
        set
        {
            if (value != vrMode) Debug.Log("Cardboard VR mode " + (value ? "on" : "off"));
            vrMode = value;
        }
    }

    /// <summary>True for the one frame in which the trigger was pulled.</summary>
    public bool CardboardTriggered { get; private set; }

    /// <summary>The host pulls the trigger; it reads as pulled until the frame ends.</summary>
    public static void PullTrigger()
    {
        if (SDK != null) SDK.CardboardTriggered = true;
    }

    internal static void ClearTrigger()
    {
        if (sdk != null) sdk.CardboardTriggered = false;
    }

    /// <summary>Turns every head back to straight ahead.</summary>
    public void Recenter()
    {
        Debug.Log("Cardboard recenter");
        foreach (CardboardHead head in FindObjectsOfType<CardboardHead>()) head.transform.localRotation = Quaternion.identity;
    }
}

public class CardboardHead : MonoBehaviour
{
    /// <summary>The ray from the head along its forward.</summary>
    public Ray Gaze { get { return new Ray(transform.position, transform.forward); } }
}

public class StereoController : MonoBehaviour { }

public static class CardboardOnGUI
{
    public static bool IsGUIVisible;
}
