/*
 * Fires a spread of pellets when its hand's input is pressed, then plays a short recoil and wears
 * down. Update maps Left to the left mouse button, Right to the right button and Centre to F. On a
 * press it calls Fire, which spawns the pellets from a throw pose, and sets fired so that later
 * frames run Pull. Pull animates the kick and, at half a second, resets the pose and spends
 * durability. When durability runs out, the gun calls RemoveActiveWeapon on its parent's
 * WeaponSwitcher and is destroyed.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{
    public enum Hand
    {
        Right,
        Centre,
        Left
    }

    private float pullTime;
    private float maxRecoil;
    private float maxPull;
    public float xForce;
    public float yForce;
    public float zForce;
    public float antiGrav;
    public int damage;
    public int pelletCount;
    public int startDurability;
    public int durabilityPerUse;
    private int durability;
    public AK.Wwise.Event gunSound = new AK.Wwise.Event();
    public Hand hand;
    public GameObject projectilePublic;
    private GameObject projectile;
    private bool fired;
    private Vector3 throwPos;
    private Vector3 startPos;
    private Quaternion startRot;
    // Start is called before the first frame update
    void Start()
    {
        // Pull reads these as seconds: the kick animates for the first 0.15 s and the shot ends at
        // 0.5 s.
        pullTime = 0.0f;
        maxPull = 0.5f;
        maxRecoil = 0.15f;
        fired = false;

        startPos = transform.localPosition;
        startRot = transform.localRotation;

        // Right and Left fire from mirrored spots 0.2 to either side, and Centre fires from a
        // lower spot in the middle.
        if (hand == Hand.Right)
        {
            throwPos = new Vector3(0.2f, 0.5f, 1.0f);
        } else if (hand == Hand.Left)
        {
            throwPos = new Vector3(-0.2f, 0.5f, 1.0f);
        }
        else
        {
            throwPos = new Vector3(0.0f, 0.2f, 1.0f);
        }

        durability = startDurability;
    }

    // Update is called once per frame
    void Update()
    {
        if (fired==true)
        {
            if (projectile != null)
            {
                // Only the pellet stored last gets this extra upward push, and the recoil advances
                // only while that pellet still exists.
                projectile.GetComponent<Rigidbody>().AddForce(0.0f, antiGrav, 0.0f);
                Pull();
            }
        }

        if ((hand==Hand.Left && Input.GetMouseButtonDown(0)) || (hand == Hand.Right && Input.GetMouseButtonDown(1)) || (hand == Hand.Centre && Input.GetKeyDown(KeyCode.F)))
        {
            pullTime = 0.0f;
            ResetPose();
            Fire();
            fired = true;
            // Sounds
            gunSound.Post(gameObject);
        }
    }

    private void Fire()
    {
        MoveToThrowPos();
        for (int i = 0; i < pelletCount; i++)
        {
            // Each pellet is spawned as a child so that its Projectile Awake can read this gun's
            // damage and anti-gravity; it is detached afterwards.
            projectile = Instantiate(projectilePublic, transform);
            // Random.Range with ints leaves out 20, so each offset on x and y runs from -1.0 to
            // 0.9 in steps of 0.1.
            projectile.transform.localPosition = new Vector3(projectile.transform.localPosition.x + Random.Range(0, 20) / 10.0f - 1.0f, projectile.transform.localPosition.y + Random.Range(0, 20) / 10.0f - 1.0f, projectile.transform.localPosition.z);
            projectile.transform.parent = null;
            projectile.GetComponent<Rigidbody>().AddRelativeForce(xForce, yForce, zForce);
        }
        ResetPose();
        pullTime = 0.0f;
    }

    private void Pull()
    {
        pullTime += Time.deltaTime;
        if (pullTime < maxRecoil)
        {
            // Kicks back along z at 8 units per second of pullTime, e.g. 0.8 back at 0.1 s. Rotate
            // adds to the last frame's rotation, so the tilt grows every frame.
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, startPos.z - pullTime * 8.0f);
            transform.Rotate(-pullTime * 80, 0.0f, -pullTime * 0.0f);
            transform.position = transform.position;
            transform.rotation = transform.rotation;
        }
        else if (pullTime >= maxPull)
        {
            pullTime = 0.0f;
            fired = false;
            ResetPose();
            ReduceDurability();
        }
    }

    private void ResetPose()
    {
        transform.localPosition = startPos;
        transform.localRotation = startRot;
    }

    private void MoveToThrowPos()
    {
        transform.localPosition = throwPos;
        transform.localRotation = Quaternion.identity;
    }

    public int GetDamage()
    {
        return damage;
    }

    public float GetAntiGrav()
    {
        return antiGrav;
    }

    private void ReduceDurability()
    {
        // For example, startDurability 10 and durabilityPerUse 3 leave 7, 4, 1 and then -2, so the
        // gun goes after its fourth finished shot.
        durability -= durabilityPerUse;
        if (durability<=0)
        {
            transform.parent.gameObject.GetComponent<WeaponSwitcher>().RemoveActiveWeapon();
            Destroy(gameObject);
        }
    }
}
