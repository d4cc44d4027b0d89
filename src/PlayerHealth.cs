using UnityEngine;

/// <summary>
/// Shared player health with no limits. Enemies lower it, and EnergyDisplay and faceControl show it.
/// </summary>
public static class PlayerHealth
{
    private static int playerHealth;

    public static int Health
    {
        get { return playerHealth; }
        set { playerHealth = value; }
    }
}
