using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as Unity's scene files hold them: 0 the menu, 1 the gameplay scene, 2-11 the bus
/// levels and 12 the truck scene. A builder makes one object for each name that the scripts' public
/// fields refer to (shared by every script that names it), hides what the scene starts hidden, and
/// puts the real scripts on them.
/// </summary>
public static class Scenes
{
    /// <summary>Fields that name, under another name, an object that another script refers to.</summary>
    static readonly Dictionary<string, string> sameAs = new Dictionary<string, string>
    {
        ["level_panal"] = "Levels", ["BackCam"] = "back_camera", ["MainCam"] = "rccMainCamera",
        ["MainCamera"] = "rccMainCamera", ["Plough2"] = "Cultivator", ["Drill2"] = "seedDrill", ["Sprayer2"] = "sprayTank",
        ["Tanker2"] = "waterTank", ["Tractor"] = "tractor", ["Plough1"] = "wholeTractor1", ["Drill1"] = "wholeTractor2",
        ["Tanker1"] = "wholeTractor3", ["Sprayer1"] = "wholeTractor4",
    };

    /// <summary>The tags of the gameplay scene's single triggers that the tractors' scripts react to.</summary>
    static readonly string[] triggerTags = "AC AD AS AT ATR LEV8 Cul Unc Uncul stop g fl Load3".Split(' ');

    /// <summary>The bus levels, scenes 2-11: the script on the bus, then its stops in the order driven, each with the passengers that wait there.</summary>
    public static readonly (Type script, string stops)[] busLevels =
    {
        (typeof(PlayerCollision_1), "level1start:male level1end:drop fl"),
        (typeof(PlayerCollision_2), "Level2.1:male_1pick Level2.2:female_1pick Level2.3:female_1drop fl"),
        (typeof(NewBehaviourScript2), "Level3:f1 Level3.1:m1 Level3.2:m2,f2 Level3.3"),
        (typeof(NewBehaviourScript), "Level4:m1 Level4.1:f1 Level4.2:m2,m3 Level4.3:f2,m4 Level4.4"),
        (typeof(NewBehaviourScript1), "Level5:f1 Level5.1:m1 Level5.2:m2 Level5.3:f2,m3 Level5.4:m5,m4 Level5.5:m6,f3 Level5.6"),
        (typeof(PlyerCollision_6), "FLevel1:m1 FLevel1.1:f1 FLevel1.2"),
        (typeof(PlayerCollision_7), "FLevel2:f1 FLevel2.1:m1 FLevel2.2:f2,m2 Flevel2.3"),
        (typeof(PlayerCollision_8), "FLevel3:f1 FLevel3.1:m1 FLevel3.2:f2,m2 FLevel3.3"),
        (typeof(PlayerCollision_9), "s:m3,m4 FLevel3:f1 FLevel3.1:m1 FLevel3.2:f2,m2 FLevel3.3"),
        (typeof(PlayerCollision_10), "s:m3,m4 FLevel3:f1 FLevel3.1:m1 FLevel3.2:f2,m2 FLevel3.3:m5 stop:f3,m6 stopf"),
    };

    static Dictionary<string, GameObject> named;
    static HashSet<string> hidden;
    static readonly List<GameObject> vehicles = new List<GameObject>();

    public static void Register(Action opened = null)
    {
        Engine.RegisterScene(0, () => { Menu(); opened?.Invoke(); });
        Engine.RegisterScene(1, () => { Gameplay(); opened?.Invoke(); });
        for (int n = 0; n < busLevels.Length; n++)
        {
            var level = busLevels[n];
            Engine.RegisterScene(n + 2, () => { BusLevel(level.script, level.stops); opened?.Invoke(); });
        }
        Engine.RegisterScene(12, () => { Truck(); opened?.Invoke(); });
    }

    /// <summary>Moves the scene's vehicle that shows into the first showing object tagged tag that has a collider; says what is missing.</summary>
    public static string Drive(string tag)
    {
        var vehicle = vehicles.FirstOrDefault(v => v.activeInHierarchy);
        var target = GameObject.FindGameObjectsWithTag(tag).FirstOrDefault(o => o.GetComponent<Collider>() != null);
        if (vehicle == null)
        {
            return "nothing to drive here";
        }
        if (target == null)
        {
            return "no such trigger: " + tag;
        }
        vehicle.transform.position = target.transform.position;
        return null;
    }

    static void Menu()
    {
        Begin("Levels controlSel Quit quit videoDlg novideoText morePanel lading tractorSelection blueTractor orangeTractor LeftNBtn s2 "
            + "greentick bluetick orangetick GreenGlow BlueGlow OrangeGlow RewardedPanel noVideoText");
        // The level list holds the buttons of levels 1-15, then the locks of levels 2-15: level n's lock is child n + 13.
        var levels = Get("Levels");
        for (int n = 1; n <= 15; n++)
        {
            new GameObject("Level" + n).transform.parent = levels.transform;
        }
        for (int n = 2; n <= 15; n++)
        {
            new GameObject("Lock" + n).transform.parent = levels.transform;
        }
        var canvas = new GameObject("Canvas");
        Put<MainMenu>(canvas, menu => menu.lockImages = Enumerable.Range(15, 9).Select(i => levels.transform.GetChild(i).gameObject).ToArray());
        Put<level_lock>(canvas);
        Put<PurchaseHandler>(canvas);
        Put<Loading>(Get("lading"));
    }

    static void Gameplay()
    {
        Begin("controlSel Pause q1 q2 q3 q4 h1 h2 h3 h4 wholeTractor1 wholeTractor2 wholeTractor3 wholeTractor4 rccMainCamera "
            + "LeftCamera RightCamera TopCamera AttachCult cultivateFarm attachSeed sowSeed attachWater spreadWater attachSprayer sprayField "
            + "reachFarm harvestCrop loadHarvest sellCrop Cultivator seedDrill waterTank sprayTank reachText LevelFailPanel rewardedPanel "
            + "novideoText Failed Complete f1 f2 f3 f4 f5 f6 f7 levelComp com l Fail Levelcomplete Levelfailed complete pic pic2 pic3 pic4 pic5 "
            + "wheetOntroly wheetintroly2 wheetintroly3 Trolley1 TracTrolley8 Cultivate hideCultivate "
            + "levelCompCube Cube1 Cultivator1 CultivateButton foutain");
        Get("GreenCube1").AddComponent<MeshRenderer>();
        Get("GreenCube2").AddComponent<MeshRenderer>();
        Get("refPoint").transform.position = new Vector3(0, 0, -20);
        var field = Get("field");
        field.transform.position = new Vector3(0, 0, 100);
        var box = field.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(40, 10, 40);
        for (int i = 0; i < triggerTags.Length; i++)
        {
            Trigger(triggerTags[i], triggerTags[i] == "Cul" ? new Vector3(0, 0, 82) : new Vector3(10 * (i + 1), 0, -100), triggerTags[i] + " trigger");
        }
        // The field holds what the counting scripts count, each piece in its own place: 55 "comp"
        // pieces, the 81 "Comp" cubes that LevelComplete hides and 100 "HR" crops.
        var cubes = new List<GameObject>();
        int k = 0;
        foreach (var (tag, count) in new[] { ("comp", 55), ("Comp", 81), ("HR", 100) })
        {
            for (int i = 0; i < count; i++, k++)
            {
                var piece = Trigger(tag, new Vector3(2 * (k % 18) - 17, 0, 86 + 2 * (k / 18)), (tag == "Comp" ? "LevelCube" : tag) + (i + 1));
                if (tag == "Comp")
                {
                    cubes.Add(piece);
                }
            }
        }
        var game = new GameObject("GamePlay");
        Put<GamePlayTractor>(game);
        Put<LevelSelection>(game);
        Put<TimerTest>(game);
        Put<CameraChange>(game);
        Put<PurchaseHandler>(game);
        Put<Fountain_Move>(Get("q4"));
        Put<SoundController>(Get("Pause"));
        Put<musicONOFF>(Get("controlSel"));
        var arrow = Get("Arrow");
        arrow.transform.position = new Vector3(0, 5, 0);
        Get("checkpoint").transform.position = new Vector3(50, 0, 50);
        Put<ArrowMovement>(arrow, a => a.CheckPoints = new[] { Get("checkpoint").transform });
        var terrain = Get("terrain").AddComponent<Terrain>();
        terrain.terrainData = new TerrainData { alphamapResolution = 2, alphamapLayers = 3 };
        terrain.terrainData.SetAlphamaps(0, 0, new float[,,] { { { 0.2f, 0.5f, 0.3f }, { 0.1f, 0.2f, 0.7f } }, { { 0, 1, 0 }, { 0.5f, 0.5f, 0 } } });
        Put<TerrainTextureChanger>(terrain.gameObject);
        // One vehicle drives at a time: the tractor, the assembled tractor that an attach shows (the
        // one the next level starts with), or the vehicle that a level's own group holds.
        foreach (var name in "tractor wholeTractor1 wholeTractor2 wholeTractor3 wholeTractor4 wholeTractor5 Trolley1 TracTrolley8 tractor12 tractor14 tractor15".Split(' '))
        {
            var tractor = Vehicle(name);
            Put<TractorAttach>(tractor);
            Put<Field>(tractor);
            Put<GasButton>(tractor);
            Put<Spray>(tractor);
            Put<galvazo>(tractor);
            Put<LevelCompleteTractor>(tractor);
            Put<LevelComplete>(tractor, s => s.Cubes = cubes.ToArray());
            Put<LevelFailed>(tractor);
            Put<Harvest>(tractor);
            Put<wheetload>(tractor);
            Put<LandCultivateByIn>(tractor, s => s.tractor = tractor);
        }
        foreach (var (group, vehicle) in new[] { ("Lev_5", "wholeTractor5"), ("Lev_7", "tractor12"), ("Lev_9", "tractor14"), ("Lev_10", "tractor15") })
        {
            Get(vehicle).transform.parent = Get(group).transform;
        }
        foreach (var panel in "l com complete Levelcomplete levelComp".Split(' '))
        {
            Put<level_unlock>(Get(panel));
        }
    }

    /// <summary>A bus level: the bus with its doors and script, the passengers at their stops, one trigger a stop, and the level's HUD, power-up, music and camera.</summary>
    static void BusLevel(Type script, string stops)
    {
        var fields = script.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        Begin(string.Join(" ", fields.Where(f => f.FieldType == typeof(GameObject)).Select(f => f.Name)) + " PausePanel LevelFailed");
        var bus = Vehicle("bus");
        bus.tag = "Player";
        bus.AddComponent<Rigidbody>();
        Get("Door1").transform.position = new Vector3(-2, 0, 0);
        Get("Door2").transform.position = new Vector3(2, 0, 0);
        Get("Door1").transform.parent = Get("Door2").transform.parent = bus.transform;
        // The road runs along x: the power-up, then a stop every 30 units. Passengers wait beside
        // their stop; those whom no stop calls stand at the last one.
        var waiting = new Dictionary<string, Vector3>();
        var stopList = stops.Split(' ');
        for (int n = 0; n < stopList.Length; n++)
        {
            var stop = stopList[n].Split(':');
            Trigger(stop[0], new Vector3(30 * (n + 1), 0, 0));
            foreach (var (name, i) in stop.Skip(1).SelectMany(s => s.Split(',')).Select((name, i) => (name, i)))
            {
                waiting[name] = new Vector3(30 * (n + 1) + 3, 0, 3 + 1.5f * i);
            }
        }
        foreach (var field in fields.Where(f => f.FieldType == typeof(PassengerScript)))
        {
            var passenger = Get(field.Name);
            passenger.transform.position = waiting.TryGetValue(field.Name, out var at) ? at : new Vector3(30 * stopList.Length, 0, -5);
            passenger.AddComponent<Animation>();
            var walker = passenger.AddComponent<PassengerScript>();
            walker.busDoor = new Transform[2];
            walker.speedMoving = 2;
            walker.enabled = false;
        }
        Put(bus, script);
        var pickup = Get("Pickup");
        pickup.tag = "Pickup";
        pickup.transform.position = new Vector3(15, 0, 0);
        pickup.AddComponent<BoxCollider>();
        pickup.AddComponent<AudioSource>();
        Put<Powerup>(pickup, p => p.powerrr = pickup);
        Put<Rotate>(pickup);
        Put<CanvasControl>(Get("Canvas"));
        var text = Get("countdown").AddComponent<Text>();
        Put<countdown>(text.gameObject, c => c.mytext = text);
        Put<timerClass>(Get("timer"), t =>
        {
            t.timer = 60;
            t.guiskin = new GUISkin { customStyles = new GUIStyle[7] };
        });
        Get("music").AddComponent<AudioSource>();
        Put<sound>(Get("music"));
        Get("camera").transform.position = new Vector3(0, 0, -10);
        Put<CameraFollow2D>(Get("camera"), c => c.target = bus.transform);
    }

    /// <summary>Scene 12: the truck, a walker on its road, a fire and the goal zone, two buildings and a spinning sign.</summary>
    static void Truck()
    {
        Begin("LevelCompleted");
        Vehicle("truck").tag = "Truck";
        var walker = Get("walker");
        walker.tag = "Walker";
        walker.transform.position = new Vector3(15, 0, 0);
        walker.AddComponent<BoxCollider>();
        walker.AddComponent<Animation>();
        Put<dieanim>(walker);
        Get("fire").tag = "Fire";
        Put<colldetection>(Trigger("Finish", new Vector3(30, 0, 0), "goal"));
        Put<Residential>(Get("house"));
        Put<Residential>(Get("shop"));
        Put<Rotation>(Get("sign"));
    }

    static void Begin(string startHidden)
    {
        named = new Dictionary<string, GameObject>();
        hidden = new HashSet<string>(startHidden.Split(' '));
        vehicles.Clear();
    }

    static GameObject Get(string name)
    {
        name = sameAs.TryGetValue(name, out var other) ? other : name;
        if (!named.TryGetValue(name, out var o))
        {
            named[name] = o = new GameObject(name);
            o.SetActive(!hidden.Contains(name));
        }
        return o;
    }

    /// <summary>A vehicle that `drive` moves: a solid box.</summary>
    static GameObject Vehicle(string name)
    {
        var vehicle = Get(name);
        vehicle.AddComponent<BoxCollider>();
        vehicles.Add(vehicle);
        return vehicle;
    }

    static GameObject Trigger(string tag, Vector3 at, string name = null)
    {
        var trigger = new GameObject(name ?? tag) { tag = tag };
        trigger.transform.position = at;
        trigger.AddComponent<BoxCollider>().isTrigger = true;
        return trigger;
    }

    static void Put<T>(GameObject on, Action<T> set = null) where T : MonoBehaviour => Put(on, typeof(T), s => set?.Invoke((T)s));

    /// <summary>
    /// Puts a script on an object, then fills each of its empty public fields with the object of that
    /// name, or with a sound clip of that name.
    /// </summary>
    static void Put(GameObject on, Type type, Action<Component> set = null)
    {
        var script = on.AddComponent(type);
        set?.Invoke(script);
        foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, Get(field.Name));
            }
            else if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(script, new AudioClip { name = field.Name });
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                var o = Get(field.Name);
                field.SetValue(script, o.GetComponent(field.FieldType) ?? o.AddComponent(field.FieldType));
            }
        }
    }
}
