using UnityEngine;
using UnityEngine.UI;

public class HouseHealthBar : MonoBehaviour
{
    private Image bar;
    // Start is called before the first frame update
    void Start()
    {
        bar = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // 0.002 × health maps 0–500 to 0–1, giving widths of 20–170. For example, 250 health gives
        // 95. Lerp clamps, so values above 500 stay at 170.
        float interpolation = .002f * HouseHealth.Health;
        float width = Mathf.Lerp(20, 170, interpolation);
        bar.rectTransform.sizeDelta = new Vector2(width, 15);
    }
}
