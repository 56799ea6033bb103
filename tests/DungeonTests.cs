/*
 * Drives a new game through look, wait and send commands and checks three things: gaze timing on
 * the lever, walking along connectors between waypoints, and trigger zones. Results are read from
 * which objects are active, what is printed, the player rig's position and the waypoint
 * controller's state. Each test starts with World.NewGame, and its waits move game time forward
 * between the checks.
 */
using UnityEngine;
using Xunit;

public class DungeonTests
{
    /// <summary>
    /// Uses activeInHierarchy, so an object also counts as inactive when one of its parents is
    /// switched off.
    /// </summary>
    static bool Active(string name) { return World.Object(name).activeInHierarchy; }

    [Fact]
    public void GazingFiresOnceAfterTheGazeTimeAndLookingAwayRearms()
    {
        World.NewGame();
        World.Run("look Lever", "wait 0.3");
        // A 0.3 s gaze leaves the light off, and 0.7 s more (1.0 s in all) turns it on, so the
        // default gaze time lies between 0.3 and 1.0 s.
        Assert.False(Active("LeverLight"));
        World.Run("wait 0.7");
        Assert.True(Active("LeverLight"));
        Assert.True(World.Printed("Sound: switchnormal"));
        // Two more seconds on the lever must not toggle the light back, so one unbroken gaze fires
        // once.
        World.Run("wait 2");
        Assert.True(Active("LeverLight"));
        // Looking away to 0 0 for 0.5 s re-arms the lever, and a second one-second gaze toggles
        // the light off.
        World.Run("look 0 0", "wait 0.5", "look Lever", "wait 1");
        Assert.False(Active("LeverLight"));
    }

    [Fact]
    public void GazeTimesAndWhatStopsTheGaze()
    {
        World.NewGame();
        // With LONG, 0.7 s is not enough. The light is on by 1.3 s, although the view leaves right
        // after, so the gaze completed between 0.7 and 1.3 s.
        World.Run("send Lever ChangeGazeTime LONG", "look Lever", "wait 0.7");
        Assert.False(Active("LeverLight"));
        World.Run("wait 0.6", "look 0 0", "wait 0.3");
        Assert.True(Active("LeverLight"));

        // The light was on, so finding it off shows the DIRECT gaze fired within 0.25 s.
        World.Run("send Lever ChangeGazeTime DIRECT", "look Lever", "wait 0.25", "look 0 0", "wait 0.3");
        Assert.False(Active("LeverLight"));

        World.Run("send Lever ChangeGazeTime INFINITE", "look Lever");
        float firstToggle = -1, start = Time.time;
        // Polls in 0.02 s steps for at most 2 s of game time and records when the light first
        // comes on. If it never does, firstToggle stays -1 and the range check fails.
        while (firstToggle < 0 && Time.time - start < 2)
        {
            World.Run("wait 0.02");
            if (Active("LeverLight")) firstToggle = Time.time - start;
        }
        Assert.InRange(firstToggle, 1f, 1.2f);
        World.Run("look 0 0", "wait 1.5");

        // The state left by the INFINITE gaze is the baseline that the three blocked gazes below
        // must not change.
        bool light = Active("LeverLight");
        // SetCanGaze false on Head keeps even a 1.5 s SHORT gaze from toggling.
        World.Run("send Lever ChangeGazeTime SHORT", "send Head SetCanGaze false", "look Lever", "wait 1.5", "look 0 0");
        Assert.Equal(light, Active("LeverLight"));
        // While the rig walks Connector_0_1, blockInteraction is set and a one-second lever gaze
        // does nothing.
        World.Run("send Head SetCanGaze true", "look Connector_0_1", "wait 0.7", "look Lever", "wait 1");
        Assert.True(DungeonWaypointController.instance.blockInteraction);
        Assert.Equal(light, Active("LeverLight"));

        // The waits let each walk end before the next connector is gazed. At waypoint 4 the lever
        // still doesn't toggle.
        World.Run("wait 2", "look Connector_1_2", "wait 3.5", "look Connector_2_3", "wait 6", "look Lever", "wait 1.5");
        Assert.Equal(4, DungeonWaypointController.instance.GetCurrentWaypoint());
        Assert.Equal(light, Active("LeverLight"));
    }

    [Fact]
    public void WalkingFollowsConnectorsAndRoutes()
    {
        World.NewGame();
        Assert.False(Active("Torchlight"));
        Assert.False(Active("Connector_1_2"));
        // 1.5 s after the gaze the rig is still walking: interaction is blocked and step sounds
        // have been printed.
        World.Run("look Connector_0_1", "wait 1.5");
        Assert.True(DungeonWaypointController.instance.blockInteraction);
        Assert.True(World.Printed("Sound: step_"));
        World.Run("wait 2");
        // The rig stops within 0.05 of (0, 1.6, 4). Arriving unblocks interaction, lights the
        // torchlight, hides the used connector and shows the next one.
        Assert.InRange(Vector3.Distance(new Vector3(0, 1.6f, 4), World.Object("PlayerRig").transform.position), 0, 0.05f);
        Assert.False(DungeonWaypointController.instance.blockInteraction);
        Assert.True(Active("Torchlight"));
        Assert.False(Active("Connector_0_1"));
        Assert.True(Active("Connector_1_2"));

        // Connector_2_3 leads through waypoint 3 on to 4. 1.5 s after the gaze the current
        // waypoint is 3, and 4.5 s later it is 4, at (4, 1.6, 12), with the torchlight off.
        World.Run("look Connector_1_2", "wait 3.5", "look Connector_2_3", "wait 1.5");
        Assert.Equal(3, DungeonWaypointController.instance.GetCurrentWaypoint());
        World.Run("wait 4.5");
        Assert.Equal(4, DungeonWaypointController.instance.GetCurrentWaypoint());
        Assert.InRange(Vector3.Distance(new Vector3(4, 1.6f, 12), World.Object("PlayerRig").transform.position), 0, 0.05f);
        Assert.False(Active("Torchlight"));
    }

    [Fact]
    public void TriggerZonesFireWhenThePlayerWalksIn()
    {
        World.NewGame();
        Assert.False(World.Get<AudioSource>("Well").isPlaying);
        // Walking the first connector runs the rig into TriggerZone. It shows SecretPassage at
        // scale (1, 2, 0.5), marks itself activated, disables its collider and enables the
        // portcullis animator.
        World.Run("look Connector_0_1", "wait 3.5");
        EventTrigger trigger = World.Get<EventTrigger>("TriggerZone");
        Assert.True(Active("SecretPassage"));
        Assert.Equal(new Vector3(1, 2, 0.5f), World.Object("SecretPassage").transform.localScale);
        Assert.True(trigger.activated);
        Assert.False(trigger.GetComponent<Collider>().enabled);
        Assert.True(World.Get<Animator>("Portcullis").enabled);

        World.Run("look Connector_1_2", "wait 3.5");
        // Reaching waypoint 2 switches ambience to channel 1 at once. After 3 s more, channel 1 is
        // at full volume and channel 0 is silent.
        Assert.Equal(1, AmbienceZoneManager.instance.PlayingChannel);
        Assert.True(World.Get<AudioSource>("ChannelCellar").isPlaying);
        World.Run("wait 3");
        Assert.Equal(1f, AmbienceZoneManager.instance.ambienceChannels[1].volume);
        Assert.Equal(0f, AmbienceZoneManager.instance.ambienceChannels[0].volume);

        World.Run("look Connector_2_3", "wait 6");
        AmbienceZone well = World.Get<AmbienceZone>("Well");
        Assert.True(World.Get<AudioSource>("Well").isPlaying);
        // After 6 s the well plays at 1 - 1/3, about 0.67, compared to one decimal.
        Assert.Equal(1f - 1f / 3f, well.volume, 1);
    }
}
