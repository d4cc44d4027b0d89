using UnityEngine;

public class SunScript : MonoBehaviour
{
    public EnemySpawner spawner;
    public AK.Wwise.RTPC currentTimeRTPC;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Wraps spawner.day into an hour from 0 to 24 and sends it to Wwise.
        float currentDay = spawner.day;
        currentDay %= spawner.dayLength;
        currentDay /= spawner.dayLength;
        currentDay *= 24.0f;

        currentTimeRTPC.SetGlobalValue(currentDay);
        // Hour 6 gives pitch 0 and hour 12 gives 90°. The sun therefore rises at 6.
        transform.localEulerAngles = new Vector3((currentDay - 6.0f) / 24.0f * 360.0f, -30.0f, 0.0f);
    }
}
