/*
 * Sprays while its hand's input is held: a hose emits particles every frame and a leaf blower
 * turns its collider on. Update calls Fire on every held frame. On release it resets the pose and
 * switches the blower's collider back off. The sound is posted once when spraying starts and
 * stopped on release, and soundOn keeps later held frames from posting it again.
 */
using UnityEngine;

public class Hose : MonoBehaviour
{
    public enum Hand
    {
        Right,
        Centre,
        Left
    }

    public enum BlowType
    {
        Hose,
        LeafBlower
    }

    private float pullTime;
    private float maxRecoil;
    private float maxPull;
    public float xForce;
    public float yForce;
    public float zForce;
    public float antiGrav;
    public float damage;
    public Hand hand;
    public BlowType blowType;
    public AK.Wwise.Event hoseSound = new AK.Wwise.Event();
    public GameObject projectilePublic;
    private GameObject projectile;
    private bool fired;
    private Vector3 startPos;
    private Quaternion startRot;
    private ParticleSystem parts;
    public int rateOfFire;
    private Collider col;
    private bool soundOn;
    // Start is called before the first frame update
    void Start()
    {
        soundOn = false;
        pullTime = 0.0f;
        maxPull = 0.1f;
        maxRecoil = 0.15f;
        fired = false;

        startPos = transform.localPosition;
        startRot = transform.localRotation;

        // Taken from a child object; the Hose type needs it because Fire emits through it.
        parts = GetComponentInChildren<ParticleSystem>();


        if (blowType == BlowType.LeafBlower)
        {
            // Only the blower fetches its collider, so col stays null for a hose, and both uses of
            // col sit behind the blower check.
            col = GetComponent<Collider>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if ((hand == Hand.Left && Input.GetMouseButton(0)) || (hand == Hand.Right && Input.GetMouseButton(1)) || (hand == Hand.Centre && Input.GetKey(KeyCode.F)))
        {
            Fire();
            fired = true;

            if (soundOn==false)
            {
                soundOn = true;
                hoseSound.Post(gameObject);
            }
        }

        if ((hand == Hand.Left && Input.GetMouseButtonUp(0)) || (hand == Hand.Right && Input.GetMouseButtonUp(1)) || (hand == Hand.Centre && Input.GetKeyUp(KeyCode.F)))
        {
            pullTime = 0.0f;
            ResetPose();
            fired = false;

            if (blowType == BlowType.LeafBlower)
            {
                col.enabled = false;
            }

            soundOn = false;
            hoseSound.Stop(gameObject);
        }
    }

    private void Fire()
    {
        if (blowType==BlowType.Hose)
        {
            // Runs once per held frame, so output follows frame rate: rateOfFire 5 at 60 frames a
            // second gives 300 particles a second.
            parts.Emit(rateOfFire);
        }
        else if (blowType == BlowType.LeafBlower)
        {
            col.enabled = true;
        }
        
        pullTime = 0.0f;

    }

    private void Pull()
    {
        pullTime += Time.deltaTime;
        if (pullTime < maxRecoil)
        {
            // While pullTime is under 0.15 s, this shifts x out by 2 and z back by 8 units per
            // second of pullTime, and the roll grows every frame.
            transform.localPosition = new Vector3(startPos.x + pullTime * 2.0f, transform.localPosition.y, startPos.z - pullTime * 8.0f);
            transform.Rotate(0.0f, 0.0f, -pullTime * 190);
            transform.position = transform.position;
            transform.rotation = transform.rotation;
        }
    }

    private void ResetPose()
    {
        transform.localPosition = startPos;
        transform.localRotation = startRot;
    }
}
