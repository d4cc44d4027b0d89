/*
 * Swings a melee weapon in two phases: a pull back, then a forward swing with its hit collider on.
 * A press on the weapon's hand starts a pull, but only when no swing is running. pullTime then
 * runs at double speed until it passes 0.5, when the swing starts and the sound plays. Once
 * swingTime passes maxSwing, Reset restores the pose and timers and durability is spent. Enemies
 * read the damage through GetDamage.
 */
using UnityEngine;

public class Melee : MonoBehaviour
{
    public enum Hand
    {
        Right,
        Centre,
        Left
    }

    private float pullTime;
    private bool swinging;
    private bool pulling;
    private float swingTime;
    private float maxSwing;
    private float maxPull;
    public int damage;
    public int startDurability;
    public int durabilityPerUse;
    private int durability;
    public AK.Wwise.Event meleeSound = new AK.Wwise.Event();
    public Hand hand;
    private Vector3 startPos;
    private Quaternion startRot;
    private Collider col;
    /// <summary>
    /// mirror is -1 for the left hand, flipping the swing roll. Right and Centre both use +1.
    /// </summary>
    private int mirror;
    private bool available;
    // Start is called before the first frame update
    void Start()
    {
        pullTime = 0.0f;
        maxPull = 0.5f;
        // This value is overwritten at the start of every swing, so it only applies before the
        // first swing.
        maxSwing = 1.1f;
        swinging = false;
        pulling = false;

        startPos = transform.localPosition;
        startRot = transform.localRotation;

        col = GetComponent<CapsuleCollider>();

        if (hand==Hand.Left)
        {
            mirror = -1;
        }
        else
        {
            mirror = 1;
        }

        durability = startDurability;
        
    }

    // Update is called once per frame
    void Update()
    {
        // The collider is switched off on every frame with no swing running, so it can only hit
        // during a swing.
        if (swinging==false)
        {
            col.enabled = false;
        }

        if ((Input.GetMouseButtonDown(0) && swinging==false && hand==Hand.Left) || (Input.GetMouseButtonDown(1) && swinging==false && hand == Hand.Right) || (Input.GetKeyDown(KeyCode.F) && swinging == false && hand == Hand.Centre))
        {
            pulling = true;
        }

        if (pulling==true)
        {
            Pull();
            // Doubled, so the pull reaches maxPull 0.5 after about 0.25 s.
            pullTime+=Time.deltaTime*2.0f;
            if (pullTime>maxPull)
            {
                pullTime = maxPull;
                Pull();
                pulling = false;
                swinging = true;
                // The collider goes on once a swing, so a hit that turned it off leaves it off.
                col.enabled = true;
                // pullTime has just been clamped to 0.5, so each swing lasts 0.5 / 2.1 ≈ 0.24 s.
                maxSwing = pullTime / 2.1f;
                meleeSound.Post(gameObject);
            }
        }
        
        if (swinging == true)
        {
            Swing();
            swingTime += Time.deltaTime;
        }

        // This check runs on every frame, but swingTime only grows during a swing, so it triggers
        // once at the end of each swing.
        if (swingTime > maxSwing)
        {
            Reset();
            ReduceDurability();
        }
    }

    private void Swing()
    {
        // z starts 0.25 behind startPos, because pullTime stays at 0.5. It moves forward 3 units
        // per second, reaching about 0.46 ahead by the end of a 0.24 s swing.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, startPos.z + swingTime * 3.0f - pullTime / 2.0f);
        // Rotate adds to the current rotation, so each frame's turn grows with swingTime, and
        // mirror flips the roll for the left hand.
        transform.Rotate(swingTime * 70.0f, 0.0f, swingTime * 30.0f * mirror);
        transform.position = transform.position;
        transform.rotation = transform.rotation;
    }

    private void Pull()
    {
        if (pullTime<maxPull)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, startPos.z - pullTime / 2.0f);
            transform.Rotate(-pullTime * 20, 0.0f, -pullTime * 3.0f);
            transform.position = transform.position;
            transform.rotation = transform.rotation;
        }
    }

    private void Reset()
    {
        transform.localPosition = startPos;
        transform.localRotation = startRot;
        pullTime = 0.0f;
        swingTime = 0.0f;
        swinging = false;
    }

    public bool GetAvailable()
    {
        return available;
    }

    public void SetAvailable(bool avail)
    {
        available = avail;
    }

    public int GetDamage()
    {
        // Taking damage turns off the collider, so one swing deals its damage once.
        col.enabled = false;
        return damage;
    }

    private void ReduceDurability()
    {
        durability -= durabilityPerUse;
        if (durability <= 0)
        {
            transform.parent.gameObject.GetComponent<WeaponSwitcher>().RemoveActiveWeapon();
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag=="bad")
        {
            // Pushes any object tagged bad that the swing collider touches; that object must have
            // a Rigidbody.
            other.gameObject.GetComponent<Rigidbody>().AddForce(500,500,-500);
        }
    }
}
