using UnityEngine;

/// <summary>
/// Shared player health with no limits. The code shown here never reads or sets it.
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
