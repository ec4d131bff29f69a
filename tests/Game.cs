using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens a scene through the start's builders, as a new run of the game would.</summary>
static class Game
{
    public static void Open(int scene, int level = 1)
    {
        Fresh();
        MainMenu.levelNo = level;
        Scenes.Register();
        Engine.LoadScene(scene);
        Engine.RunFrames(1);
    }

    /// <summary>No scene, nothing saved, nothing asked of the stand-ins.</summary>
    public static void Fresh()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        AdsManager.Instance.calls.Clear();
        StoreBilling.paid.Clear();
        Advertisement.testVideo = null;
        MainMenu.comingFromNext = false;
        LevelCompleteTractor.n = 0;
    }

    public static GameObject Obj(string name) => Engine.objects.First(o => o.name == name);

    public static bool Shown(string name) => Obj(name).activeSelf;

    public static T Script<T>() => Engine.objects.Select(o => o.GetComponent<T>()).First(s => s != null);

    /// <summary>Drives the vehicle into the scene's trigger tagged tag, or into that many new ones, a frame each.</summary>
    public static void Drive(GameObject vehicle, string tag, int newOnes = 0)
    {
        for (int i = 0; i < Math.Max(newOnes, 1); i++)
        {
            var trigger = newOnes == 0 ? GameObject.FindGameObjectWithTag(tag) : Trigger(tag);
            vehicle.transform.position = trigger.transform.position;
            Engine.RunFrames(1);
        }
    }

    static int placed;

    public static GameObject Trigger(string tag)
    {
        var trigger = new GameObject(tag) { tag = tag };
        trigger.transform.position = new Vector3(1000 + 10 * placed++, 0, 0);
        trigger.AddComponent<BoxCollider>().isTrigger = true;
        return trigger;
    }
}
