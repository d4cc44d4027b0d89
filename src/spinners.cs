using UnityEngine;

public class spinners : MonoBehaviour
{
    public EnemySpawner spawner;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns spawner.day into an hour from 0 to 24 within the current day. It needs dayLength
        // to be non-zero.
        float currentDay = spawner.day;
        currentDay %= spawner.dayLength;
        currentDay /= spawner.dayLength;
        currentDay *= 24.0f;

        
        // One full turn per day, clockwise around z. For example, hour 6 is -90°.
        transform.eulerAngles = new Vector3(0.0f, 0.0f, currentDay / -24.0f * 360.0f);
    }
}
