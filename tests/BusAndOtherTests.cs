using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Game;

public class BusAndOtherTests
{
    /// <summary>A bus level as its scene holds it: the bus (tagged Player, with doors), the script on it, passengers and hidden markers.</summary>
    static T BusLevel<T>(out GameObject bus) where T : MonoBehaviour
    {
        Fresh();
        bus = new GameObject("bus") { tag = "Player" };
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<BoxCollider>();
        new GameObject("Door1").transform.position = new Vector3(-2, 0, 0);
        new GameObject("Door2").transform.position = new Vector3(2, 0, 0);
        var script = bus.AddComponent<T>();
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            var o = new GameObject(field.Name);
            if (field.FieldType == typeof(PassengerScript))
            {
                o.AddComponent<Animation>();
                var passenger = o.AddComponent<PassengerScript>();
                passenger.busDoor = new Transform[2];
                passenger.speedMoving = 2;
                field.SetValue(script, passenger);
            }
            else
            {
                o.SetActive(false);
                field.SetValue(script, o);
            }
        }
        Engine.RunFrames(1);
        return script;
    }

    static void Stop(GameObject bus, string tag) => Drive(bus, tag, 1);

    static bool Gone(string name) => !Engine.objects.Any(o => o.name == name);

    [Fact]
    public void PassengerWalksToTheNearerDoorAndBoards()
    {
        Fresh();
        var bus = new GameObject("bus") { tag = "Player" };
        bus.AddComponent<Rigidbody>().velocity = new Vector3(5, 1, 5);
        new GameObject("Door1").transform.position = new Vector3(-2, 0, 0);
        new GameObject("Door2").transform.position = new Vector3(2, 0, 0);
        var rider = new GameObject("rider");
        rider.transform.position = new Vector3(10, 0, 0);
        var walk = rider.AddComponent<Animation>();
        var passenger = rider.AddComponent<PassengerScript>();
        passenger.busDoor = new Transform[2];
        passenger.speedMoving = 2;
        Engine.RunFrames(1);
        Assert.Equal(1, passenger.moveToward);
        Assert.Equal("maleWalk", walk.lastPlayed);
        Assert.Equal(new Vector3(0, 1, 0), bus.GetComponent<Rigidbody>().velocity);
        Assert.True(rider.transform.position.x < 10);
        Engine.RunSeconds(2.9f);
        Assert.True(rider.activeSelf);
        Engine.RunSeconds(0.2f);
        Assert.True(passenger.inBus);
        Assert.False(rider.activeSelf);
        Assert.Equal(bus.transform, rider.transform.parent);
    }

    [Fact]
    public void FirstBusLevelDropsThenCompletesAndItsMarkerGoesAfter3s()
    {
        var level = BusLevel<PlayerCollision_1>(out var bus);
        Assert.False(level.male.enabled);
        Stop(bus, "level1start");
        Assert.True(level.male.enabled);
        Stop(bus, "level1end");
        Assert.True(level.d.activeSelf && level.drop.enabled);
        Engine.RunSeconds(1.9f);
        Assert.False(level.LevelComplete.activeSelf);
        Engine.RunSeconds(0.2f);
        Assert.True(level.LevelComplete.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Time.timeScale = 1;
        Engine.RunSeconds(0.8f);
        Assert.False(Gone("d"));
        Engine.RunSeconds(0.2f);
        Assert.True(Gone("d"));
        Stop(bus, "fl");
        Assert.True(level.LevelFailed.activeSelf);
    }

    [Theory]
    [InlineData(typeof(PlayerCollision_2), "Level2.1 Level2.2 Level2.3")]
    [InlineData(typeof(PlyerCollision_6), "FLevel1 FLevel1.1 FLevel1.2")]
    [InlineData(typeof(PlayerCollision_7), "FLevel2 FLevel2.1 FLevel2.2 Flevel2.3")]
    [InlineData(typeof(PlayerCollision_8), "FLevel3 FLevel3.1 FLevel3.2 FLevel3.3")]
    [InlineData(typeof(PlayerCollision_9), "s FLevel3 FLevel3.1 FLevel3.2 FLevel3.3")]
    [InlineData(typeof(PlayerCollision_10), "s FLevel3 FLevel3.1 FLevel3.2 FLevel3.3 stop stopf")]
    [InlineData(typeof(NewBehaviourScript), "Level4 Level4.1 Level4.2 Level4.3 Level4.4")]
    [InlineData(typeof(NewBehaviourScript1), "Level5 Level5.1 Level5.2 Level5.3 Level5.4 Level5.5 Level5.6")]
    [InlineData(typeof(NewBehaviourScript2), "Level3 Level3.1 Level3.2 Level3.3")]
    public void BusStopsBoardPassengersShowMarkersAndCompleteTheLevel(Type type, string stops)
    {
        var level = (MonoBehaviour)typeof(BusAndOtherTests).GetMethod(nameof(BusLevel), BindingFlags.NonPublic | BindingFlags.Static)
            .MakeGenericMethod(type).Invoke(null, new object[] { null });
        var bus = level.gameObject;
        var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(f => f.GetValue(level)).ToList();
        var passengers = fields.OfType<PassengerScript>().ToList();
        Assert.Contains(passengers, p => !p.enabled);
        var last = stops.Split(' ').Last();
        foreach (var stop in stops.Split(' '))
        {
            var markers = Engine.objects.Where(o => o.activeSelf && o.name.StartsWith("d")).ToList();
            Stop(bus, stop);
            var shown = Engine.objects.Where(o => o.activeSelf && o.name.StartsWith("d")).Except(markers).ToList();
            Assert.True(shown.Any() || stop == stops.Split(' ')[0], stop);
            Engine.RunSeconds(stop == last ? 1.9f : 2.1f);
            Assert.False(((GameObject)type.GetField("LevelComplete").GetValue(level)).activeSelf);
            Assert.True(shown.All(m => Gone(m.name)) || stop == last, stop);
        }
        Engine.RunSeconds(0.2f);
        Assert.True(((GameObject)type.GetField("LevelComplete").GetValue(level)).activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.All(passengers, p => Assert.True(p.enabled && p.inBus && p.transform.parent == bus.transform));
        Assert.All(fields.OfType<GameObject>().Where(o => o.name.StartsWith("d")), m => Assert.True(Gone(m.name), m.name));
    }

    [Fact]
    public void FailTriggerFailsTheLevel()
    {
        Fresh();
        var failed = new GameObject("failed");
        failed.SetActive(false);
        var vehicle = new GameObject("vehicle");
        vehicle.AddComponent<BoxCollider>();
        vehicle.AddComponent<LevelFailed>().Levelfailed = failed;
        Drive(vehicle, "fl", 1);
        Assert.True(failed.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CanvasButtonsPauseResumeAndLoadScenes()
    {
        Fresh();
        for (int n = 0; n <= 2; n++)
        {
            Engine.RegisterScene(n, () =>
            {
                var canvas = new GameObject("canvas").AddComponent<CanvasControl>();
                canvas.PausePanel = new GameObject("PausePanel");
                canvas.PausePanel.SetActive(false);
            });
        }
        Engine.LoadScene(0);
        Engine.RunFrames(1);
        var control = Script<CanvasControl>();
        control.Pause();
        Assert.True(Shown("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        control.Resume();
        Assert.False(Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        control.Pause();
        control.Restart();
        Engine.RunFrames(1);
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Script<CanvasControl>().Main_Menu();
        Engine.RunFrames(1);
        Assert.Equal(1, Application.loadedLevel);
        Script<CanvasControl>().Next();
        Engine.RunFrames(1);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void PowerupGivesPowerPlaysItsSoundAndGoes()
    {
        Fresh();
        Powerup.power = 0;
        var pickup = new GameObject("pickup");
        pickup.AddComponent<BoxCollider>();
        var speaker = pickup.AddComponent<AudioSource>();
        var powerup = pickup.AddComponent<Powerup>();
        powerup.powersound = new AudioClip { name = "power" };
        powerup.powerrr = pickup;
        var player = new GameObject("player") { tag = "Player" };
        player.AddComponent<BoxCollider>();
        player.transform.position = new Vector3(50, 0, 0);
        Engine.RunFrames(1);
        Assert.Equal(new[] { "Engin Power : 0 %" }, GUI.labels);
        Assert.NotEqual(Vector3.forward, pickup.transform.rotation * Vector3.forward);
        player.transform.position = pickup.transform.position;
        Engine.RunFrames(1);
        Assert.Equal(10, Powerup.power);
        Assert.Equal("power", speaker.lastPlayed.name);
        Assert.True(Gone("pickup"));
    }

    [Fact]
    public void RotateAndRotationSpinAboutZEveryFrame()
    {
        Fresh();
        var rotate = new GameObject("rotate").AddComponent<Rotate>();
        rotate.speed = 45;
        var rotation = new GameObject("rotation").AddComponent<Rotation>();
        rotation.sp = 45;
        Engine.RunFrames(2);
        Assert.Equal(0f, rotate.transform.up.y, 3);
        Assert.Equal(0f, rotation.transform.up.y, 3);
        Assert.Equal(-1f, rotate.transform.up.x, 3);
        Assert.Equal(-1f, rotation.transform.up.x, 3);
    }

    [Fact]
    public void TruckHitPlaysTheDeathAndGoesAfter5s()
    {
        Fresh();
        var victim = new GameObject("victim");
        victim.AddComponent<BoxCollider>();
        var animation = victim.AddComponent<Animation>();
        victim.AddComponent<dieanim>();
        var truck = new GameObject("truck") { tag = "Truck" };
        truck.AddComponent<BoxCollider>();
        Engine.RunFrames(1);
        Assert.Equal("Daying_on_belt", animation.lastPlayed);
        Engine.RunSeconds(4.9f);
        Assert.False(Gone("victim"));
        Engine.RunSeconds(0.2f);
        Assert.True(Gone("victim"));
    }

    [Fact]
    public void AnyTriggerPutsOutActiveFiresAndCompletes()
    {
        Fresh();
        var fire = new GameObject("fire") { tag = "Fire" };
        var goal = new GameObject("goal");
        goal.AddComponent<BoxCollider>().isTrigger = true;
        var detection = goal.AddComponent<colldetection>();
        detection.LevelCompleted = new GameObject("complete");
        detection.LevelCompleted.SetActive(false);
        var truck = new GameObject("truck");
        truck.AddComponent<BoxCollider>();
        Engine.RunFrames(1);
        Assert.False(fire.activeSelf);
        Assert.True(detection.LevelCompleted.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SoundPlaysItsClipsOnSchedule()
    {
        Fresh();
        var speaker = new GameObject("speaker").AddComponent<AudioSource>();
        var player = speaker.gameObject.AddComponent<sound>();
        var clips = Enumerable.Range(1, 7).Select(n => new AudioClip { name = "clip" + n }).ToArray();
        for (int n = 0; n < 7; n++)
        {
            typeof(sound).GetField("clip" + (n + 1)).SetValue(player, clips[n]);
        }
        float now = 0;
        foreach (var (at, clip) in new[] { 2, 12, 32, 62, 102, 152, 212 }.Zip(clips))
        {
            Engine.RunSeconds(at - now - 0.1f);
            Assert.NotEqual(clip, speaker.lastPlayed);
            Engine.RunSeconds(0.2f);
            Assert.Equal(clip, speaker.lastPlayed);
            now = at + 0.1f;
        }
    }

    [Fact]
    public void ClickedBuildingIsTheOneSelected()
    {
        Fresh();
        var house = new GameObject("house").AddComponent<Residential>();
        var shop = new GameObject("shop").AddComponent<Residential>();
        Engine.RunFrames(1);
        Engine.SendMessage(house.gameObject, "OnMouseDown");
        Engine.RunFrames(1);
        Assert.Equal(Color.green, house.GetComponent<Renderer>().material.color);
        Assert.Equal(Color.white, shop.GetComponent<Renderer>().material.color);
        Engine.SendMessage(shop.gameObject, "OnMouseDown");
        Engine.RunFrames(1);
        Assert.Equal(Color.green, shop.GetComponent<Renderer>().material.color);
        Assert.Equal(Color.white, house.GetComponent<Renderer>().material.color);
    }
}
