// The example host: plays the engine's part for the game's scripts. It loads the boot scene,
// runs the frame loop and, after each command read from standard input, prints the screen:
// the scene, the texts shown, the objects a player can tap and the new log lines.
//   tap NAME      taps the topmost active object of that name, then runs 1.5 s
//   wait SECONDS  runs the frame loop that long
//   pause         sends the app to the background and back
//   quit          ends the run
// PlayerPrefs are saved to example/save.prefs (or the file named as the first argument).
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

Engine.PrefsFile = args.Length > 0 ? args[0] : Path.GetFullPath(Path.Combine(Engine.ScenesFolder, "..", "save.prefs"));
SceneManager.LoadScene("Boot");
Engine.Run(1.5f);
Show();

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    Console.WriteLine("> " + line.Trim());
    switch (words[0])
    {
        case "tap":
            if (words.Length < 2 || !Engine.Tap(words[1])) Console.WriteLine("nothing named " + (words.Length < 2 ? "?" : words[1]) + " to tap");
            Engine.Run(1.5f);
            break;
        case "wait":
            Engine.Run(words.Length < 2 ? 1f : float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
            break;
        case "pause":
            Engine.Pause();
            Engine.Run(0.5f);
            break;
        case "quit":
            return;
        default:
            Console.WriteLine("commands: tap NAME, wait SECONDS, pause, quit");
            continue;
    }
    Show();
}

static void Show()
{
    Console.WriteLine("== " + Engine.SceneName + " ==");
    foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
    {
        TextMeshProUGUI text = o.GetComponent<TextMeshProUGUI>();
        if (text != null && text.text.Length > 0) Console.WriteLine("  " + o.name + ": " + text.text.Replace("\n", " "));
    }
    Console.WriteLine("  tap: " + string.Join(", ", Engine.Objects.Where(o => o.activeInHierarchy && Engine.IsTappable(o)).Select(o => o.name).Distinct()));
    foreach (string entry in Engine.NewLog()) Console.WriteLine("  | " + entry);
}
