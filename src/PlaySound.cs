/*
 * Plays an AudioSource each time the object is enabled, but not in the first half second after a
 * level load or when the source already plays on awake.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
    [SerializeField]
    private AudioSource sound;

    void Awake()
    {
        if (sound == null)
        {
            // Falls back to the first AudioSource on this object or its children.
            sound = GetComponentInChildren<AudioSource>();
        }
    }

    void OnEnable()
    {
        // The playOnAwake check keeps such a source from being started a second time; the time
        // check keeps objects that are enabled as the level loads silent.
        if (Time.timeSinceLevelLoad > 0.5f && sound != null && !sound.playOnAwake)
        {
            sound.Play();
        }
    }
}
