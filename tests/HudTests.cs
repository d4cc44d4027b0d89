/*
 * Steps the HUD scripts one frame at a time and checks what they show. It covers gravity set at
 * the start of play, the house's health as text and bar width, and the player's health as text and
 * one of four faces.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : Stage
{
    [Fact]
    public void PlayStartSetsGravity()
    {
        Physics.gravity = new Vector3(0, 0, 0);
        new GameObject("GameManager").AddComponent<GameManager>();
        Frames(1);
        Assert.Equal(new Vector3(0, -9.8f, 0), Physics.gravity);
    }

    [Fact]
    public void HouseHealthShowsAndSizesTheBar()
    {
        var hud = new GameObject("HUD");
        Text text = hud.AddComponent<Text>();
        hud.AddComponent<HealthDisplay>();
        Image bar = hud.AddComponent<Image>();
        hud.AddComponent<HouseHealthBar>();
        // The preset 3 reads back as "500", so the first frame is expected to put the house back
        // to full health.
        HouseHealth.Health = 3;
        Frames(1);
        Assert.Equal("500", text.text);
        // Width is 20 plus 0.3 per health point, up to 500: 250 gives 95 and 0 gives 20, while 600
        // gives 170, the same as 500.
        foreach ((int health, float width) in new[] { (250, 95f), (0, 20f), (600, 170f) })
        {
            HouseHealth.Health = health;
            Frames(1);
            Assert.Equal(health.ToString(), text.text);
            Assert.Equal(new Vector2(width, 15), bar.rectTransform.sizeDelta);
        }
    }

    [Fact]
    public void PlayerHealthShowsWithItsFace()
    {
        var hud = new GameObject("HUD");
        Text text = hud.AddComponent<Text>();
        hud.AddComponent<EnergyDisplay>();
        RawImage image = hud.AddComponent<RawImage>();
        faceControl face = hud.AddComponent<faceControl>();
        Texture[] faces = { face.face1 = new Texture(), face.face2 = new Texture(), face.face3 = new Texture(), face.face4 = new Texture() };
        PlayerHealth.Health = 3;
        Frames(1);
        Assert.Equal("100", text.text);
        Assert.Same(faces[0], image.texture);
        // The pairs pin the band edges: 0 gives the fourth face, 33 the third, 34 and 66 the
        // second, 67 and 100 the first, and 150, above full health, the second.
        foreach ((int health, int shown) in new[] { (0, 4), (33, 3), (34, 2), (66, 2), (67, 1), (100, 1), (50, 2), (150, 2) })
        {
            PlayerHealth.Health = health;
            Frames(1);
            Assert.Equal(health.ToString(), text.text);
            Assert.Same(faces[shown - 1], image.texture);
        }
    }
}
