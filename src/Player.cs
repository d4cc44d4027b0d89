using UnityEngine;

/// <summary>
/// Moves only along x with A/D, capped at ±5, and jumps with W.
/// </summary>
public class Player : MonoBehaviour
{
    Rigidbody rb;
    bool jumped;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        jumped = false;
    }

    // Update is called once per frame
    void Update()
    {
        // A takes priority when both keys are held.
        if (Input.GetKey(KeyCode.A) && rb.velocity.x > -5)
        {
            rb.AddForce(-10.0f, 0, 0);
        }
        else if (Input.GetKey(KeyCode.D) && rb.velocity.x < 5)
        {
            rb.AddForce(10.0f, 0, 0);
        }
        else if (!Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.D))
        {
            // With no key held, x speed is set to zero. y speed is kept, so a jump or fall goes on.
            rb.velocity = new Vector3(0.0f, rb.velocity.y, rb.velocity.z);
        }

        if (Input.GetKeyDown(KeyCode.W) && !jumped)
        {
            rb.AddForce(0, 300.0f, 0);
            jumped = true;
        }
        // A jump only needs W to be released, not a landing, so pressing again jumps in the air.
        if (jumped && Input.GetKeyUp(KeyCode.W))
        {
            jumped = false;
        }

        if (rb.velocity.x < -5)
        {
            rb.velocity = new Vector3(-5, rb.velocity.y, rb.velocity.z);
        }
        if (rb.velocity.x > 5)
        {
            rb.velocity = new Vector3(5, rb.velocity.y, rb.velocity.z);
        }
    }
}
