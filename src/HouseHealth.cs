/*
 * One static int holding the house's health, shared by every script.
 */
using UnityEngine;

public static class HouseHealth
{
    private static int houseHealth;

    public static int Health
    {
        get { return houseHealth; }
        set { houseHealth = value; }
    }
}
