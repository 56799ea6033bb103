/*
 * Crossfades between a list of ambience channels, each an AudioSource with its own clip and
 * settings. FadeChannel sets each channel's fade target and starts FadeChannelCo, which steps the
 * channel's volume. Update copies every channel's volume, clip and loop onto its source each
 * frame, which is how a fade becomes audible. Update also watches the playing channel's source,
 * and when a non-looping clip ends it starts Countdown to replay it after a randomized pause.
 * Triggers reach the manager through the static instance set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls activity of ambient channels. Needs an handler per level.
/// </summary>
[ExecuteInEditMode]
public class AmbienceZoneManager : MonoBehaviour
{
    public static AmbienceZoneManager instance;

    [SerializeField]
    private AudioClip generalAmbience;

    [SerializeField]
    public List<AmbienceChannel> ambienceChannels = new List<AmbienceChannel>();

    /// <summary>
    /// Index of the channel faded up; -1, or any index outside the list, turns off end-of-clip
    /// tracking in Update.
    /// </summary>
    [SerializeField]
    private int playingChannel;
    public int PlayingChannel
    {
        get
        {
            return playingChannel;
        }
    }

    public float crossFadeSpeed = 0.01f;

    /// <summary>
    /// Reset by FadeChannel; while it is zero, Countdown replays without waiting, so the first end
    /// of a newly faded-in clip repeats at once.
    /// </summary>
    private int currentChannelTimesPlayed;

    private Coroutine countdown;
    private float cooldown;

    private bool channelWasPlaying;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        if(Application.isPlaying)
            AudioController.instance.StartAmbienceLoop(generalAmbience);
    }

    private void Update()
    {
        for (int i = 0; i < ambienceChannels.Count; i++)
        {
            ambienceChannels[i].audioSource.volume = ambienceChannels[i].volume;
            ambienceChannels[i].audioSource.clip = ambienceChannels[i].audioClip;
            ambienceChannels[i].audioSource.loop = ambienceChannels[i].loop;
        }

        //find out if playing started or ended
        if(playingChannel >= 0 && playingChannel < ambienceChannels.Count)
        {
            if(ambienceChannels[playingChannel].audioSource.isPlaying != channelWasPlaying)
            {
                Debug.Log("Ambience sound: playing state changed");

                //if start playing
                if (ambienceChannels[playingChannel].audioSource.isPlaying)
                {
                    Debug.Log("Ambience sound: sound start");
                }
                //if ending
                else
                {
                    Debug.Log("Ambience sound: end of file");
                    // Random pause between two thirds of pauseTime and all of it: pauseTime 30
                    // gives 20 plus up to 10, so 20 to 30 seconds.
                    cooldown = ambienceChannels[playingChannel].pauseTime / 3.0f * 2.0f + Random.value * ambienceChannels[playingChannel].pauseTime / 3.0f;
                    if (countdown != null)
                        StopCoroutine(countdown);
                    countdown = StartCoroutine(Countdown());
                }
            }
            channelWasPlaying = ambienceChannels[playingChannel].audioSource.isPlaying;
        }
    }

    public void PlayAmbience(int _channel)
    {
        ambienceChannels[_channel].PlayAmience();
    }

    public void StopAmbience(int _channel)
    {
        ambienceChannels[_channel].StopAmbience();
    }

    public void FadeChannel(int _channel)
    {
        // Entering a trigger for the channel already chosen does nothing, so neither the fades nor
        // the replay countdown restart.
        if(_channel == playingChannel)
            return;
        currentChannelTimesPlayed = 0;
        if (countdown != null)
            StopCoroutine(countdown);

        for (int i = 0; i < ambienceChannels.Count; i++)
        {
            // A _channel of -1 fades every channel out and leaves playingChannel outside the list.
            if(_channel != -1)
            {
                if(i == _channel)
                {
                    ambienceChannels[i].targetVolume = 1.0f;
                    ambienceChannels[i].multiplier = 1.0f;
                    StartCoroutine(FadeChannelCo(i));
                }
                else
                {
                    ambienceChannels[i].targetVolume = 0.0f;
                    ambienceChannels[i].multiplier = -1.0f;
                    StartCoroutine(FadeChannelCo(i));
                }
            }
            else
            {
                ambienceChannels[i].targetVolume = 0.0f;
                ambienceChannels[i].multiplier = -1.0f;
                StartCoroutine(FadeChannelCo(i));
            }
        }

        playingChannel = _channel;
    }

    private IEnumerator FadeChannelCo(int _channel)
    {
        AmbienceChannel channel = ambienceChannels[_channel];
        // A channel being faded up starts playing at once, at its current volume, so the rising
        // level is heard.
        if (channel.targetVolume == 1.0f)
            channel.PlayAmience();

        // When a fade of this channel is already running, this call skips the loop. The running
        // loop reads targetVolume and multiplier on every step, so it turns toward the new target
        // instead.
        if(!channel.isCurrentlyFading)
        {
            channel.isCurrentlyFading = true;
            // Steps of crossFadeSpeed every crossFadeSpeed seconds: with 0.01, a full 0 to 1 fade
            // takes about 100 steps, each at least one frame long.
            while (Mathf.Abs(channel.volume - channel.targetVolume) > crossFadeSpeed)
            {
                channel.volume += crossFadeSpeed * channel.multiplier;
                yield return new WaitForSeconds(crossFadeSpeed);
            }

            channel.volume = channel.targetVolume;
            channel.isCurrentlyFading = false;
        }

        // A call that skipped the loop while another was fading leaves the stop to the running
        // coroutine, which checks here once its loop ends.
        if (channel.targetVolume == 0.0f && !channel.isCurrentlyFading)
            channel.StopAmbience();
    }

    private IEnumerator Countdown()
    {
        // Counts whole seconds down until cooldown drops below zero: a cooldown of 20.4 waits 21
        // seconds.
        if (currentChannelTimesPlayed >= 1)
        {
            while(cooldown >= 0.0f)
            {
                yield return new WaitForSeconds(1.0f);
                cooldown--;
            }
        }
        ambienceChannels[playingChannel].PlayAmience();
        currentChannelTimesPlayed++;
    }

    public int NameToChannel(string channelName)
    {
        for (int i = 0; i < ambienceChannels.Count; i++)
        {
            if(ambienceChannels[i].channelName == channelName)
                return i;
        }
        return -1;
    }

    public void AddChannel()
    {
        GameObject newChannel = new GameObject("Channel");
        newChannel.AddComponent(typeof(AudioSource));

        newChannel.transform.parent = transform;

        ambienceChannels.Add(new AmbienceChannel(newChannel.GetComponent<AudioSource>()));
    }

    public void ClearChannels()
    {
        // Stopping the countdown keeps a pending replay from indexing the emptied list.
        ambienceChannels.Clear();
        if (countdown != null)
            StopCoroutine(countdown);
    }
}

/// <summary>
/// Holds per-channel settings and fade state. volume is the level the manager copies to the source
/// each frame; targetVolume and multiplier set the direction in which FadeChannelCo steps it.
/// </summary>
[System.Serializable]
public class AmbienceChannel
{
    public AudioSource audioSource;

    public AudioClip audioClip;

    public string channelName = "<ChannelName>";

    [Range(0.0f, 1.0f)]
    [SerializeField]
    public float volume;

    public bool loop = true;

    public bool isCurrentlyFading;
    public float targetVolume;
    public float multiplier;

    public float pauseTime = 30.0f;

    public AmbienceChannel(AudioSource _audioSource)
    {
        audioSource = _audioSource;
    }

    public void PlayAmience()
    {
        audioSource.Play();
    }

    public void StopAmbience()
    {
        audioSource.Stop();
    }
}
