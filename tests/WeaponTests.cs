/*
 * Builds each kind of weapon in a hand and checks it with mouse and key input over frames. The
 * checks cover gun pellets, spread, recoil and wear, projectile hits, charged throws, melee
 * swings, and hose and blower spraying. A weapon that wears out must leave its hand's switcher,
 * which AssertLeftItsSwitcher checks by scrolling.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests : Stage
{
    /// <summary>
    /// A left-hand shotgun that lasts two uses, firing pellets of damage 2 with forward force 100.
    /// </summary>
    private static Gun LeftGun(GameObject hand, int pellets)
    {
        Gun gun = Child(hand, "Shotgun").AddComponent<Gun>();
        gun.hand = Gun.Hand.Left;
        gun.projectilePublic = Pellet(Projectile.ProjectileType.gun);
        gun.pelletCount = pellets;
        gun.zForce = 100;
        gun.antiGrav = 10;
        gun.damage = 2;
        gun.startDurability = 2;
        gun.durabilityPerUse = 1;
        return gun;
    }

    /// <summary>
    /// The pellet prefab sits under an inactive holder, so this finds only fired copies.
    /// </summary>
    private static GameObject[] Pellets() => GameObject.FindGameObjectsWithTag("projectile");

    // With weapons [spent, second, third], the spent one gone from the list leaves the wheel's
    // next step on the third.
    private static void AssertLeftItsSwitcher(GameObject hand, MonoBehaviour spent)
    {
        Assert.True(spent == null);
        Input.mouseScrollDelta = new Vector2(0, 1);
        Frames(1);
        Assert.False(hand.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(hand.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void GunFiresItsPelletsThenRecoilsAndWearsOut()
    {
        Physics.gravity = new Vector3(0, -10, 0);
        GameObject hand = Hand(WeaponSwitcher.Hand.Left);
        Gun gun = LeftGun(hand, 3);
        Child(hand, "Second");
        Child(hand, "Third");
        // Yawing the hand 90 degrees points its forward along x, so pellets fly along x.
        hand.transform.localRotation = Quaternion.Euler(0, 90, 0);
        Frames(1);
        Vector3 start = gun.transform.localPosition;

        Input.SetMouseButton(0, true);
        Frames(1);
        Assert.Equal(3, Pellets().Length);
        Assert.Single(gun.gunSound.posted, gun.gameObject);
        foreach (GameObject pellet in Pellets())
        {
            Assert.Null(pellet.transform.parent);
            // zForce 100 over a 0.02 s frame gives speed 2 along x and none along z.
            Assert.Equal(2, pellet.GetComponent<Rigidbody>().velocity.x, 3);
            Assert.Equal(0, pellet.GetComponent<Rigidbody>().velocity.z, 3);
        }
        Frames(5);
        // Five frames into the shot the gun has kicked back over 0.5 along z and tilted; 25 more
        // bring it exactly home.
        Assert.True(gun.transform.localPosition.z < start.z - 0.5f);
        Assert.NotEqual(Quaternion.identity, gun.transform.localRotation);
        // antiGrav holds the first pellet up against gravity.
        Assert.Equal(-0.2f, Pellets()[0].GetComponent<Rigidbody>().velocity.y, 3);
        // The pellet reports the gun's damage of 2.
        Assert.Equal(2, Pellets()[0].GetComponent<Projectile>().GetDamage());
        Frames(25);
        Assert.Equal(start, gun.transform.localPosition);
        Assert.Equal(Quaternion.identity, gun.transform.localRotation);

        // Releasing first makes the next press a second shot; with durability 2 and 1 per use,
        // that spends the gun.
        Input.SetMouseButton(0, false);
        Frames(1);
        Input.SetMouseButton(0, true);
        Frames(26);
        AssertLeftItsSwitcher(hand, gun);
    }

    [Fact]
    public void GunSpreadsItsPelletsAndAnswersOnlyItsOwnButton()
    {
        Gun gun = LeftGun(Hand(WeaponSwitcher.Hand.Left), 200);
        // zForce 0 keeps each pellet where it appeared, so its position is its spread.
        gun.zForce = 0;
        Frames(1);
        // Neither the right button nor F fires a left-hand gun: there are no pellets and no sound.
        Input.SetMouseButton(1, true);
        Input.SetKey(KeyCode.F, true);
        Frames(1);
        Assert.Empty(Pellets());
        Assert.Empty(gun.gunSound.posted);

        Input.SetMouseButton(0, true);
        Frames(1);
        // After adding 0.2 to x and taking 0.5 from y, every pellet must lie within -1.01 to 0.91
        // on both axes, and the 200 pellets must come within 0.02 of each end.
        float[] offsets = Pellets().SelectMany(p => new[] { p.transform.position.x + 0.2f, p.transform.position.y - 0.5f }).ToArray();
        Assert.All(offsets, offset => Assert.InRange(offset, -1.01f, 0.91f));
        Assert.Contains(offsets, offset => offset < -0.99f);
        Assert.Contains(offsets, offset => offset > 0.89f);
    }

    [Fact]
    public void ProjectileBreaksOnAnythingButEnemiesAndProjectiles()
    {
        LeftGun(Hand(WeaponSwitcher.Hand.Left), 4);
        var wall = new GameObject("Wall");
        wall.AddComponent<BoxCollider>();
        var visitor = new GameObject("Visitor") { tag = "enemy" };
        visitor.AddComponent<BoxCollider>();
        TestEnemy target = new GameObject("Target") { tag = "enemy" }.AddComponent<TestEnemy>();
        target.gameObject.AddComponent<BoxCollider>();
        Frames(1);
        Input.SetMouseButton(0, true);
        Frames(1);
        GameObject[] pellets = Pellets();

        // A pellet survives hitting an enemy-tagged object without an enemy script and hitting
        // another pellet, but breaks on a wall and on an enemy that takes damage.
        Engine.Collide(pellets[0], visitor);
        Engine.Collide(pellets[0], pellets[1]);
        Engine.Collide(pellets[2], wall);
        Engine.Collide(pellets[3], target.gameObject);
        Frames(1);
        Assert.True(pellets[0] != null && pellets[1] != null);
        Assert.True(pellets[2] == null && pellets[3] == null);
        // The hit sound is read from a pellet that survived and must show one post for each broken
        // pellet.
        AK.Wwise.Event hit = pellets[0].GetComponent<Projectile>().hitSound;
        Assert.Equal(2, hit.posted.Count(p => p == pellets[2] || p == pellets[3]));
        Assert.Equal(2, target.damageTaken);
    }

    /// <summary>
    /// A right-hand shoe that lasts two throws, with forward force 100.
    /// </summary>
    private static Thrown RightShoe(GameObject hand)
    {
        Thrown shoe = Child(hand, "Shoe").AddComponent<Thrown>();
        shoe.projectilePublic = Pellet(Projectile.ProjectileType.thrown);
        shoe.zForce = 100;
        shoe.startDurability = 2;
        shoe.durabilityPerUse = 1;
        return shoe;
    }

    [Fact]
    public void ThrownChargesWhileHeldAndThrowsOnRelease()
    {
        GameObject hand = Hand();
        Thrown shoe = RightShoe(hand);
        Child(hand, "Second");
        Child(hand, "Third");
        Frames(1);
        Input.SetMouseButton(1, true);
        // Ten frames of 0.025 s charge for 0.25 s, drawing the shoe aside past x 0.2 and turning
        // it.
        Frames(10, 0.025f);
        Assert.True(shoe.transform.localPosition.x > 0.2f);
        Assert.NotEqual(Quaternion.identity, shoe.transform.localRotation);
        Input.SetMouseButton(1, false);
        Frames(1, 0.025f);

        GameObject thrown = Assert.Single(Pellets());
        Assert.Null(thrown.transform.parent);
        // That charge gives speed 100 * 0.75 * 0.025; the shoe leaves unparented from x 0.5, and
        // the held shoe snaps back to rest.
        Assert.Equal(100 * 0.75f * 0.025f, thrown.GetComponent<Rigidbody>().velocity.z, 3);
        Assert.Equal(0.5f, thrown.transform.position.x, 3);
        Assert.Single(shoe.throwSound.posted);
        Assert.Equal(new Vector3(0, 0, 0), shoe.transform.localPosition);
        Assert.Equal(Quaternion.identity, shoe.transform.localRotation);

        Input.SetMouseButton(1, true);
        Frames(50, 0.025f);
        Input.SetMouseButton(1, false);
        Frames(1, 0.025f);
        // Fifty more frames, 1.25 s of charge, give a factor of 1.5, and this second throw uses
        // the shoe up.
        Assert.Equal(100 * 1.5f * 0.025f, Pellets().Last().GetComponent<Rigidbody>().velocity.z, 3);
        AssertLeftItsSwitcher(hand, shoe);
    }

    [Fact]
    public void MeleeWindsUpSwingsKnocksBadThingsAndWearsOut()
    {
        GameObject hand = Hand();
        GameObject cane = Child(hand, "Cane");
        Collider edge = cane.AddComponent<CapsuleCollider>();
        Melee melee = cane.AddComponent<Melee>();
        melee.damage = 3;
        melee.startDurability = 2;
        melee.durabilityPerUse = 1;
        Child(hand, "Second");
        Child(hand, "Third");
        var bad = new GameObject("Bad") { tag = "bad" };
        bad.AddComponent<BoxCollider>();
        Rigidbody badBody = bad.AddComponent<Rigidbody>();
        var good = new GameObject("Good");
        good.AddComponent<BoxCollider>();
        Rigidbody goodBody = good.AddComponent<Rigidbody>();
        Physics.gravity = new Vector3(0, 0, 0);
        Frames(1);
        // The edge collider is off while the cane rests.
        Assert.False(edge.enabled);

        Input.SetMouseButton(1, true);
        // Thirteen frames of wind-up post the swing sound, and the fourteenth turns the edge on.
        Frames(13);
        Assert.Single(melee.meleeSound.posted);
        Frames(1);
        Assert.True(edge.enabled);
        Engine.Trigger(cane, bad);
        Engine.Trigger(cane, good);
        // Only the object tagged bad is knocked, to velocity (10, 10, -10); the untagged one stays
        // still.
        Assert.Equal(new Vector3(10, 10, -10), badBody.velocity);
        Assert.Equal(new Vector3(0, 0, 0), goodBody.velocity);
        Input.SetMouseButton(1, false);
        Frames(1);
        Input.SetMouseButton(1, true);
        // Twelve frames of a new press stay short of the swing: the edge is off, the cane is at
        // rest and no second sound is posted.
        Frames(12);
        Assert.False(edge.enabled);
        Assert.Equal(new Vector3(0, 0, 0), cane.transform.localPosition);
        Assert.Equal(Quaternion.identity, cane.transform.localRotation);
        Assert.Single(melee.meleeSound.posted);

        Input.SetMouseButton(1, false);
        Frames(1);
        Input.SetMouseButton(1, true);
        Frames(14);
        // The third press swings at frame 14 for a single frame with damage 3, and as the second
        // swing it spends the cane.
        Assert.True(edge.enabled);
        Assert.Equal(3, melee.GetDamage());
        Frames(1);
        Assert.False(edge.enabled);
        Frames(11);
        AssertLeftItsSwitcher(hand, melee);
    }

    [Fact]
    public void HoseSpraysAndBlowerBlowsWhileHeld()
    {
        GameObject hand = Hand(WeaponSwitcher.Hand.Left);
        Hose hose = Child(hand, "Hose").AddComponent<Hose>();
        hose.hand = Hose.Hand.Left;
        hose.rateOfFire = 3;
        ParticleSystem spray = Child(hose.gameObject, "Spray").AddComponent<ParticleSystem>();
        Hose blower = Child(Hand(WeaponSwitcher.Hand.Left), "Blower").AddComponent<Hose>();
        blower.hand = Hose.Hand.Left;
        blower.blowType = Hose.BlowType.LeafBlower;
        Collider blast = blower.gameObject.AddComponent<BoxCollider>();
        blast.enabled = false;
        Frames(1);

        Input.SetMouseButton(1, true);
        Frames(1);
        Assert.Equal(0, spray.particleCount);
        Input.SetMouseButton(0, true);
        Frames(4);
        // rateOfFire 3 emits three particles per held frame, 12 over four frames, with one sound
        // post; the blower, also left-handed, turns its blast collider on.
        Assert.Equal(12, spray.particleCount);
        Assert.Single(hose.hoseSound.posted, hose.gameObject);
        Assert.True(blast.enabled);
        Input.SetMouseButton(0, false);
        // Releasing stops emission and the sound and turns the blast off; a new press posts the
        // sound again.
        Frames(1);
        Assert.Equal(12, spray.particleCount);
        Assert.Contains(hose.gameObject, hose.hoseSound.stopped);
        Assert.False(blast.enabled);
        Input.SetMouseButton(0, true);
        Frames(1);
        Assert.Equal(2, hose.hoseSound.posted.Count(g => g == hose.gameObject));
    }
}
