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

    /// <summary>Asserts two rotations are the same, to within a few hundredths of a degree.</summary>
    protected static void SameRotation(Quaternion expected, Quaternion actual)
    {
        Assert.True(Math.Abs(expected.x * actual.x + expected.y * actual.y + expected.z * actual.z + expected.w * actual.w) > 0.99999f);
    }

    /// <summary>An angle read back in [0, 360) as one in (-180, 180].</summary>
    protected static float Signed(float angle)
    {
        return angle > 180 ? angle - 360 : angle;
    }

    protected static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Scenes.Make(name, parent).AddComponent<T>();
    }
}
