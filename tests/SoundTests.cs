/*
 * Drives the game through the start menu or World.NewGame and reads the lines the engine writes to
 * World.Lines. From those lines it checks which clip plays on which AudioSource, how the generic
 * sound pool rotates and grows, how sources and particles are culled by distance, and how the
 * ambience channels behave. Tests clear World.Lines just before the sounds they check, so earlier
 * menu sounds are not counted.
 */
using UnityEngine;
using Xunit;

public class SoundTests
{
    /// <summary>
    /// Counts only collected lines that begin with text; a line that contains it further along is
    /// not counted.
    /// </summary>
    static int Count(string text) { return World.Lines.FindAll(l => l.StartsWith(text)).Count; }

    [Fact]
    public void TheSoundPoolIsSilentInItsFirstSecondThenPlaysThroughItsSourcesInTurn()
    {
        World.Start();
        World.Run("click AnalyticsNo", "click ToggleTutorial", "click ButtonNewGame", "click Button360", "wait 20");
        while (Application.loadedLevelName != "Level1") World.Run("wait 0.02");
        World.Run("wait 0.1");
        World.Lines.Clear();
        AudioController.instance.PlaySoundGeneric(GlobalSounds.KEY);
        // A sound requested this soon after the level loads prints nothing, which matches the
        // silent first second in the test name.
        Assert.Empty(World.Lines);

        World.Run("wait 1");
        foreach (GlobalSounds sound in new[] { GlobalSounds.KEY, GlobalSounds.CLICK, GlobalSounds.GAZE, GlobalSounds.STICK, GlobalSounds.NOSOUND })
            AudioController.instance.PlaySoundGeneric(sound);
        // Five requests give four lines, because NOSOUND prints none. The fourth sound wraps back
        // to AudioSource1, which shows the pool takes its three sources in turn.
        Assert.Equal(new[] { "Sound: key at AudioSource1", "Sound: click at AudioSource2", "Sound: gaze at AudioSource3", "Sound: stick at AudioSource1" },
            World.Lines.FindAll(l => l.StartsWith("Sound: ")).ToArray());
        AudioController.instance.PlaySoundGeneric(GlobalSounds.TESTSOUND);
        Assert.Contains("Error: No Audio clip found for type TESTSOUND", World.Lines);

        World.Run("send AudioController AddAudioSource");
        World.Lines.Clear();
        for (int i = 0; i < 3; i++) AudioController.instance.PlaySoundGeneric(GlobalSounds.KEY);
        // After AddAudioSource, the rotation resumes at AudioSource2, where it left off, and now
        // reaches the new AudioSource4. The next assert checks that AudioSource4 sits under the
        // pool's parent object.
        Assert.Equal(new[] { "Sound: key at AudioSource2", "Sound: key at AudioSource3", "Sound: key at AudioSource4" }, World.Lines.ToArray());
        Assert.Equal("PlayerRig/Head/AudioController/Generic Audio Sources/AudioSource4", Engine.PathOf(World.Object("AudioSource4")));
    }

    [Fact]
    public void SourcesAndParticlesAreCulledByTheirDistanceToTheCamera()
    {
        World.NewGame();
        ParticleSystem flames = World.Get<ParticleSystem>("Flames");
        Assert.False(flames.isPlaying);
        Assert.False(flames.enableEmission);
        Assert.False(World.Get<AudioSource>("CrackleLeft").isPlaying);
        World.Run("look Connector_0_1", "wait 4");
        Assert.True(World.Get<AudioSource>("CrackleLeft").isPlaying);
        Assert.True(World.Get<AudioSource>("CrackleRight").enabled);
        World.Run("look Connector_1_2", "wait 4");
        Assert.False(World.Get<AudioSource>("CrackleLeft").isPlaying);
        Assert.False(World.Get<AudioSource>("CrackleLeft").enabled);
        Assert.True(flames.isPlaying);
        // The expected emission rate is 40 divided by the head's distance to (4, 2.2, 9). For
        // example, a distance of 8 gives 5, compared to 2 decimal places.
        float distance = Vector3.Distance(new Vector3(4, 2.2f, 9), World.Object("Head").transform.position);
        Assert.Equal(40 / distance, flames.emissionRate, 2);
        World.Run("look Connector_2_3", "wait 8");
        // After the walk on to Connector_2_3, the flames reach the full rate of 40 and the sparks
        // run at 8.
        Assert.Equal(40, flames.emissionRate);
        Assert.Equal(8, World.Get<ParticleSystem>("Sparks").emissionRate);
    }

    [Fact]
    public void TheLevelStartsTheGeneralAmbienceAndTheFirstChannelAndNoOtherSound()
    {
        World.Start();
        World.Run("click AnalyticsNo", "click ToggleTutorial", "click ButtonNewGame", "click Button360", "wait 45");
        // The list must match exactly, so after 45 s any sound beyond the button press, the hall
        // channel and the looping dungeon ambience would fail this check.
        Assert.Equal(new[] { "Sound: ButtonPress at StartMenuController", "Sound: ambience_hall at ChannelHall", "Sound: ambience_dungeon (loop) at AmbienceLoop" },
            World.Lines.FindAll(l => l.StartsWith("Sound: ")).ToArray());
    }

    [Fact]
    public void TheCellarTriggerFadesFromTheFirstChannelToTheCellar()
    {
        World.NewGame();
        Assert.True(World.Get<AudioSource>("ChannelHall").isPlaying);
        World.WalkToWaypoint(2);
        World.Run("wait 3");
        Assert.False(World.Get<AudioSource>("ChannelHall").isPlaying);
        Assert.True(World.Get<AudioSource>("ChannelCellar").isPlaying);
        // ClearChannels is sent after the fade, and the check is that it prints no exception.
        World.Run("send AmbienceZoneManager ClearChannels", "wait 0.1");
        Assert.False(World.Printed("Exception"));
    }

    [Fact]
    public void TheWellsSourceTakesTheZonesVolume()
    {
        World.NewGame();
        World.WalkToWaypoint(4);
        // At waypoint 4 the Well's volume is expected to be 1 - 1/3, about 0.667, compared to 2
        // decimal places.
        Assert.Equal(1f - 1f / 3f, World.Get<AudioSource>("Well").volume, 2);
    }
}
