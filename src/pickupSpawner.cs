/*
 * Respawns a pickup under this object every spawnTimer seconds whenever the current one has been
 * collected.
 */
using UnityEngine;

public class pickupSpawner : MonoBehaviour
{
    private GameObject pickPub;
    public int spawnTimer;
    private GameObject pick;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        // The first child is the template. It and the first clone both start inactive, so the
        // first live pickup appears after one spawnTimer.
        pickPub = transform.GetChild(0).gameObject;
        pickPub.SetActive(false);
        pick = Instantiate(pickPub, transform);
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (timer>=spawnTimer)
        {
            timer = 0.0f;
            if (pick.activeInHierarchy == false)
            {
                pick = null;
                pick = Instantiate(pickPub, transform);
                pick.SetActive(true);
                pick.GetComponent<Collider>().enabled = true;
            }
        }
    }
}
