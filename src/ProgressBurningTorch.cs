/*
 * On Awake, finds the scene's TrackGameProgress and tells it to deactivate its torches.
 */
using UnityEngine;

public class ProgressBurningTorch : MonoBehaviour {
    TrackGameProgress trackGameProgress;

	void Awake() {
        trackGameProgress = FindObjectOfType<TrackGameProgress>();
        trackGameProgress.DeactivateTorches();
    }
}
