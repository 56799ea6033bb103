/*
 * Asks the manager to crossfade to the configured channel index whenever any collider enters this
 * trigger; -1 fades every channel out.
 */
using UnityEngine;

/// <summary>
/// Trigger for Ambience Channel
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class AmbienceZoneTrigger : MonoBehaviour
{
    [Tooltip("Trigger ambience Zone. Use -1 for no ambience.")]
    [SerializeField]
    private int triggeredZone;

	private void OnTriggerEnter(Collider other)
	{
        Debug.Log("Trigger ambience " + triggeredZone);
        AmbienceZoneManager.instance.FadeChannel(triggeredZone);
	}
}
