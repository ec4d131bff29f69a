// The game's start: it does Unity's part on the engine stand-in (stubs/UnityEngine). It opens the
// scene named by its argument (the menu, 0, by default) and reads the player's actions from standard
// input, one a line:
//   NAME [NUMBER]  a button whose OnClick calls the public method NAME of the open scene's scripts,
//                  passing the number if one is given
//   show NAME      a button that shows the object NAME
//   click NAME     a tap on the object NAME in the world
//   key Escape     the back key
//   drive TAG      the vehicle drives into the first showing trigger tagged TAG
//   wait SECONDS   time goes by
//   look NAME      what can be seen of the object NAME
// After each line it prints what changed on screen. It ends at the end of its input or when the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

bool opened = false;
var shown = new HashSet<GameObject>();
var labels = new List<string>();
var paused = false;
Scenes.Register(() =>
{
    opened = true;
    shown = Shown();
});
Engine.LoadScene(args.Length > 0 && int.TryParse(args[0], out var first) ? first : 0);
Engine.RunFrames(1);
Print();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    shown = Shown();
    labels = Labels();
    paused = AudioListener.pause;
    opened = false;
    if (line.StartsWith("look "))
    {
        var seen = Engine.objects.FirstOrDefault(o => o.name == line.Substring(5).Trim());
        Console.WriteLine(seen == null ? "no such object: " + line.Substring(5).Trim() : Look(seen));
        continue;
    }
    var error = Act(line.Trim());
    if (error != null)
    {
        Console.WriteLine(error);
        continue;
    }
    Print();
}

HashSet<GameObject> Shown() => Engine.objects.Where(o => o.activeInHierarchy).ToHashSet();

List<string> Labels() => GUI.labels.Concat(Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Text>()).Select(t => t.name + " " + t.text)).ToList();

// Names the top-most of the objects; what they hold went with them.
string Names(List<GameObject> objects) => string.Join(", ", objects.Where(o => !objects.Contains(o.transform.parent?.gameObject))
    .GroupBy(o => o.name).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key));

void Print()
{
    var now = Shown();
    if (opened)
    {
        Console.WriteLine("scene " + Application.loadedLevel + " opened");
    }
    var hiddenNow = shown.Where(o => !now.Contains(o)).ToList();
    var shownNow = now.Where(o => !shown.Contains(o)).ToList();
    if (shownNow.Any())
    {
        Console.WriteLine("shown: " + Names(shownNow));
    }
    if (hiddenNow.Any())
    {
        Console.WriteLine("hidden: " + Names(hiddenNow));
    }
    var drawn = Labels();
    if (!drawn.SequenceEqual(labels))
    {
        Console.WriteLine("labels: " + string.Join(" | ", drawn));
    }
    if (AudioListener.pause != paused)
    {
        Console.WriteLine(AudioListener.pause ? "sound paused" : "sound resumed");
    }
}

string Xyz(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);

// Whether the object shows, where it stands and faces, which of the objects it holds are hidden, and what of it can be seen.
string Look(GameObject o)
{
    var t = o.transform;
    var seen = new List<string> { o.name + (o.activeInHierarchy ? " shows" : " is hidden") + " at " + Xyz(t.position) + " facing " + Xyz(t.rotation * Vector3.forward) + " up " + Xyz(t.up)
        + (t.parent == null ? "" : " in " + t.parent.name) };
    var inside = Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject).Where(c => !c.activeSelf).Select(c => c.name).ToList();
    if (inside.Any())
    {
        seen.Add("hidden inside: " + string.Join(", ", inside));
    }
    var data = o.GetComponent<Terrain>()?.terrainData;
    var layers = data?.GetAlphamaps(0, 0, data.alphamapWidth, data.alphamapHeight);
    seen.AddRange(new[]
    {
        o.GetComponent<Text>() is Text text ? "text: " + text.text : null,
        o.GetComponent<Image>() is Image image ? "fill: " + image.fillAmount.ToString("0.###", CultureInfo.InvariantCulture) + (image.enabled ? "" : " (not drawn)") : null,
        o.GetComponent<Renderer>() is Renderer renderer ? string.Format(CultureInfo.InvariantCulture, "colour: r {0} g {1} b {2}", renderer.material.color.r, renderer.material.color.g, renderer.material.color.b) : null,
        o.GetComponent<Animation>()?.lastPlayed is string played ? "animation: " + played : null,
        o.GetComponent<AudioSource>()?.lastPlayed is AudioClip clip ? "sound: " + clip.name : null,
        layers == null ? null : "layer weights: " + string.Join(", ", Enumerable.Range(0, data.alphamapLayers)
            .Select(l => layers.Cast<float>().Where((w, i) => i % data.alphamapLayers == l).Sum().ToString("0.##", CultureInfo.InvariantCulture))),
    }.Where(s => s != null));
    return string.Join("; ", seen);
}

string Act(string line)
{
    var words = line.Split(' ', 2);
    var arg = words.Length > 1 ? words[1].Trim() : "";
    switch (words[0])
    {
        case "wait":
            if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) || seconds < 0)
            {
                return "wait takes seconds: " + line;
            }
            Engine.RunSeconds(seconds);
            Engine.RunFrames(opened ? 1 : 0);
            return null;
        case "key":
            if (!Enum.TryParse<KeyCode>(arg, out var key))
            {
                return "no such key: " + arg;
            }
            Engine.PressKey(key);
            break;
        case "show":
        case "click":
            var target = Engine.objects.FirstOrDefault(o => o.name == arg);
            if (target == null)
            {
                return "no such object: " + arg;
            }
            if (words[0] == "show")
            {
                target.SetActive(true);
            }
            else
            {
                Engine.SendMessage(target, "OnMouseDown");
            }
            break;
        case "drive":
            var missing = Scenes.Drive(arg);
            if (missing != null)
            {
                return missing;
            }
            break;
        default:
            // The level list's buttons lie under their lock images: LevelN can be tapped only while it shows and LockN doesn't.
            var level = Engine.objects.FirstOrDefault(o => o.name == words[0] && o.transform.parent?.name == "Levels");
            if (level != null && !level.activeInHierarchy)
            {
                return words[0] + " is not showing";
            }
            if (level != null && Engine.objects.Any(o => o.name == "Lock" + words[0].Substring("Level".Length) && o.activeInHierarchy))
            {
                return words[0] + " is locked";
            }
            // A button passes no value, or one number; any other word after the name matches none.
            var values = arg == "" ? new object[0] : float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? new object[] { number } : null;
            var buttons = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
                .SelectMany(s => s.GetType().GetMethods().Where(m => m.Name == words[0] && m.GetParameters().Length == values?.Length).Select(m => (script: s, method: m)))
                .Where(b => b.method.DeclaringType.Namespace == null).ToList();
            if (buttons.Count == 0)
            {
                return "no such button: " + line;
            }
            try
            {
                buttons.ForEach(b => b.method.Invoke(b.script, values.Select(v => Convert.ChangeType(v, b.method.GetParameters()[0].ParameterType)).ToArray()));
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
            break;
    }
    Engine.RunFrames(1);
    Engine.RunFrames(opened ? 1 : 0);
    return null;
}
