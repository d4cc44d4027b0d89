/*
 * Winds up a throw while its hand's input is held and launches one projectile on release, harder
 * the longer it was held. Held frames call Pull and grow pullTime up to 0.5 s. The release frame
 * calls Throw, which spawns the projectile from the throw pose and scales its force by the stored
 * pullTime. Throw then resets the pose and spends durability.
 */
using UnityEngine;

public class Thrown : MonoBehaviour
{
    public enum Hand
    {
        Right,
        Centre,
        Left
    }

    private float pullTime;
    private float maxPull;
    public float xForce;
    public float yForce;
    public float zForce;
    public float antiGrav;
    public int damage;
    public int startDurability;
    public int durabilityPerUse;
    private int durability;
    public Hand hand;
    public GameObject projectilePublic;
    private GameObject projectile;
    private int pCount;
    private bool thrown;
    private Vector3 startPos;
    private Quaternion startRot;
    private Vector3 throwPos;
    private int mirror;
    public AK.Wwise.Event throwSound = new AK.Wwise.Event();
    // Start is called before the first frame update
    void Start()
    {
        pCount = 0;
        pullTime = 0.0f;
        maxPull = 0.5f;
        thrown = false;

        startPos = transform.localPosition;
        startRot = transform.localRotation;
        
        // Only Right gets the right-side pose; Left and Centre both throw from the left with
        // mirror set to -1.
        if (hand == Hand.Right)
        {
            throwPos = new Vector3(0.5f, 0.5f, 1.0f);
            mirror = 1;
        }
        else
        {
            throwPos = new Vector3(-0.5f, 0.5f, 1.0f);
            mirror = -1;
        }

        durability = startDurability;
    }

    // Update is called once per frame
    void Update()
    {
        if ((Input.GetMouseButton(0) && hand == Hand.Left) || (Input.GetMouseButton(1) && hand == Hand.Right) || (Input.GetKey(KeyCode.F) && hand == Hand.Centre))
        {
            thrown = false;
            Pull();
            pullTime += Time.deltaTime;
            // The cap at 0.5 also caps the throw force.
            if (pullTime > maxPull)
            {
                pullTime = maxPull;
            }
        }
        
        else if ((Input.GetMouseButtonUp(0) && hand == Hand.Left) || (Input.GetMouseButtonUp(1) && hand == Hand.Right) || (Input.GetKeyUp(KeyCode.F) && hand == Hand.Centre))
        {
            Throw();
            thrown = true;
            throwSound.Post(gameObject);
        }
    }

    private void Throw()
    {
        MoveToThrowPos();
        // Spawned as a child so that the projectile's Awake can read this weapon's damage and
        // anti-gravity, then detached.
        projectile = Instantiate(projectilePublic, transform);
        projectile.transform.parent = null;
        // The force is scaled by pullTime × 3: a full 0.5 s hold gives 1.5 times xForce, yForce
        // and zForce, and a 0.2 s hold gives 0.6 times.
        projectile.GetComponent<Rigidbody>().AddRelativeForce(xForce * pullTime * 3.0f, yForce * pullTime * 3.0f, zForce * pullTime * 3.0f);
        pullTime = 0.0f;
        ResetPose();
        ReduceDurability();
    }

    private void Pull()
    {
        if (pullTime < maxPull)
        {
            // Moves sideways by pullTime in the mirror direction, up to 0.5 units. The roll grows
            // every frame because Rotate adds to the current rotation.
            transform.localPosition = new Vector3(startPos.x + pullTime * mirror, transform.localPosition.y, transform.localPosition.z);
            transform.Rotate(0.0f, 0.0f, - pullTime * 10.0f * mirror);
            transform.position = transform.position;
            transform.rotation = transform.rotation;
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
        // Spent once per throw; at zero or below, the weapon is removed from its parent's
        // WeaponSwitcher and destroyed.
        durability -= durabilityPerUse;
        if (durability <= 0)
        {
            transform.parent.gameObject.GetComponent<WeaponSwitcher>().RemoveActiveWeapon();
            Destroy(gameObject);
        }
    }
}
