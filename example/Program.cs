// The start: plays the host's part for the game's scripts through the engine stand-in in stubs/.
// It builds the play scene's objects as the scene would hold them, then plays two days of 60 s at
// 50 frames a second, firing the left hand's gun now and then and reporting each enemy that
// reaches the front door.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    private static Transform level;

    private static GameObject Make(string name, Transform parent, string tag = "Untagged", float x = 0, float z = 0)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, 0, z);
        return go;
    }

    // An enemy prefab: a NavMeshAgent, a collider, Enemy and a billboard child with a Renderer.
    private static GameObject EnemyPrefab(string name, Transform holder, Material look)
    {
        GameObject enemy = Make(name, holder, "enemy");
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<CapsuleCollider>();
        Enemy script = enemy.AddComponent<Enemy>();
        script.boss = name.StartsWith("boss");
        script.animal = name == "rat" || name == "cat" || name == "dog";
        script.billboard = Make("Billboard", enemy.transform);
        script.billboard.AddComponent<Renderer>().material = look;
        return enemy;
    }

    public static void Main()
    {
        SceneManager.LoadScene("Main");
        var root = new GameObject("Level");
        root.SetActive(false);
        level = root.transform;
        GameObject prefabs = Make("Prefabs", level);
        prefabs.SetActive(false);

        Make("GameManager", level).AddComponent<GameManager>();
        GameObject door = Make("FrontDoor", level, "FrontDoor");
        door.AddComponent<BoxCollider>();

        GameObject player = Make("Player", level, "Player", z: -3);
        player.AddComponent<Rigidbody>();
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<Player>();
        player.AddComponent<Switchers>();
        GameObject pellet = Make("Pellet", prefabs.transform, "projectile");
        pellet.AddComponent<Rigidbody>();
        pellet.AddComponent<SphereCollider>();
        pellet.AddComponent<Projectile>().pType = Projectile.ProjectileType.gun;

        GameObject leftHand = Make("LeftHand", player.transform, "switcher", x: -0.5f);
        WeaponSwitcher left = leftHand.AddComponent<WeaponSwitcher>();
        left.hand = WeaponSwitcher.Hand.Left;
        Gun gun = Make("Shotgun", leftHand.transform).AddComponent<Gun>();
        gun.hand = Gun.Hand.Left;
        gun.projectilePublic = pellet;
        gun.pelletCount = 5;
        gun.zForce = 1000;
        gun.antiGrav = 9.8f;
        gun.damage = 1;
        gun.startDurability = 10;
        gun.durabilityPerUse = 1;
        GameObject rightHand = Make("RightHand", player.transform, "switcher", x: 0.5f);
        WeaponSwitcher right = rightHand.AddComponent<WeaponSwitcher>();
        right.thisHand = 1;
        GameObject cane = Make("Cane", rightHand.transform);
        cane.AddComponent<CapsuleCollider>();
        Melee melee = cane.AddComponent<Melee>();
        melee.damage = 1;
        melee.startDurability = 20;
        melee.durabilityPerUse = 1;

        EnemySpawner spawner = Make("EnemySpawner", level).AddComponent<EnemySpawner>();
        spawner.dayLength = 60;
        spawner.SpawnPos1 = Make("SpawnPos1", level, x: -10, z: 20);
        spawner.SpawnPos2 = Make("SpawnPos2", level, x: -5, z: 20);
        spawner.SpawnPos3 = Make("SpawnPos3", level, z: 20);
        spawner.SpawnPos4 = Make("SpawnPos4", level, x: 5, z: 20);
        spawner.SpawnPos5 = Make("SpawnPos5", level, x: 10, z: 20);
        spawner.BossSpawnPos = Make("BossSpawnPos", level, z: 25);
        var look = new Material { name = "Visitor", color = new Color(1, 1, 1, 1) };
        foreach (FieldInfo field in typeof(EnemySpawner).GetFields().Where(f => f.Name.EndsWith("Prefab")))
        {
            field.SetValue(spawner, EnemyPrefab(field.Name.Replace("Prefab", ""), prefabs.transform, look));
        }

        GameObject hud = Make("HUD", level);
        GameObject houseText = Make("HealthDisplay", hud.transform);
        Text house = houseText.AddComponent<Text>();
        houseText.AddComponent<HealthDisplay>();
        GameObject bar = Make("HouseHealthBar", hud.transform);
        Image barImage = bar.AddComponent<Image>();
        bar.AddComponent<HouseHealthBar>();
        GameObject energyText = Make("EnergyDisplay", hud.transform);
        Text energy = energyText.AddComponent<Text>();
        energyText.AddComponent<EnergyDisplay>();
        GameObject face = Make("Face", hud.transform);
        face.AddComponent<RawImage>();
        faceControl faces = face.AddComponent<faceControl>();
        faces.face1 = new Texture { name = "face1" };
        faces.face2 = new Texture { name = "face2" };
        faces.face3 = new Texture { name = "face3" };
        faces.face4 = new Texture { name = "face4" };

        SunScript sun = Make("Sun", level).AddComponent<SunScript>();
        sun.spawner = spawner;
        sun.currentTimeRTPC = new AK.Wwise.RTPC();
        Make("ClockHand", hud.transform).AddComponent<spinners>().spawner = spawner;

        root.SetActive(true);
        for (int frame = 1; frame <= 6000; frame++)
        {
            Input.SetMouseButton(0, frame % 250 == 0);
            Engine.Step(0.02f);
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
            foreach (GameObject enemy in enemies.Where(e => Vector3.Distance(e.transform.position, door.transform.position) < 1))
            {
                Engine.Trigger(enemy, door);
            }
            if (frame % 750 == 0)
            {
                System.Console.WriteLine($"{frame / 50,3} s  hour {sun.currentTimeRTPC.globalValue,5:F1}  house {house.text}  player {energy.text}  bar {barImage.rectTransform.sizeDelta.x:F1}  enemies alive {enemies.Count(e => e.GetComponent<Collider>().enabled)}");
            }
        }
    }
}
