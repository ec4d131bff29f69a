using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens a scene through the start's builders, as a new run of the game would, and plays it as the start does.</summary>
static class Game
{
    /// <summary>The scene, from nothing saved and nothing asked of the stand-ins.</summary>
    public static void Open(int scene, int level = 1)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        AdsManager.Instance.calls.Clear();
        StoreBilling.paid.Clear();
        Advertisement.testVideo = null;
        MainMenu.comingFromNext = false;
        LevelCompleteTractor.n = 0;
        Powerup.power = 0;
        countdown.timeLeft = 70;
        MainMenu.levelNo = level;
        Scenes.Register();
        Engine.LoadScene(scene);
        Engine.RunFrames(1);
    }

    public static GameObject Obj(string name) => Engine.objects.First(o => o.name == name);

    public static bool Shown(string name) => Obj(name).activeSelf;

    public static bool Gone(string name) => !Engine.objects.Any(o => o.name == name);

    public static T Script<T>() => Engine.objects.Select(o => o.GetComponent<T>()).First(s => s != null);

    /// <summary>The start's `drive TAG`, that many times: the vehicle goes into the first showing piece tagged tag, a frame each.</summary>
    public static void Drive(string tag, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            Assert.Null(Scenes.Drive(tag));
            Engine.RunFrames(1);
        }
    }
}
