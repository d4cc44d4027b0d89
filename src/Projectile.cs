/*
 * A fired or thrown projectile that takes its damage and upward force from the weapon that spawned
 * it, pushes itself up every frame, and destroys itself on a hit.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    public enum ProjectileType
    {
        gun,
        thrown
    }
    private int damage;
    private float antiGrav;
    private Collider col;
    private Rigidbody rb;
    public ProjectileType pType;
    public AK.Wwise.Event hitSound = new AK.Wwise.Event();

    /// <summary>
    /// Runs during Instantiate while the projectile is still a child of the Gun or Thrown, which is
    /// why the values are read here, before the weapon detaches it.
    /// </summary>
    void Awake()
    {
        col = GetComponent<SphereCollider>();
        if (pType==ProjectileType.thrown)
        {
            damage = GetComponentInParent<Thrown>().GetDamage();
            antiGrav = GetComponentInParent<Thrown>().GetAntiGrav();
        }
        else
        {
            damage = GetComponentInParent<Gun>().GetDamage();
            antiGrav = GetComponentInParent<Gun>().GetAntiGrav();
        }

        rb = GetComponent<Rigidbody>();        
    }

    // Update is called once per frame
    void Update()
    {
        rb.AddForce(0, antiGrav, 0);
    }

    public int GetDamage()
    {
        hitSound.Post(gameObject);
        col.enabled = false;
        Destroy(gameObject);
        return damage;
    }

    void OnCollisionEnter(Collision collision)
    {
        // Enemy contact is left to the enemy, which calls GetDamage.
        if (collision.gameObject.tag != "enemy" && collision.gameObject.tag != "projectile")
        {
            hitSound.Post(gameObject);
            col.enabled = false;
            Destroy(gameObject);
        }        
    }
}
