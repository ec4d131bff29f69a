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
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        AdsManager.Instance.calls.Clear();
        StoreBilling.paid.Clear();
        Advertisement.testVideo = null;
        MainMenu.levelNo = level;
        MainMenu.comingFromNext = false;
        LevelCompleteTractor.n = 0;
        Scenes.Register();
        Engine.LoadScene(scene);
        Engine.RunFrames(1);
    }

    public static GameObject Obj(string name) => Engine.objects.First(o => o.name == name);

    public static bool Shown(string name) => Obj(name).activeInHierarchy;

    public static T Script<T>() => Engine.objects.Select(o => o.GetComponent<T>()).First(s => s != null);

    /// <summary>Drives the active tractor into the trigger tagged tag.</summary>
    public static void Drive(GameObject tractor, string tag)
    {
        tractor.transform.position = GameObject.FindGameObjectWithTag(tag).transform.position;
        Engine.RunFrames(1);
    }
}
