using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh scene with every key released.
public abstract class Stage
{
    protected Stage()
    {
        SceneManager.LoadScene("Test");
        foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
        {
            Input.SetKey(key, false);
        }
        Engine.Step(0.02f);
    }

    protected static void Frames(int count, float deltaTime = 0.02f)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step(deltaTime);
        }
    }
}
