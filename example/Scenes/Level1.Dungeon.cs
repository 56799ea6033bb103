using System.Collections.Generic;
using UnityEngine;
using static Build;

/// <summary>
/// Level1's hall: a lever to gaze at, a trigger zone, a light that shows at one waypoint, and the
/// ambience channels with their trigger and a zone.
/// </summary>
static partial class Level1Scene
{
    static void Hall()
    {
        GameObject lever = Box("Lever", dungeon, new Vector3(1, 1.6f, 2));
        GameObject leverLight = Obj("LeverLight", lever.transform);
        leverLight.AddComponent<Light>();
        // LeverLight starts inactive; World in Effects still finds it by name.
        leverLight.SetActive(false);
        Add<GazeEvent_Trigger>(lever, "triggeredObject", leverLight);
        Add<FocusItem>(lever, "gazeTime", GazeTime.SHORT, "soundEffect", GlobalSounds.SWITCHNORMAL);

        GameObject torch = Obj("Torchlight", waypoints[1].transform, new Vector3(0.5f, 0.5f, 0));
        torch.AddComponent<Light>();
        Add<WaypointActivator>(waypoints[1].gameObject, "activatedObject", torch);

        GameObject portcullis = Obj("Portcullis", dungeon, new Vector3(2, 1.6f, 4));
        portcullis.AddComponent<Animator>();
        ActivateAnimator opens = portcullis.AddComponent<ActivateAnimator>();
        GameObject zone = Obj("TriggerZone", dungeon, new Vector3(0, 1.6f, 4));
        zone.AddComponent<BoxCollider>().isTrigger = true;
        GameObject passage = Obj("SecretPassage", zone.transform);
        // The passage starts inactive, and the zone's event below is what uses it.
        passage.SetActive(false);
        // SINGLE with ENTER makes the event fire once, when the zone is entered.
        Add<EventTrigger>(zone, "eventType", EventTriggerType.SINGLE, "eventTime", EventTriggerTime.ENTER,
            "eventObject", passage, "usableObjects", new UseableObject[] { opens });
    }

    /// <summary>Two ambience channels, a trigger at WP_2 that fades to the cellar, and a zone by the well.</summary>
    static void Ambience()
    {
        GameObject manager = Obj("AmbienceZoneManager");
        var channels = new List<AmbienceChannel>();
        foreach (string name in new[] { "Hall", "Cellar" })
        {
            // Only Hall plays on awake at full volume; Cellar starts silent.
            AudioSource source = Add<AudioSource>(Obj("Channel" + name, manager.transform), "clip", Clip("ambience_" + name.ToLowerInvariant(), 20f), "playOnAwake", name == "Hall");
            channels.Add(new AmbienceChannel(source) { audioClip = source.clip, channelName = name, volume = name == "Hall" ? 1f : 0f });
        }
        Add<AmbienceZoneManager>(manager, "generalAmbience", Clip("ambience_dungeon", 30f), "ambienceChannels", channels);

        GameObject trigger = Obj("CellarTrigger", dungeon, new Vector3(4, 1.6f, 4));
        trigger.AddComponent<BoxCollider>().isTrigger = true;
        // Zone 1 is Cellar, because the channels were added in the order Hall, Cellar.
        Add<AmbienceZoneTrigger>(trigger, "triggeredZone", 1);

        GameObject well = Obj("Well", dungeon, new Vector3(4, 1.6f, 11));
        AudioSource water = well.AddComponent<AudioSource>();
        Add<AmbienceZone>(well, "audioSource", water, "audioClip", Clip("water_drops", 4f), "maxDistance", 3f, "maxDistanceZ", 3f);
    }
}
