using UnityEngine;

public class GameManager : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        // Sets gravity to the usual value; Gun, Thrown and Projectile push back against it with
        // their antiGrav.
        Physics.gravity = new Vector3(0.0f, -9.8f, 0.0f);
    }

    // Update is called once per frame
    private void Update()
    {

    }
}
