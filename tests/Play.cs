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

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }
}
