// The game's start: it does Unity's part on the engine stand-in (stubs/UnityEngine). It opens the
// menu scene and reads the player's actions from standard input, one a line:
//   NAME           a button whose OnClick calls the public method NAME of the open scene's scripts
//   show NAME      a button that shows the object NAME
//   key Escape     the back key
//   drive TAG      the active tractor drives into the trigger tagged TAG
//   wait SECONDS   time goes by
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
Scenes.Register(() =>
{
    opened = true;
    shown = Shown();
});
Engine.LoadScene(0);
Engine.RunFrames(1);
Print();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    shown = Shown();
    labels = Labels();
    opened = false;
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
            var target = Engine.objects.FirstOrDefault(o => o.name == arg);
            if (target == null)
            {
                return "no such object: " + arg;
            }
            target.SetActive(true);
            break;
        case "drive":
            var game = Engine.objects.Select(o => o.GetComponent<GamePlayTractor>()).FirstOrDefault(g => g != null);
            var tractor = game == null ? null : new[] { game.tractor, game.wholeTractor1, game.wholeTractor2, game.wholeTractor3, game.wholeTractor4, game.wholeTractor5 }.FirstOrDefault(t => t.activeInHierarchy);
            var trigger = GameObject.FindGameObjectsWithTag(arg).FirstOrDefault(o => o.GetComponent<Collider>() != null);
            if (tractor == null)
            {
                return "no tractor to drive here";
            }
            if (trigger == null)
            {
                return "no such trigger: " + arg;
            }
            tractor.transform.position = trigger.transform.position;
            break;
        default:
            var buttons = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
                .Select(s => (script: s, method: s.GetType().GetMethod(words[0], Type.EmptyTypes)))
                .Where(b => b.method != null && b.method.DeclaringType.Namespace == null).ToList();
            if (buttons.Count == 0)
            {
                return "no such button: " + line;
            }
            try
            {
                buttons.ForEach(b => b.method.Invoke(b.script, null));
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
