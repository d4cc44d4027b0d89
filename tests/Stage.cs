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

    // A hand as the player holds it: a WeaponSwitcher whose children are its weapons.
    protected static GameObject Hand(WeaponSwitcher.Hand side = WeaponSwitcher.Hand.Right)
    {
        var hand = new GameObject("Hand") { tag = "switcher" };
        hand.AddComponent<WeaponSwitcher>().hand = side;
        return hand;
    }

    protected static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    // An inactive holder for prefabs, so that they never run themselves.
    protected static GameObject Holder()
    {
        var holder = new GameObject("Prefabs");
        holder.SetActive(false);
        return holder;
    }

    // A projectile prefab, kept under an inactive holder.
    protected static GameObject Pellet(Projectile.ProjectileType type)
    {
        GameObject holder = Holder();
        GameObject pellet = Child(holder, "Pellet");
        pellet.tag = "projectile";
        pellet.AddComponent<Rigidbody>();
        pellet.AddComponent<SphereCollider>();
        pellet.AddComponent<Projectile>().pType = type;
        return pellet;
    }

    protected static void AssertTurn(Quaternion a, Quaternion b) => Assert.Equal(1, Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w), 4);

    protected static void Frames(int count, float deltaTime = 0.02f)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step(deltaTime);
        }
    }
}
