using UnityEngine;

public class TestEnemy : MonoBehaviour
{
    public int damageTaken;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Adds up damage from projectile hits. GetDamage also destroys the projectile.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "projectile")
        {
            damageTaken += col.gameObject.GetComponent<Projectile>().GetDamage();
        }
    }

}
