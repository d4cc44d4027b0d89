/*
 * Drives the player's movement, enemies, the enemy spawner and the day clock through frames, and
 * checks speeds, targets, damage, deaths, spawn choices and clock angles. Enemies are built as
 * prefabs under inactive holders and copied, as the spawner copies them. The spawner's prefab and
 * point fields are filled by reflection.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class PlayTests : Stage
{
    [Fact]
    public void PlayerRunsWithinItsCapStopsAndJumpsOncePerPress()
    {
        Physics.gravity = new Vector3(0, 0, 0);
        var player = new GameObject("Player");
        Rigidbody body = player.AddComponent<Rigidbody>();
        player.AddComponent<Player>();
        Frames(1);
        Input.SetKey(KeyCode.D, true);
        Frames(1);
        // Holding D adds 0.2 to x per frame, and 100 more frames reach the cap of 5.
        Assert.Equal(0.2f, body.velocity.x, 3);
        Frames(100);
        Assert.Equal(5, body.velocity.x, 3);
        // A speed set above the cap is pulled back to 5 on the next frame, in either direction.
        body.velocity = new Vector3(8, 0, 0);
        Frames(1);
        Assert.Equal(5, body.velocity.x, 3);
        Input.SetKey(KeyCode.A, true);
        Frames(1);
        // With A and D both held, A wins and x drops by 0.2, from 5 to 4.8.
        Assert.Equal(4.8f, body.velocity.x, 3);
        body.velocity = new Vector3(-8, 0, 0);
        Frames(1);
        Assert.Equal(-5, body.velocity.x, 3);

        Input.SetKey(KeyCode.A, false);
        Input.SetKey(KeyCode.D, false);
        body.velocity = new Vector3(-5, 2, 1);
        Frames(1);
        // With no key held the run stops: x is zeroed while y and z are kept.
        Assert.Equal(new Vector3(0, 2, 1), body.velocity);
        Input.SetKey(KeyCode.W, true);
        Frames(1);
        Assert.Equal(8, body.velocity.y, 3);
        // Holding W keeps y at 8, so a held key jumps once; only a fresh press jumps again, taking
        // y from 8 to 14.
        Frames(1);
        Assert.Equal(8, body.velocity.y, 3);
        Input.SetKey(KeyCode.W, false);
        Frames(1);
        Input.SetKey(KeyCode.W, true);
        Frames(1);
        Assert.Equal(14, body.velocity.y, 3);
    }

    private static GameObject Tagged(string name, string tag, float z)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(0, 0, z);
        go.AddComponent<BoxCollider>();
        return go;
    }

    // An enemy prefab under an inactive holder, copied as the spawner copies it.
    private static Enemy Visitor(float z, System.Action<Enemy> setUp = null)
    {
        GameObject holder = Holder();
        GameObject prefab = Child(holder, "Visitor");
        prefab.tag = "enemy";
        prefab.AddComponent<NavMeshAgent>();
        prefab.AddComponent<CapsuleCollider>();
        Enemy enemy = prefab.AddComponent<Enemy>();
        enemy.minHealth = enemy.maxHealth = 2;
        enemy.billboard = Child(prefab, "Billboard");
        // A white, opaque billboard gives the fade check a known start at alpha 1.
        enemy.billboard.AddComponent<Renderer>().material = new Material { color = new Color(1, 1, 1, 1) };
        setUp?.Invoke(enemy);
        prefab.transform.position = new Vector3(0, 0, z);
        return Object.Instantiate(prefab).GetComponent<Enemy>();
    }

    [Fact]
    public void EnemyGoesForTheNearerOfPlayerAndDoorAndStepsAsItWalks()
    {
        GameObject door = Tagged("Door", "FrontDoor", 0);
        GameObject player = Tagged("Player", "Player", -10);
        Enemy visitor = Visitor(10, e => e.footstepRate = 0.25f);
        Enemy boss = Visitor(10, e => e.boss = true);
        Enemy animal = Visitor(10, e => e.animal = true);
        // Eight frames of 0.125 s make one second: a footstep every 0.25 s gives four, and the
        // visitor walks 3.5 units, from z 10 to 6.5.
        Frames(8, 0.125f);
        Assert.Equal(4, visitor.footstepSound.posted.Count(g => g == visitor.gameObject));
        Assert.Equal(door.transform.position, visitor.GetComponent<NavMeshAgent>().destination);
        // The visitor heads for the door, 10 away, rather than the player, 20 away; the animal
        // heads for the player although it is further.
        Assert.Equal(player.transform.position, animal.GetComponent<NavMeshAgent>().destination);
        Assert.Equal(6.5f, visitor.transform.position.z, 3);

        // With the player at z 8, 1.5 from the visitor against 6.5 to the door, the visitor turns
        // to the player while the boss keeps to the door.
        player.transform.position = new Vector3(0, 0, 8);
        Frames(1);
        Assert.Equal(player.transform.position, visitor.GetComponent<NavMeshAgent>().destination);
        Assert.Equal(door.transform.position, boss.GetComponent<NavMeshAgent>().destination);
    }

    [Fact]
    public void EnemyTakesProjectileDamageThenDiesAndFades()
    {
        GameObject door = Tagged("Door", "FrontDoor", 0);
        Tagged("Player", "Player", -10);
        Enemy enemy = Visitor(10);
        Enemy other = Visitor(10);
        var gun = new GameObject("Gun");
        gun.AddComponent<Gun>().damage = 1;
        GameObject pellet = Pellet(Projectile.ProjectileType.gun);
        Frames(1);

        Engine.Collide(Object.Instantiate(pellet, gun.transform), enemy.gameObject);
        Frames(1);
        // One hit leaves the two-point enemy alive; the second kills it, turning off its collider
        // and agent and posting both death sounds.
        Assert.True(enemy.GetComponent<Collider>().enabled);
        Engine.Collide(Object.Instantiate(pellet, gun.transform), enemy.gameObject);
        Assert.False(enemy.GetComponent<Collider>().enabled);
        Assert.False(enemy.GetComponent<NavMeshAgent>().enabled);
        Assert.Contains(enemy.gameObject, enemy.enemyDeathSound.posted);
        Assert.Contains(enemy.gameObject, enemy.enemyDeathSound_2.posted);
        Frames(25);
        // 25 frames of 0.02 s are half a second, by which the dead enemy's alpha has fallen from 1
        // to 0.5 while the other keeps 1.
        Assert.Equal(0.5f, enemy.billboard.GetComponent<Renderer>().material.color.a, 2);
        Assert.Equal(1, other.billboard.GetComponent<Renderer>().material.color.a);
        HouseHealth.Health = 10;
        // A dead enemy reaching the door does no damage.
        Engine.Trigger(enemy.gameObject, door);
        Assert.Equal(10, HouseHealth.Health);
        // About a second after death the enemy is gone, while the living one stays.
        Frames(26);
        Assert.True(enemy == null);
        Assert.True(other != null);
    }

    [Fact]
    public void EnemyHurtsThePlayerOrTheHouseByItsRangesAndDies()
    {
        GameObject door = Tagged("Door", "FrontDoor", 0);
        GameObject player = Tagged("Player", "Player", -10);
        var houseLosses = new HashSet<int>();
        var playerLosses = new HashSet<int>();
        // Sixty rounds make every value of each inclusive range very likely to appear: house
        // losses must cover exactly 1 to 3, the health range, and player losses 4 to 5, the
        // old-man damage range.
        for (int i = 0; i < 60; i++)
        {
            Enemy enemy = Visitor(10, e => (e.minHealth, e.maxHealth, e.minOldManDamage, e.maxOldManDamage) = (1, 3, 4, 5));
            Enemy biter = Visitor(10, e => (e.minHealth, e.maxHealth, e.minOldManDamage, e.maxOldManDamage) = (1, 3, 4, 5));
            (HouseHealth.Health, PlayerHealth.Health) = (100, 100);
            Engine.Trigger(enemy.gameObject, door);
            Engine.Collide(biter.gameObject, player);
            houseLosses.Add(100 - HouseHealth.Health);
            playerLosses.Add(100 - PlayerHealth.Health);
            Assert.False(enemy.GetComponent<Collider>().enabled || biter.GetComponent<Collider>().enabled);
        }
        Assert.Equal(new[] { 1, 2, 3 }, houseLosses.OrderBy(n => n));
        Assert.Equal(new[] { 4, 5 }, playerLosses.OrderBy(n => n));
    }

    private static EnemySpawner Spawner(float dayLength)
    {
        GameObject holder = Holder();
        EnemySpawner spawner = new GameObject("Spawner").AddComponent<EnemySpawner>();
        spawner.dayLength = dayLength;
        foreach (var field in typeof(EnemySpawner).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            // Fields ending in Prefab become children of the inactive holder named without the
            // suffix, so copies read as cat(Clone) and the like; the rest, the spawn points,
            // become plain objects named as the field.
            field.SetValue(spawner, field.Name.EndsWith("Prefab") ? Child(holder, field.Name.Replace("Prefab", "")) : new GameObject(field.Name));
        }
        return spawner;
    }

    // The spawns since the last call, each with the point it stands under; they are then taken out.
    private static List<(string, string)> Spawns(EnemySpawner spawner, int count)
    {
        // count * 5 frames of 0.5 s give 2.5 s for each spawn the caller expects.
        Frames(count * 5, 0.5f);
        GameObject[] points = { spawner.SpawnPos1, spawner.SpawnPos2, spawner.SpawnPos3, spawner.SpawnPos4, spawner.SpawnPos5, spawner.BossSpawnPos };
        List<Transform> spawns = points.SelectMany(p => p.transform.Cast<Transform>()).ToList();
        spawns.ForEach(s => Object.Destroy(s.gameObject));
        return spawns.Select(s => (s.gameObject.name.Replace("(Clone)", ""), s.parent.gameObject.name)).ToList();
    }

    [Fact]
    public void SpawnerSendsAnimalsAndScoutsFirstUnderItsFivePoints()
    {
        EnemySpawner spawner = Spawner(1000);
        List<(string name, string point)> spawns = Spawns(spawner, 80);
        // 80 spawns over 400 frames, 200 s, make one every 2.5 s, and day has reached 200 of a
        // 1000-long day.
        Assert.Equal(80, spawns.Count);
        Assert.Equal(200, spawner.day, 3);
        Assert.Equal(new[] { "cat", "dog", "rat", "scout" }, spawns.Select(s => s.name).Distinct().OrderBy(n => n));
        Assert.Equal(Enumerable.Range(1, 5).Select(n => "SpawnPos" + n), spawns.Select(s => s.point).Distinct().OrderBy(n => n));
    }

    [Fact]
    public void SpawnerBringsEachBossOnceInItsWindowThenOnlyThanouxs()
    {
        EnemySpawner spawner = Spawner(15);
        string[] bosses = { "bossScout", "bossNeighbour", "bossPriest", "bossCop", "bossSoldier" };
        for (int k = 0; k < bosses.Length; k++)
        {
            // Each boss comes once when day is put in its window at 150, 300, 450, 600 or 750; the
            // next spawn is ordinary, and putting day back in the window does not bring the boss
            // again.
            spawner.day = (k + 1) * 150;
            Assert.Equal(new[] { (bosses[k], "BossSpawnPos") }, Spawns(spawner, 1));
            Assert.NotEqual("BossSpawnPos", Assert.Single(Spawns(spawner, 1)).Item2);
            spawner.day = (k + 1) * 150;
            Assert.NotEqual("BossSpawnPos", Assert.Single(Spawns(spawner, 1)).Item2);
        }
        spawner.day = 1500;
        Assert.All(Spawns(spawner, 20), s => Assert.Equal("thanouxs", s.Item1));
    }

    [Fact]
    public void DayClockTurnsTheSunAndTheClockHand()
    {
        var off = new GameObject("Off");
        off.SetActive(false);
        // The spawner sits under an inactive parent so its own day never moves; only the test sets
        // day.
        EnemySpawner spawner = Child(off, "Spawner").AddComponent<EnemySpawner>();
        SunScript sun = new GameObject("Sun").AddComponent<SunScript>();
        sun.spawner = spawner;
        sun.currentTimeRTPC = new AK.Wwise.RTPC();
        spinners hand = new GameObject("Hand").AddComponent<spinners>();
        hand.spawner = spawner;
        // The sun's pitch is (hour - 6) / 24 * 360 at a fixed yaw of -30, and the hand rolls -hour
        // / 24 * 360: hour 12 gives 90 and -180, and hour 18 gives 180 and -270.
        foreach ((float day, float hour) in new[] { (22.5f, 12f), (56.25f, 18f) })
        {
            spawner.day = day;
            Frames(1);
            Assert.Equal(hour, sun.currentTimeRTPC.globalValue, 3);
            AssertTurn(Quaternion.Euler((hour - 6) / 24 * 360, -30, 0), sun.transform.localRotation);
            AssertTurn(Quaternion.Euler(0, 0, -hour / 24 * 360), hand.transform.rotation);
        }
    }
}
