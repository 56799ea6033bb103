/*
 * Fades an ambience clip in and out by where the player stands relative to this zone. Start caches
 * the zone position and starts a poll that runs every 0.2 seconds. Inside maxDistance, the poll
 * sets the source volume from the per-axis distances; on first entry it also flags the zone active
 * and starts playback. PlayAmbient then re-arms itself through AmbientCooldown, so the clip is
 * restarted every ambientCooldown seconds if it has finished. Leaving the range clears active, and
 * StopAmbient halts both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Defined zone for an ambience area.
/// </summary>
[ExecuteInEditMode]
public class AmbienceZone : MonoBehaviour
{
    #region Inspector parameter
    [SerializeField]
    private AudioSource audioSource;
    [SerializeField]
    public AudioClip audioClip;

    [SerializeField]
    public float minDistance = 5.0f;

    [SerializeField]
    public float maxDistance = 10.0f;


    [SerializeField]
    public float maxDistanceX = 1.8f;

    [SerializeField]
    public float maxDistanceY = 1.8f;

    [SerializeField]
    public float maxDistanceZ = 1.8f;

    [SerializeField]
    public float volume = 1.0f;

    [SerializeField]
    private bool active;

    #endregion

    #region private variables
    private float distanceToPlayer;
    private float deltaX;
    private float deltaY;
    private float deltaZ;
    /// <summary>
    /// Captured once in Start, so moving the object later moves neither the zone nor its axis
    /// gizmos; only the sphere gizmo follows the live transform.
    /// </summary>
    private Vector3 position;
    private Transform player;
    /// <summary>
    /// Handle of the pending AmbientCooldown, set by PlayAmbient and cleared by StopAmbient, which
    /// only stops the audio while it is set.
    /// </summary>
    private Coroutine loop;

    [SerializeField]
    private float ambientCooldown = 10;
    private float[] volumes = new float[3];
    #endregion

    #region Unity methods
    private void Start()
    {
        player = Player.instance.transform;
        position = transform.position;
        audioSource.clip = audioClip;
        StartCoroutine(CheckDistanceToPlayer());
    }

    private void Update()
    {
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.Lerp(Color.red, Color.yellow, 0.5f);
        Gizmos.DrawLine(position + Vector3.right * maxDistanceX, position - Vector3.right * maxDistanceX );

        Gizmos.color = Color.Lerp(Color.red, Color.yellow, 0.75f);
        Gizmos.DrawLine(position + Vector3.forward * maxDistanceZ, position - Vector3.forward * maxDistanceZ);

        if (active)
            Gizmos.color = Color.green;
        else
            Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 0.15f);
        Gizmos.DrawLine(position + Vector3.up * maxDistanceY, position - Vector3.up * maxDistanceY);
    }
    #endregion



    private void PlayAmbient()
    {
        Debug.Log("PlayAmbient");
        if (!audioSource.isPlaying)
            audioSource.Play();

        if (loop != null)
            StopCoroutine(loop);
        loop = StartCoroutine(AmbientCooldown(ambientCooldown));
    }

    private void StopAmbient()
    {
        Debug.Log("StopAmbient");
        if (loop != null)
        {
            audioSource.Stop();
            StopCoroutine(loop);
            loop = null;
        }
    }


    private IEnumerator CheckDistanceToPlayer()
    {
        while(true)
        {
            yield return new WaitForSeconds(0.2f);

            // In the range test below, deltaY still holds the value from the previous poll, or
            // zero before the first one in range.
            distanceToPlayer = Vector3.Distance(player.position, position);

            //if player close
            if (distanceToPlayer < maxDistance && deltaY < maxDistance)
            {
                deltaX = Mathf.Abs(player.position.x - position.x);
                deltaY = Mathf.Abs(player.position.y - position.y);
                deltaZ = Mathf.Abs(player.position.z - position.z);

                // Each axis falls off linearly to zero at its own maximum, and the quietest axis
                // wins: with all maxima 1.8 and deltas 0.9, 0 and 0.45, the values are 0.5, 1 and
                // 0.75, giving volume 0.5. A delta beyond its maximum gives a negative value.
                volumes[0] = 1.0f - (deltaX / maxDistanceX);
                volumes[1] = 1.0f - (deltaY / maxDistanceY);
                volumes[2] = 1.0f - (deltaZ / maxDistanceZ);
                volume = Mathf.Min(volumes);
                audioSource.volume = volume;

                if(!active)
                {
                    active = true;
                    // Stopping first makes PlayAmbient restart the clip from the beginning on
                    // entry.
                    audioSource.Stop();
                    PlayAmbient();
                }
            }
            else if(active)
            {
                active = false;
                StopAmbient();
            }
        }
    }

    private IEnumerator AmbientCooldown(float _cooldown)
    {
        yield return new WaitForSeconds(_cooldown);
        PlayAmbient();
    }
}
