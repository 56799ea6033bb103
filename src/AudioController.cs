/*
 * Plays sound effects and footsteps from an object that Start attaches to the player in play mode
 * and zeroes locally. PlaySoundGeneric finds the first ClipInfo for a GlobalSounds type and plays
 * it on the next pooled AudioSource in round-robin order. In play mode it stays silent for the
 * first second, until Unmute clears mute. PlayWalkSound alternates feet every walkSoundInterval
 * while walking sound is enabled, drawing clips from index pools so that no variation repeats
 * until all of that foot's clips have played.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls the playing of audio around the player.
/// Needs an AudioController per level.
/// </summary>
[ExecuteInEditMode]
public class AudioController : MonoBehaviour {

    #region inspector parameter
    public static AudioController instance;

    [SerializeField]
    private AudioSource walkSound;

    /// <summary>
    /// Round-robin cursor into audioSources; NextAudioSource and RemoveAudioSource keep it inside
    /// the list.
    /// </summary>
    private int currentSource;

    [Header("Walking sounds")]
    [SerializeField]
    public bool playWalkSound;

    [SerializeField]
    public bool muteWalkSound;

    [Range(0.1f, 1.0f)]
    [SerializeField]
    private float walkSoundInterval;

    [Range(0.1f, 2.0f)]
    [SerializeField]
    private float walkSoundPitch;

    [Header("Ambience")]
    [SerializeField]
    private AudioSource ambienceLoop;

    [SerializeField]
    private bool mute = true;

    [SerializeField]
    public List<AudioSource> audioSources = new List<AudioSource>();

    [SerializeField]
    public List<ClipInfo> clips = new List<ClipInfo>();

    [SerializeField]
    private AudioClip[] stepVariationsLeft;

    [SerializeField]
    private AudioClip[] stepVariationsRight;
    #endregion

    #region private variables
    /// <summary>
    /// Starts false, so the first step uses the right-foot clips.
    /// </summary>
    private bool leftFoot;
    /// <summary>
    /// Indices of the variations not yet played in the current round; a pool is refilled when it
    /// empties.
    /// </summary>
    private List<int> poolLeft = new List<int>();
    private List<int> poolRight = new List<int>();
    #endregion

    #region unity methods
    void Awake ()
    {
        instance = this;

        UpdateStepPool(true);
        UpdateStepPool(false);
    }
	
	void Start ()
    {
        StartCoroutine(PlayWalkSound());
        StartCoroutine(Unmute());

        if(Application.isPlaying)
            transform.parent = Player.instance.gameObject.transform;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
    }
    #endregion

    #region methods
    public void PlayCollectSound()
    {
    }


    /// <summary>
    /// Plays the sound of collecting gold.
    /// </summary>
    public void PlayCollectGoldSound()
    {
        PlaySoundGeneric(GlobalSounds.PICKUPGOLD);
    }
    #endregion

    public void PlaySoundGeneric(GlobalSounds _sound)
    {
        if (mute && Application.isPlaying)
            return;

        ClipInfo clipInfo = FindClipInfo(_sound);
        if(clipInfo == null)
        {
            // Unmatched NOSOUND is ignored silently; any other unmatched type logs an error. An entry
            // with no clip plays nothing.
            if (_sound == GlobalSounds.NOSOUND)
                return;

			Debug.LogError("No Audio clip found for type " + _sound.ToString());
            return;
        }

        if(clipInfo.clip != null)
        {
            AudioSource tmpSource = NextAudioSource();
            tmpSource.clip = clipInfo.clip;
            tmpSource.volume = clipInfo.volume;
            tmpSource.pitch = clipInfo.pitch;
            tmpSource.Play();
        }
    }


    private AudioSource NextAudioSource()
    {
        // With three sources it returns 0, 1, 2, 0 and so on, reusing the source used longest ago
        // and cutting off its sound if it is still playing. The list must hold at least one
        // source.
        AudioSource tmpSource = audioSources[currentSource];
        currentSource++;

        if (currentSource > audioSources.Count - 1)
            currentSource = 0;

        return tmpSource;
    }


    private IEnumerator PlayWalkSound()
    {
        while(true)
        {
            if(playWalkSound && !muteWalkSound)
            {
                if(leftFoot)
                {
                    // Draws without replacement: with three clips the pool goes from [0,1,2] to,
                    // say, [0,2], then [2], then empty and refilled, so each clip plays once per
                    // round. Each variations array needs at least one clip, because an empty pool
                    // has no element to index.
                    int nextSound = poolLeft[Random.Range(0, poolLeft.Count)];
                    walkSound.clip = stepVariationsLeft[nextSound];
                    poolLeft.Remove(nextSound);
                    if (poolLeft.Count == 0)
                        UpdateStepPool(true);
                }
                else
                {
                    int nextSound = poolRight[Random.Range(0, poolRight.Count)];
                    walkSound.clip = stepVariationsRight[nextSound];
                    poolRight.Remove(nextSound);
                    if (poolRight.Count == 0)
                        UpdateStepPool(false);
                }
                walkSound.pitch = walkSoundPitch;
                walkSound.Play();
                leftFoot = !leftFoot;
            }
            // The wait runs even while walking sound is off, so the coroutine keeps checking the
            // flags at this interval.
            yield return new WaitForSeconds(walkSoundInterval);
        }
    }

    private IEnumerator Unmute()
    {
        yield return new WaitForSeconds(1.0f);
        mute = false;
    }


    private void UpdateStepPool(bool _left)
    {
        if(_left)
        {
            for (int i = 0; i < stepVariationsLeft.Length; i++)
            {
                poolLeft.Add(i);
            }

        }
        else
        {
            for (int i = 0; i < stepVariationsRight.Length; i++)
            {
                poolRight.Add(i);
            }

        }
    }


    private ClipInfo FindClipInfo(GlobalSounds _type)
    {
        foreach (var item in clips)
        {
            // The first entry of a type wins; later duplicates are never played.
            if (item.type == _type)
                return item;
        }
        return null;
    }

    public void StartAmbienceLoop(AudioClip _audioClip)
    {

        if (ambienceLoop == null || _audioClip == null)
            return;
        ambienceLoop.clip = _audioClip;
        ambienceLoop.loop = true;
        ambienceLoop.Play();
    }

    public void AddAudioSource()
    {
        string name = "AudioSource" + (audioSources.Count + 1).ToString();
        GameObject audio = new GameObject(name);

        AudioSource tmpAudio = audio.AddComponent<AudioSource>();

        // If no child of that name exists, the lookup returns null and the new source lands at the
        // scene root.
        audio.transform.parent = transform.FindChild("Generic Audio Sources");
        audioSources.Add(tmpAudio);
    }

    public void RemoveAudioSource()
    {
        if (audioSources.Count <= 0)
            return;
        GameObject delete = audioSources[audioSources.Count-1].gameObject;
        audioSources.RemoveAt(audioSources.Count - 1);
        // Keeps the cursor valid when it pointed at the removed last source.
        if (currentSource > audioSources.Count - 1)
            currentSource = 0;
        // DestroyImmediate works in edit mode as well as play mode.
        DestroyImmediate(delete);
    }

    public void AddClip()
    {
        ClipInfo newClip = new ClipInfo();
        clips.Add(newClip);
    }

    public void RemoveClip(ClipInfo _clip)
    {
        clips.Remove(_clip);
    }
}

#region private classes
/// <summary>
/// Sound key looked up by FindClipInfo; its volume and pitch are applied to the pooled source at
/// each playback.
/// </summary>
[System.Serializable]
public class ClipInfo
{
    public GlobalSounds type;
    public AudioClip clip;
    public float volume = 1.0f;
    public float pitch = 1.0f;
}
#endregion
