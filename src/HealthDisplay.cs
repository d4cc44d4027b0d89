using UnityEngine;
using UnityEngine.UI;

public class HealthDisplay : MonoBehaviour
{
    private Text healthDisplay;

    // Start is called before the first frame update
    void Start()
    {
        healthDisplay = GetComponent<Text>();
        // Each time this display starts, house health is set back to 500.
        HouseHealth.Health = 500;
    }

    // Update is called once per frame
    void Update()
    {
        // Adding to string.Empty turns the int into text.
        healthDisplay.text = string.Empty + HouseHealth.Health; 
    }
}
