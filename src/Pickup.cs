/*
 * Shows a collectable weapon or item that spins in place and is used up when it is read. Start
 * gives the renderer the material that matches pType. Update turns the pickup about its y axis.
 * GetPickupType returns the type and hides the pickup at the same time.
 */
using UnityEngine;

public class Pickup : MonoBehaviour
{
    public enum PickupType
    {
        Shotgun,
        News,
        Shoe,
        Ladel,
        Swatter,
        Hose,
        Blower,
        Cane,
        Broom,
        Pills
    }
    public float rotSpeed;
    public PickupType pType;
    public Material matShot;
    public Material matNews;
    public Material matShoe;
    public Material matLadel;
    public Material matSwatter;
    public Material matHose;
    public Material matBlower;
    public Material matCane;
    public Material matBroom;
    public Material matPills;
    public Sprite Shotgun;
    public Sprite News;
    public Sprite Shoe;
    public Sprite Ladel;
    public Sprite Swatter;
    public Sprite Hose;
    public Sprite Blower;
    public Sprite Cane;
    public Sprite Broom;
    public Sprite Pills;    

    private Collider col;
    // Start is called before the first frame update
    void Start()
    {
        // Kept so that GetPickupType can switch it off.
        col = GetComponent<BoxCollider>();
        switch(pType)
        {
            case PickupType.Shotgun:
                GetComponent<Renderer>().material = matShot;
                break;
            case PickupType.News:
                GetComponent<Renderer>().material = matNews;
                break;
            case PickupType.Shoe:
                GetComponent<Renderer>().material = matShoe;
                break;
            case PickupType.Ladel:
                GetComponent<Renderer>().material = matLadel;
                break;
            case PickupType.Swatter:
                GetComponent<Renderer>().material = matSwatter;
                break;
            case PickupType.Hose:
                GetComponent<Renderer>().material = matHose;
                break;
            case PickupType.Blower:
                GetComponent<Renderer>().material = matBlower;
                break;
            case PickupType.Cane:
                GetComponent<Renderer>().material = matCane;
                break;
            case PickupType.Broom:
                GetComponent<Renderer>().material = matBroom;
                break;
            case PickupType.Pills:
                GetComponent<Renderer>().material = matPills;
                break;
            
        }
    }

    // Update is called once per frame
    void Update()
    {
        // rotSpeed is in degrees per second, e.g. 90 gives one full turn every 4 s.
        transform.Rotate(0.0f, Time.deltaTime * rotSpeed, 0.0f);
    }

    /// <summary>
    /// Reading the type disables the collider and deactivates the object, so a pickup is collected
    /// by one touch, and later calls still return pType. pickupSpawner waits for this inactive
    /// state before spawning another pickup.
    /// </summary>
    public PickupType GetPickupType()
    {
        col.enabled = false;
        gameObject.SetActive(false);
        Debug.Log("deleting pickup");
        return pType;
    }
}
