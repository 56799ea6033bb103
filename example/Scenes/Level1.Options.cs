/*
 * Builds the options corner at the dungeon entrance. Four gaze stones each pair a gaze event with
 * a FocusItem dwell time. The head then gets the camera set that one CameraController switches
 * between, and the virtual nose, and a savegame manager is added last. The code reads the static
 * head and dungeon fields, so PlayerRig must have run before it.
 */
using UnityEngine;
using static Build;

/// <summary>
/// Level1's options by the entrance: a stone that saves, the VR-mode switch with its icons, stones
/// that recenter the head and restart the game; the cameras CameraController chooses between, the
/// virtual nose, and the savegame manager.
/// </summary>
static partial class Level1Scene
{
    static void Options()
    {
        Transform entrance = Obj("Entrance", dungeon).transform;
        GameObject save = Box("SaveStone", entrance, new Vector3(-2.5f, 1.6f, 0), 0.4f);
        save.AddComponent<GazeEvent_SaveGame>();
        Add<FocusItem>(save, "gazeTime", GazeTime.LONG);

        GameObject vr = Box("VRSwitch", entrance, new Vector3(-2.5f, 2.2f, -0.8f), 0.4f);
        Add<GazeEvent_SwitchVRMode>(vr, "iconVR", Obj("IconVR", vr.transform), "iconFullscreen", Obj("IconFullscreen", vr.transform));
        Add<FocusItem>(vr, "gazeTime", GazeTime.LONG);
        GameObject reset = Box("ResetHeadStone", entrance, new Vector3(-2.5f, 1.0f, -0.8f), 0.4f);
        reset.AddComponent<GazeEvent_ResetHead>();
        Add<FocusItem>(reset, "gazeTime", GazeTime.LONG);
        GameObject restart = Box("RestartStone", entrance, new Vector3(2.5f, 2.2f, -0.8f), 0.4f);
        restart.AddComponent<GazeEvent_RestartGame>();
        // Only the restart stone needs EXTRALONG gaze; the save, VR and head-reset stones take
        // LONG.
        Add<FocusItem>(restart, "gazeTime", GazeTime.EXTRALONG);

        // main is the Camera that Rig already put on the head. The other three are new children of
        // the head, so all four follow its turning.
        Camera main = head.GetComponent<Camera>();
        Camera fix = Obj("CameraFix", head).AddComponent<Camera>();
        Camera left = Obj("LeftEye", head).AddComponent<Camera>();
        Camera right = Obj("RightEye", head).AddComponent<Camera>();
        Add<CameraController>(Obj("CameraController"), "cameraFix", fix, "cardboardMainCam", main, "cardboardLeftEye", left, "cardboardRightEye", right);

        // The nose sits 0.2 ahead of the head, and both halves are its children, so they move with
        // it.
        GameObject nose = Obj("VirtualNose", head, new Vector3(0, 0, 0.2f));
        Add<VirtualNose>(nose, "noseLeft", Obj("NoseLeft", nose.transform), "noseRight", Obj("NoseRight", nose.transform),
            "noseSeperation", 0.1f, "noseHeight", -0.2f, "noseScaleX", 1f, "noseScaleY", 1f);

        Obj("SavegameManager").AddComponent<SavegameManager>();
    }
}
