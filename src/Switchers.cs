using UnityEngine;

public class Switchers : MonoBehaviour
{
    private GameObject[] weaponSwitchers;
    // Start is called before the first frame update
    void Start()
    {
        // Found once, so switchers added later are not included.
        weaponSwitchers = GameObject.FindGameObjectsWithTag("switcher");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "pickup")
        {
            foreach(GameObject w in weaponSwitchers)
            {
                // GetPickupType hides the pickup, so it is called once for each switcher. Every
                // switcher is offered the same weapon.
                w.GetComponent<WeaponSwitcher>().PickupWeapon(col.gameObject.GetComponent<Pickup>().GetPickupType());
            }            
        }
    }
}
