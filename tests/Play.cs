// Test helper: drives the engine stand-in the way the example host does.
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    /// <summary>Starts over clean and loads a scene from example/Scenes, as after the boot scene.</summary>
    public static void Scene(string scene, float seconds = 1f)
    {
        Engine.Reset();
        Sound.Initialize();
        SceneManager.LoadScene(scene);
        Engine.Run(seconds);
    }

    /// <summary>Taps the object (it must be there) and runs the frames after it.</summary>
    public static void Tap(string name, float seconds = 1.5f)
    {
        Assert.True(Engine.Tap(name), "nothing named " + name + " to tap");
        Engine.Run(seconds);
    }

    /// <summary>
    /// Plays taps written one a word: "X" taps X, "X*3" taps it three times quickly, "15>X" first
    /// selects item 15 in the bag (unless it is selected), "~2" waits two seconds.
    /// </summary>
    public static void Steps(string steps)
    {
        foreach (string step in steps.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
        {
            if (step[0] == '~')
            {
                Engine.Run(float.Parse(step.Substring(1), System.Globalization.CultureInfo.InvariantCulture));
                continue;
            }
            string[] use = step.Split('>');
            string[] times = use[use.Length - 1].Split('*');
            if (use.Length > 1 && UserData.selectedItem != int.Parse(use[0]))
            {
                Tap("Item_" + System.Array.IndexOf(UserData.itemBag, int.Parse(use[0]), 1), 0.1f);
            }
            if (times.Length == 1) Tap(times[0]);
            else for (int n = int.Parse(times[1]); n > 0; n--) Tap(times[0], 0.1f);
        }
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }
}
