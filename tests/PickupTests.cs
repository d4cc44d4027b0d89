/*
 * Builds hands of named weapon objects and pickup items, then checks how they work together. The
 * wheel cycles a hand's weapons, hands add copies of picked-up prefabs, and the centre hand shows
 * only pills. Pickups spin and are taken once, the player passes pickups to its hands, and a
 * spawner replaces taken items.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTests : Stage
{
    /// <summary>
    /// Names of the active direct children in order, comma-joined; an empty string means the hand
    /// shows nothing.
    /// </summary>
    private static string Shown(GameObject hand) =>
        string.Join(",", hand.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.name));

    private static GameObject HandWith(WeaponSwitcher.Hand side, params string[] weapons)
    {
        GameObject hand = Hand(side);
        foreach (string weapon in weapons)
        {
            Child(hand, weapon);
        }
        return hand;
    }

    private static void Scroll(float y)
    {
        Input.mouseScrollDelta = new Vector2(0, y);
        Frames(1);
    }

    [Fact]
    public void WheelCyclesTheDrivenHandsWeapons()
    {
        GameObject left = HandWith(WeaponSwitcher.Hand.Left, "A", "B", "C");
        GameObject right = HandWith(WeaponSwitcher.Hand.Right, "D", "E");
        right.GetComponent<WeaponSwitcher>().thisHand = 1;
        Frames(1);
        Assert.Equal(("A", "D"), (Shown(left), Shown(right)));
        // Up steps forward and down steps back, wrapping both ways: A to B to C and round to A,
        // then down to C and B, while the right hand keeps D.
        foreach ((float y, string shown) in new[] { (1f, "B"), (1f, "C"), (1f, "A"), (-1f, "C"), (-1f, "B") })
        {
            Scroll(y);
            Assert.Equal((shown, "D"), (Shown(left), Shown(right)));
        }

        // Holding left shift moves the wheel to the right hand: the left keeps B while the right
        // goes to E and then wraps to D.
        Input.SetKey(KeyCode.LeftShift, true);
        Scroll(1);
        Assert.Equal(("B", "E"), (Shown(left), Shown(right)));
        Scroll(1);
        Assert.Equal("D", Shown(right));
    }

    [Fact]
    public void HandsPickUpCopiesOfTheirPrefabs()
    {
        GameObject hand = HandWith(WeaponSwitcher.Hand.Left, "Start");
        GameObject holder = Holder();
        WeaponSwitcher switcher = hand.GetComponent<WeaponSwitcher>();
        string[] prefabs = { "Shotgun", "News", "Shoe", "Ladel", "Swatter", "Hose", "Blower", "Cane", "Broom" };
        foreach (string prefab in prefabs)
        {
            // Each prefab field is named as in the array, and the cast below assumes PickupType
            // lists the same nine kinds in the same order.
            typeof(WeaponSwitcher).GetField(prefab).SetValue(switcher, Child(holder, prefab + "Prefab"));
        }
        Frames(1);

        for (int i = 0; i < prefabs.Length; i++)
        {
            switcher.PickupWeapon((Pickup.PickupType)i);
            Assert.Equal(prefabs[i] + "Prefab(Clone)", Shown(hand));
            // Each pickup adds one clone and shows only it, so after pickup i the hand holds Start
            // plus i + 1 clones.
            Assert.Equal(i + 2, hand.transform.Cast<Transform>().Count());
        }
        switcher.PickupWeapon(Pickup.PickupType.Pills);
        Assert.Equal(10, hand.transform.Cast<Transform>().Count());

        // The removed weapon leaves the list the wheel walks but stays in the hand, still shown,
        // so the wheel wraps from its old place to Start and then back to Cane.
        switcher.RemoveActiveWeapon();
        Scroll(1);
        Assert.Equal("Start,BroomPrefab(Clone)", Shown(hand));
        Scroll(-1);
        Assert.Equal("CanePrefab(Clone),BroomPrefab(Clone)", Shown(hand));
    }

    [Fact]
    public void CentreHandKeepsItsPillsForPillsAlone()
    {
        GameObject centre = HandWith(WeaponSwitcher.Hand.Centre, "Pills", "Spare");
        WeaponSwitcher switcher = centre.GetComponent<WeaponSwitcher>();
        Frames(1);
        // Both centre children start hidden; a Shotgun pickup adds no child and shows nothing,
        // while Pills shows the Pills child already there rather than a copy.
        Assert.Equal("", Shown(centre));
        switcher.PickupWeapon(Pickup.PickupType.Shotgun);
        Assert.Equal(2, centre.transform.Cast<Transform>().Count());
        Assert.Equal("", Shown(centre));
        switcher.PickupWeapon(Pickup.PickupType.Pills);
        Assert.Equal("Pills", Shown(centre));
    }

    private static Pickup Item(Pickup.PickupType type, Transform parent = null)
    {
        var item = new GameObject("Pickup") { tag = "pickup" };
        item.transform.parent = parent;
        item.AddComponent<BoxCollider>();
        item.AddComponent<Renderer>();
        Pickup pickup = item.AddComponent<Pickup>();
        pickup.pType = type;
        return pickup;
    }

    [Fact]
    public void PickupShowsItsTypeSpinsAndIsTakenOnce()
    {
        // The test pairs the i-th Material field, in declaration order, with PickupType i, giving
        // each pickup its own named materials.
        var materials = typeof(Pickup).GetFields().Where(f => f.FieldType == typeof(Material)).ToArray();
        for (int i = 0; i < materials.Length; i++)
        {
            Pickup pickup = Item((Pickup.PickupType)i);
            pickup.rotSpeed = 90;
            Material[] looks = materials.Select(f => new Material { name = f.Name }).ToArray();
            for (int j = 0; j < looks.Length; j++)
            {
                materials[j].SetValue(pickup, looks[j]);
            }
            Frames(1);
            Assert.Same(looks[i], pickup.GetComponent<Renderer>().material);
            // With rotSpeed 90 and a 0.02 s frame, one frame turns the pickup 1.8 degrees about y.
            Assert.Equal(1.8f, pickup.transform.eulerAngles.y, 3);
            // GetPickupType both reports the type and takes the item, switching its collider off
            // and hiding it.
            Assert.Equal((Pickup.PickupType)i, pickup.GetPickupType());
            Assert.False(pickup.GetComponent<Collider>().enabled);
            Assert.False(pickup.gameObject.activeSelf);
        }
    }

    [Fact]
    public void PlayerTouchingAPickupOffersItToEveryHand()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<Switchers>();
        GameObject[] hands = { HandWith(WeaponSwitcher.Hand.Left, "Start"), HandWith(WeaponSwitcher.Hand.Right, "Start") };
        GameObject holder = Holder();
        GameObject shoe = Child(holder, "Shoe");
        foreach (GameObject hand in hands)
        {
            hand.GetComponent<WeaponSwitcher>().Shoe = shoe;
        }
        Pickup other = Item(Pickup.PickupType.Shoe);
        other.gameObject.tag = "Untagged";
        Pickup pickup = Item(Pickup.PickupType.Shoe);
        Frames(1);
        GameObject late = HandWith(WeaponSwitcher.Hand.Left, "Start");

        // An untagged pickup is ignored; the one tagged pickup gives every hand a Shoe copy and is
        // hidden.
        Engine.Trigger(player, other.gameObject);
        Assert.All(hands, hand => Assert.Equal("Start", Shown(hand)));
        Engine.Trigger(player, pickup.gameObject);
        Assert.All(hands, hand => Assert.Equal("Shoe(Clone)", Shown(hand)));
        Assert.False(pickup.gameObject.activeSelf);
        Assert.Single(late.transform.Cast<Transform>());
    }

    [Fact]
    public void SpawnerBringsANewPickupOnceTheLastIsTaken()
    {
        var spawner = new GameObject("Spawner");
        spawner.AddComponent<pickupSpawner>().spawnTimer = 2;
        Item(Pickup.PickupType.Cane, spawner.transform).GetComponent<Collider>().enabled = false;
        // After 1.5 s of 0.5 s frames there are two children, both hidden; the next frame reaches
        // the 2 s spawnTimer and a third, live item appears with its collider on.
        Frames(3, 0.5f);
        Transform[] items = spawner.transform.Cast<Transform>().ToArray();
        Assert.Equal(2, items.Length);
        Assert.All(items, item => Assert.False(item.gameObject.activeSelf));

        Frames(1, 0.5f);
        Pickup current = spawner.transform.GetChild(2).GetComponent<Pickup>();
        Assert.True(current.gameObject.activeSelf);
        Assert.True(current.GetComponent<Collider>().enabled);
        // While the current item is not taken, two more seconds bring nothing new; once it is
        // taken, two seconds later a fourth item appears active.
        Frames(4, 0.5f);
        Assert.Equal(3, spawner.transform.Cast<Transform>().Count());
        current.GetPickupType();
        Frames(4, 0.5f);
        Assert.Equal(4, spawner.transform.Cast<Transform>().Count());
        Assert.True(spawner.transform.GetChild(3).gameObject.activeSelf);
    }
}
