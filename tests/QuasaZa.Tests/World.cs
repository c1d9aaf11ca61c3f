using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world on the engine stand-in.</summary>
public abstract class World
{
    protected World()
    {
        Engine.Reset();
    }

    /// <summary>Plays a scene built by build, as a scene file's load.</summary>
    protected static void Load(Action build)
    {
        Engine.AddScene("Test", build);
        Engine.Play("Test");
    }

    protected static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Scenes.Make(name, parent).AddComponent<T>();
    }
}
