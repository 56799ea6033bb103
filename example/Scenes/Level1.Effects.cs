using System.Collections.Generic;
using UnityEngine;
using static Build;

/// <summary>
/// Level1's sounds and visual effects: torches whose crackle and fire are culled by distance, a
/// reverb zone, a chime of variations, a gong, the passage that fades in with its sound, the well's
/// water, a turning fan, a shaking stone, a sign that fades, and the wall torches that go out of use
/// once the torch holder burns.
/// </summary>
static partial class Level1Scene
{
    static void Effects()
    {
        Transform fx = Obj("Effects", dungeon).transform;
        GameObject crackle = Obj("TorchCrackle", fx, new Vector3(0, 2.2f, 4.5f));
        foreach (string name in new[] { "CrackleLeft", "CrackleRight" })
        {
            AudioSource source = Obj(name, crackle.transform).AddComponent<AudioSource>();
            source.clip = Clip("torch_crackle", 2);
            source.loop = true;
            // They loop but do not play on awake; the controller added next culls them by
            // distance.
            source.playOnAwake = false;
        }
        crackle.AddComponent<AudioSourceController>();
        GameObject fire = Obj("TorchFire", fx, new Vector3(4, 2.2f, 9));
        Obj("Flames", fire.transform).AddComponent<ParticleSystem>().emissionRate = 40;
        Obj("Sparks", fire.transform).AddComponent<ParticleSystem>().emissionRate = 8;
        fire.AddComponent<ParticleController>();

        GameObject presets = Obj("ReverbPresets", fx);
        Add<CustomReverbPresetManager>(presets, "customReverbPresets", new List<CustomReverbPreset> {
            new CustomReverbPreset { preset = CustomReverbPresetManager.CustomPreset.RoomNormal, room = -1000, decayTime = 1.5f, diffusion = 100, density = 100 },
            new CustomReverbPreset { preset = CustomReverbPresetManager.CustomPreset.Corridor, room = -1500, decayTime = 2.7f, reverb = -200, diffusion = 80, density = 90 } });
        GameObject reverb = Obj("HallReverb", fx, new Vector3(4, 1.6f, 10));
        reverb.AddComponent<AudioReverbZone>();
        // Corridor must be one of the presets listed in customReverbPresets above.
        Add<CustomReverbZone>(reverb, "preset", CustomReverbPresetManager.CustomPreset.Corridor);

        GameObject chime = Obj("Chime", fx, new Vector3(-1, 2.5f, 4));
        Add<AudioSoundVariation>(chime, "variations", Variations(GlobalSounds.STICK, GlobalSounds.KEY, GlobalSounds.SANDDROP));
        GameObject gong = Box("Gong", fx, new Vector3(-1.2f, 1.6f, 5), 0.4f);
        AudioSource gongSound = gong.AddComponent<AudioSource>();
        gongSound.clip = Clip("gong", 3);
        gongSound.playOnAwake = false;
        Add<FocusItem>(gong, "gazeTime", GazeTime.LONG, "usableObjects", new UseableObject[] { Add<TriggerSound>(gong, "audioSource", gongSound, "delay", 0.5f) });

        // World throws when no object has the name, so Hall must already have built SecretPassage
        // and LeverLight.
        GameObject passage = World("SecretPassage");
        AudioSource grind = passage.AddComponent<AudioSource>();
        grind.clip = Clip("stone_grind", 2);
        grind.playOnAwake = false;
        passage.AddComponent<PlaySound>();
        passage.transform.localScale = new Vector3(1, 2, 0.5f);
        Add<FadeObject>(passage, "delay", 0.5f, "speed", 0.1f);
        Add<LightHint>(World("LeverLight"), "delay", 0.2f, "speed", 5f);
        World("LeverLight").GetComponent<Light>().spotAngle = 40;

        Add<WaterAlphaHandler>(Box("Water", fx, new Vector3(4, 0.1f, 11), 0.1f), "waterAlpha", 0.6f);
        Add<RotateObject>(Obj("Fan", fx, new Vector3(0, 3, 2)), "rotationAxis", 1, "rotationSpeed", 90f);
        Obj("LooseStone", fx, new Vector3(-1, 2.8f, 1)).AddComponent<ShakeObject>();
        Add<LookToCamera>(World("GoldCoin"), "lookToCamera", true);
        GameObject sign = Obj("WelcomeSign", fx, new Vector3(0, 2.2f, 3));
        Label("Text", sign.transform, "T_WELCOME");
        // Label names its child "Text", which is what the Find here relies on.
        Add<TextPopup>(sign, "text", "", "fontRenderer", sign.transform.Find("Text").GetComponent<Renderer>());
        Add<ObjectMover>(Obj("Statue", fx), "lightmapPosition", new Vector3(0, 0, 0), "gameStartPosition", new Vector3(-2, 0.5f, 4));
        Box("TeleportCube", fx, new Vector3(-3, 1.6f, 6), 0.3f).AddComponent<Teleport>();
        Obj("MouseLook", fx).AddComponent<MouseMovement>();
        GameObject compass = Obj("Compass", rig.transform, new Vector3(0, -0.3f, 0.3f));
        compass.AddComponent<RotateObjectWithHead>();
        var arrows = new List<Renderer>();
        // The arrows sit 0.05, 0.10 and 0.15 in front of the compass.
        for (int i = 1; i <= 3; i++) arrows.Add(Box("Arrow" + i, compass.transform, new Vector3(0, 0, 0.05f * i), 0.01f).GetComponent<Renderer>());
        foreach (Renderer arrow in arrows) arrow.GetComponent<BoxCollider>().enabled = false;
        Add<MoveIndicator>(compass, "arrows", arrows.ToArray(), "interval", 3f);

        Obj("GameProgress").AddComponent<TrackGameProgress>();
        for (int i = 1; i <= 2; i++)
        {
            // WallTorch1 goes at x -2.5 and WallTorch2 at x 2.5.
            GameObject torch = Box("WallTorch" + i, fx, new Vector3(i == 1 ? -2.5f : 2.5f, 2, 2), 0.2f);
            // The "Torch" tag marks these as the wall torches that go out of use once the torch
            // holder burns.
            torch.tag = "Torch";
            Add<FocusItem>(torch, "gazeTime", GazeTime.SHORT);
        }
        World("Flame").AddComponent<ProgressBurningTorch>();
    }

    /// <summary>Any object of the scene being built, shown or not.</summary>
    static GameObject World(string name)
    {
        foreach (Transform t in Resources.FindObjectsOfTypeAll<Transform>())
            if (!t.gameObject.IsAsset && t.name == name) return t.gameObject;
        throw new System.ArgumentException("no " + name);
    }

    static System.Array Variations(params GlobalSounds[] sounds)
    {
        // SoundVariation is a non-public nested type, so it is built by reflection. GetField finds
        // only public fields, so globalSound and index must stay public and keep these names.
        System.Type variationType = typeof(AudioSoundVariation).GetNestedType("SoundVariation", System.Reflection.BindingFlags.NonPublic);
        System.Array variations = System.Array.CreateInstance(variationType, sounds.Length);
        for (int i = 0; i < sounds.Length; i++)
        {
            object variation = System.Activator.CreateInstance(variationType);
            variationType.GetField("globalSound").SetValue(variation, sounds[i]);
            // Each entry's index is its position in the array.
            variationType.GetField("index").SetValue(variation, i);
            variations.SetValue(variation, i);
        }
        return variations;
    }
}
