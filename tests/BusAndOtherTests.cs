/*
 * Runs the game's scenes on the Engine stub and checks what their scripts do. Each test opens a
 * scene by build index with Open, passes trigger names to Drive, and advances simulated time by
 * frames or seconds. It then asserts on objects, scripts, GUI labels and Time.timeScale. Timed
 * events are checked from both sides, 0.1 s or so before and after the expected moment, so a short
 * window pins each one. Time.timeScale, GUI.labels and Powerup.power are static, so their values
 * carry from one call to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class BusAndOtherTests
{
    [Fact]
    public void PassengerWalksToTheNearerDoorHoldsTheBusAndBoards()
    {
        Open(2);
        var bus = Obj("bus");
        // The velocity is set sideways on purpose: one frame after level1start it must read (0, 1,
        // 0), so starting the level clears x and z but keeps y.
        bus.GetComponent<Rigidbody>().velocity = new Vector3(5, 1, 5);
        var male = Script<PlayerCollision_1>().male;
        Drive("level1start");
        Engine.RunFrames(1);
        Assert.Equal(1, male.moveToward);
        Assert.Equal("maleWalk", male.GetComponent<Animation>().lastPlayed);
        Assert.Equal(new Vector3(0, 1, 0), bus.GetComponent<Rigidbody>().velocity);
        Assert.True(male.transform.position.z < 3);
        // At 0.4 s he is still walking and is active; by 0.7 s he has boarded, so boarding falls
        // in that window.
        Engine.RunSeconds(0.4f);
        Assert.True(male.gameObject.activeSelf);
        Engine.RunSeconds(0.3f);
        Assert.True(male.inBus);
        Assert.False(male.gameObject.activeSelf);
        Assert.Equal(bus.transform, male.transform.parent);
        // The seat is a world position. The stub's Transform.position setter passes each change of
        // the bus's position on to its children, so ending the level must leave him 30 units
        // further along x, to three decimals.
        var seat = male.transform.position;
        Drive("level1end");
        Assert.Equal(seat.x + 30, male.transform.position.x, 3);
    }

    [Fact]
    public void FirstBusLevelDropsThenCompletesAndItsMarkerGoesAfter3s()
    {
        Open(2);
        var level = Script<PlayerCollision_1>();
        Assert.False(level.male.enabled);
        Drive("level1start");
        Assert.True(level.male.enabled);
        Drive("level1end");
        Assert.True(level.d.activeSelf && level.drop.enabled);
        // Running 1.9 s and then 0.2 s pins LevelComplete to between 1.9 and 2.1 s after
        // level1end.
        Engine.RunSeconds(1.9f);
        Assert.False(level.LevelComplete.activeSelf);
        Engine.RunSeconds(0.2f);
        Assert.True(level.LevelComplete.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Completion left timeScale at 0, and Time.deltaTime is the frame step times timeScale, so
        // timers would not advance unless it is set back.
        Time.timeScale = 1;
        // Counting the 2.1 s already run, marker d must still exist at 2.9 s and be gone by 3.1 s.
        Engine.RunSeconds(0.8f);
        Assert.False(Gone("d"));
        Engine.RunSeconds(0.2f);
        Assert.True(Gone("d"));
        // A fail trigger after completion must still show the failed panel.
        Drive("fl");
        Assert.True(level.LevelFailed.activeSelf);
    }

    [Theory]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    [InlineData(10)]
    [InlineData(11)]
    public void BusStopsBoardPassengersShowMarkersAndCompleteTheLevel(int scene)
    {
        Open(scene);
        // busLevels starts at scene 2, hence the offset. A plan is a space-separated list of
        // stops, each a trigger name, optionally followed by a colon and comma-separated passenger
        // field names. For example, "s1 s2:a,b" gives stops s1 and s2 and riders a and b.
        var (type, plan) = Scenes.busLevels[scene - 2];
        var level = Obj("bus").GetComponent(type);
        // Stops named fl are dropped, so the fail trigger is never driven here.
        var stops = plan.Split(' ').Select(s => s.Split(':')).Where(s => s[0] != "fl").ToList();
        // Riders are read by reflection from public fields of the level script with those names.
        var riders = stops.Where(s => s.Length > 1).SelectMany(s => s[1].Split(',')).Select(n => (PassengerScript)type.GetField(n).GetValue(level)).ToList();
        foreach (var stop in stops)
        {
            // This snapshot is taken before the stop. The objects active afterwards minus this
            // snapshot are the markers this stop showed. Except compares by reference, since the
            // stub's Object keeps default equality.
            var markers = Engine.objects.Where(o => o.activeSelf && o.name.StartsWith("d")).ToList();
            Drive(stop[0]);
            var shown = Engine.objects.Where(o => o.activeSelf && o.name.StartsWith("d")).Except(markers).ToList();
            // Every stop after the first must show at least one marker.
            Assert.True(shown.Any() || stop == stops[0], stop[0]);
            // The last stop waits only 1.9 s, so LevelComplete can be seen still absent; the 0.2 s
            // after the loop brings it to 2.1 s. Earlier stops wait 2.1 s, by which time their own
            // markers must be gone.
            Engine.RunSeconds(stop == stops.Last() ? 1.9f : 2.1f);
            Assert.False(Shown("LevelComplete"));
            Assert.True(shown.All(m => Gone(m.name)) || stop == stops.Last(), stop[0]);
        }
        Engine.RunSeconds(0.2f);
        Assert.True(Shown("LevelComplete"));
        Assert.Equal(0, Time.timeScale);
        Assert.All(riders, p => Assert.True(p.inBus && p.transform.parent == level.transform));
        // The name of every field of the level script that begins with d is passed to Gone and
        // must count as gone.
        Assert.All(type.GetFields().Where(f => f.Name.StartsWith("d")), f => Assert.True(Gone(f.Name), f.Name));
    }

    [Fact]
    public void FailTriggerFailsTheLevel()
    {
        Open(1);
        Drive("fl");
        Assert.True(Shown("Levelfailed"));
        // Failing, unlike completing, leaves timeScale at 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CanvasButtonsPauseResumeAndLoadScenes()
    {
        Open(2);
        var control = Script<CanvasControl>();
        control.Pause();
        Assert.True(Shown("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        control.Resume();
        Assert.False(Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Drive("level1start");
        control.Pause();
        // Application.LoadLevel takes effect only at the end of a frame, so one frame is run
        // before loadedLevel, the bus and the panel are checked.
        control.Restart();
        Engine.RunFrames(1);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(Vector3.zero, Obj("bus").transform.position);
        Assert.False(Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Drive("level1start");
        // The script is fetched again after the reload. Next from scene 2 is expected to load
        // scene 2 once more.
        Script<CanvasControl>().Next();
        Engine.RunFrames(1);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(Vector3.zero, Obj("bus").transform.position);
        Script<CanvasControl>().Main_Menu();
        Engine.RunFrames(1);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void PowerupGivesPowerPlaysItsSoundAndGoes()
    {
        Open(2);
        var pickup = Obj("Pickup");
        // GUI.labels holds the labels drawn in the last frame, so this reads the current power
        // readout, matched exactly as the script writes it.
        Assert.Contains("Engin Power : 0 %", GUI.labels);
        // Forward no longer maps to itself, so the pickup is not at the identity rotation.
        Assert.NotEqual(Vector3.forward, pickup.transform.rotation * Vector3.forward);
        Drive("Pickup");
        Assert.Equal(10, Powerup.power);
        Assert.Contains("Engin Power : 10 %", GUI.labels);
        Assert.Equal("powersound", pickup.GetComponent<AudioSource>().lastPlayed.name);
        Assert.True(Gone("Pickup"));
    }

    [Fact]
    public void RotateAndRotationSpinAboutZEveryFrame()
    {
        Open(2);
        var pickup = Obj("Pickup");
        // The Powerup script is turned off and the rotation is set to identity, so the turn is
        // counted from zero.
        pickup.GetComponent<Powerup>().enabled = false;
        pickup.transform.rotation = Quaternion.identity;
        Engine.RunFrames(18);
        // An up.x of -1 means a total turn of 90° about z, modulo 360. Euler(0, 0, 90) maps up (0,
        // 1, 0) to (-1, 0, 0), which 18 frames of 5° each would give.
        Assert.Equal(-1f, pickup.transform.up.x, 3);
        Open(12);
        Engine.RunFrames(17);
        Assert.Equal(-1f, Obj("sign").transform.up.x, 3);
        Assert.Equal(0f, Obj("sign").transform.up.y, 3);
    }

    [Fact]
    public void TruckHitPlaysTheDeathAndGoesAfter5s()
    {
        Open(12);
        var animation = Obj("walker").GetComponent<Animation>();
        Drive("Walker");
        Assert.Equal("Daying_on_belt", animation.lastPlayed);
        // Running 4.9 s and then 0.2 s more pins the removal of walker to between 4.9 and 5.1 s
        // after the hit.
        Engine.RunSeconds(4.9f);
        Assert.False(Gone("walker"));
        Engine.RunSeconds(0.2f);
        Assert.True(Gone("walker"));
    }

    [Fact]
    public void GoalPutsOutActiveFiresAndCompletes()
    {
        Open(12);
        Assert.True(Shown("fire"));
        Drive("Finish");
        Assert.False(Shown("fire"));
        Assert.True(Shown("LevelCompleted"));
        // Reaching the goal freezes time, as other completions do.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SoundPlaysItsClipsOnSchedule()
    {
        Open(2);
        Script<countdown>().startTimer(300);
        var speaker = Obj("music").GetComponent<AudioSource>();
        float now = 0;
        // Clip n is due the nth of these seconds after startTimer. Each pass stops 0.1 s short and
        // then steps 0.2 s past. The first pass runs 1.9 s, sees no clip1, then reaches 2.1 s, so
        // now is 2.1. The second runs 12 − 2.1 − 0.1 = 9.8 s, reaching 11.9 s.
        foreach (var (at, n) in new[] { 2, 12, 32, 62, 102, 152, 212 }.Select((at, i) => (at, i + 1)))
        {
            Engine.RunSeconds(at - now - 0.1f);
            // The null-conditional is needed because before the first clip nothing may have
            // played.
            Assert.NotEqual("clip" + n, speaker.lastPlayed?.name);
            Engine.RunSeconds(0.2f);
            Assert.Equal("clip" + n, speaker.lastPlayed.name);
            now = at + 0.1f;
        }
    }

    [Fact]
    public void ClickedBuildingIsTheOneSelected()
    {
        Open(12);
        // OnMouseDown is sent as a click would send it, and a frame is run before the colours are
        // read.
        Engine.SendMessage(Obj("house"), "OnMouseDown");
        Engine.RunFrames(1);
        Assert.Equal(Color.green, Obj("house").GetComponent<Renderer>().material.color);
        Assert.Equal(Color.white, Obj("shop").GetComponent<Renderer>().material.color);
        // Only the building clicked last stays green; clicking shop turns house back to white.
        Engine.SendMessage(Obj("shop"), "OnMouseDown");
        Engine.RunFrames(1);
        Assert.Equal(Color.green, Obj("shop").GetComponent<Renderer>().material.color);
        Assert.Equal(Color.white, Obj("house").GetComponent<Renderer>().material.color);
    }
}
