using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's world is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes as the game loads them and steps the loop.
/// </summary>
static class Game
{
    static Game()
    {
        SceneManager.sceneLoaded += Scenes.Build;
    }

    public static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Loads the scene and runs its first step, with no key held.
    /// </summary>
    public static void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        Steps(1);
    }

    public static void Steps(int count, params string[] keys)
    {
        Input.Hold(keys);
        for (int i = 0; i < count; i++)
        {
            Engine.Step();
        }
    }

    public static T Get<T>(string name)
    {
        return Scenes.Find(name).GetComponent<T>();
    }

    public static bool Quits(Action action)
    {
        bool quit = false;
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        action();
        Application.quitting -= quitting;
        return quit;
    }

    /// <summary>
    /// Steps with the player on both nodes, so that only the clock ends the round.
    /// </summary>
    public static void Survive()
    {
        GameObject player = Scenes.Find("Player");
        for (int i = 0; i < 3100 && player.GetComponent<Player_Controller>().enabled; i++)
        {
            Scenes.Touch(player, Scenes.Find("Node 1"));
            Scenes.Touch(player, Scenes.Find("Node 2"));
            Engine.Step();
        }
    }

    public static Color Colour(Component component)
    {
        return component.GetComponent<Renderer>().material.GetColor("_Color");
    }

    public static void AssertColour(float r, float g, float b, Component component)
    {
        Assert.Equal(r, Colour(component).r, 0.01f);
        Assert.Equal(g, Colour(component).g, 0.01f);
        Assert.Equal(b, Colour(component).b, 0.01f);
    }
}
