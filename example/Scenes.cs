using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes as Unity's scene files hold them: 0 the menu, 1 the gameplay scene. A
/// builder makes one object for each name that the scripts' public fields refer to (shared by every
/// script that names it), hides what the scene starts hidden, and puts the real scripts on them.
/// </summary>
public static class Scenes
{
    /// <summary>Fields that name, under another name, an object that another script refers to.</summary>
    static readonly Dictionary<string, string> sameAs = new Dictionary<string, string>
    {
        ["level_panal"] = "Levels", ["BackCam"] = "back_camera", ["MainCam"] = "rccMainCamera",
        ["MainCamera"] = "rccMainCamera", ["Plough2"] = "Cultivator", ["Drill2"] = "seedDrill", ["Sprayer2"] = "sprayTank",
        ["Tanker2"] = "waterTank",
    };

    /// <summary>The tags of the triggers that the tractors' scripts react to.</summary>
    public static readonly string[] triggerTags = "AC AD AS AT ATR LEV8 Cul Unc Uncul stop g comp Comp fl HR Load3".Split(' ');

    static Dictionary<string, GameObject> named;
    static HashSet<string> hidden;

    public static void Register(Action opened = null)
    {
        Engine.RegisterScene(0, () => { Menu(); opened?.Invoke(); });
        Engine.RegisterScene(1, () => { Gameplay(); opened?.Invoke(); });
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
        Begin("controlSel Pause q1 q2 q3 q4 h1 h2 h3 h4 wholeTractor1 wholeTractor2 wholeTractor3 wholeTractor4 wholeTractor5 rccMainCamera "
            + "LeftCamera RightCamera TopCamera AttachCult cultivateFarm attachSeed sowSeed attachWater spreadWater attachSprayer sprayField "
            + "reachFarm harvestCrop loadHarvest sellCrop Cultivator seedDrill waterTank sprayTank reachText LevelFailPanel rewardedPanel "
            + "novideoText Failed Complete f1 f2 f3 f4 f5 f6 f7 levelComp com l Fail Levelcomplete Levelfailed complete pic pic2 pic3 pic4 pic5 "
            + "wheetOntroly wheetintroly2 wheetintroly3 Plough1 Drill1 Sprayer1 Tanker1 Trolley1 TracTrolley8 Cultivate hideCultivate "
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
            var trigger = new GameObject(triggerTags[i] + " trigger") { tag = triggerTags[i] };
            trigger.transform.position = triggerTags[i] == "Cul" ? field.transform.position : new Vector3(10 * (i + 1), 0, -100);
            trigger.AddComponent<BoxCollider>().isTrigger = true;
        }
        var cubes = Enumerable.Range(0, 81).Select(i => new GameObject("LevelCube" + i)).ToArray();
        var game = new GameObject("GamePlay");
        Put<GamePlayTractor>(game);
        Put<LevelSelection>(game);
        Put<TimerTest>(game);
        Put<CameraChange>(game);
        Put<PurchaseHandler>(game);
        Put<Fountain_Move>(Get("q4"));
        foreach (var name in "tractor wholeTractor1 wholeTractor2 wholeTractor3 wholeTractor4 wholeTractor5".Split(' '))
        {
            var tractor = Get(name);
            tractor.AddComponent<BoxCollider>();
            Put<TractorAttach>(tractor);
            Put<Field>(tractor);
            Put<GasButton>(tractor);
            Put<Spray>(tractor);
            Put<galvazo>(tractor);
            Put<LevelCompleteTractor>(tractor);
            Put<LevelComplete>(tractor, s => s.Cubes = cubes);
            Put<LevelFailed>(tractor);
            Put<Harvest>(tractor);
            Put<wheetload>(tractor);
            Put<LandCultivateByIn>(tractor, s => s.tractor = tractor);
        }
        foreach (var panel in "l com complete Levelcomplete levelComp".Split(' '))
        {
            Put<level_unlock>(Get(panel));
        }
    }

    static void Begin(string startHidden)
    {
        named = new Dictionary<string, GameObject>();
        hidden = new HashSet<string>(startHidden.Split(' '));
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

    /// <summary>Puts a script on an object, then fills each of its empty public fields with the object of that name.</summary>
    static void Put<T>(GameObject on, Action<T> set = null) where T : MonoBehaviour
    {
        var script = on.AddComponent<T>();
        set?.Invoke(script);
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, Get(field.Name));
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                var o = Get(field.Name);
                field.SetValue(script, o.GetComponent(field.FieldType) ?? o.AddComponent(field.FieldType));
            }
        }
    }
}
