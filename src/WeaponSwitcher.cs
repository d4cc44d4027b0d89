/*
 * Keeps a list of weapon objects under this object and shows at most one of them at a time. Start
 * collects the existing children. The mouse wheel cycles through them while this switcher's hand
 * is selected. PickupWeapon instantiates a prefab as a new child and makes it the shown weapon.
 * Left Shift toggles a hand index between 0 and 1, so only the switcher whose thisHand matches
 * reacts to the wheel, and a Centre switcher keeps its first weapon hidden until it picks up
 * Pills.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponSwitcher : MonoBehaviour
{
    /// <summary>
    /// Weapons in index order; activeWeapon and weaponCount both refer into this list.
    /// </summary>
    List<GameObject> weapons;

    public GameObject Shotgun;
    public GameObject News;
    public GameObject Shoe;
    public GameObject Ladel;
    public GameObject Swatter;
    public GameObject Hose;
    public GameObject Blower;
    public GameObject Cane;
    public GameObject Broom;


    int activeWeapon;
    /// <summary>
    /// Mirrors weapons.Count; every add or remove here adjusts it by hand, since SetActiveWeapon
    /// and the wheel bounds read it rather than the list.
    /// </summary>
    int weaponCount;

    public enum Hand
    {
        Right,
        Centre,
        Left
    };

    public Hand hand;

    /// <summary>
    /// Starts at 0 and toggles between 0 and 1 on each Left Shift press; each instance keeps its
    /// own copy, so instances stay in step only by reacting to the same key.
    /// </summary>
    int currentHand;
    /// <summary>
    /// Compared with currentHand; a value outside 0 and 1 never matches, so the wheel never affects
    /// that switcher.
    /// </summary>
    public int thisHand;

    // Start is called before the first frame update
    void Start()
    {
        weapons = new List<GameObject>();
        activeWeapon = 0;

        // Direct children in hierarchy order; the first becomes index 0 and is the one shown after
        // Start.
        foreach (Transform weapon in transform)
        {
            weapons.Add(weapon.gameObject);
        }
        weaponCount = weapons.Count;

        SetActiveWeapon();
    }

    // Update is called once per frame
    void Update()
    {
        //checking for switch hand key
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            currentHand = (currentHand + 1) % 2;
        }

        if (thisHand == currentHand)
        {
            //Checking for the switch weapon 
            if (Input.mouseScrollDelta.y > 0)
            {
                // The wheel cycles activeWeapon over 0..weaponCount - 1 and wraps at both ends.
                if (activeWeapon >= weaponCount - 1)
                {
                    activeWeapon = 0;
                }
                else
                {
                    activeWeapon++;
                }

                SetActiveWeapon();
            }
            else if (Input.mouseScrollDelta.y < 0)
            {
                // Example with three weapons: scrolling down from index 0 gives 2, and scrolling
                // up from 2 gives 0.
                if (activeWeapon <= 0)
                {
                    activeWeapon = weaponCount - 1;
                }
                else
                {
                    activeWeapon--;
                }

                SetActiveWeapon();
            }
        }
    }

    /// <summary>
    /// Activates the weapon at activeWeapon and deactivates all others up to weaponCount; for a
    /// Centre switcher it then hides index 0 again, so with activeWeapon at 0 nothing is shown.
    /// </summary>
    void SetActiveWeapon()
    {
        for (int i = 0; i < weaponCount; i++)
        {
            if (activeWeapon == i)
            {
                weapons[i].SetActive(true);
            }
            else
            {
                weapons[i].SetActive(false);
            }
        }

        //this one should never be active on start up
        if (hand == Hand.Centre)
        {
            weapons[0].SetActive(false);
        }
    }

    /// <summary>
    /// For a Centre switcher only Pills does anything, showing weapons[0]; other switchers ignore
    /// Pills and any type without a case below.
    /// </summary>
    public void PickupWeapon(Pickup.PickupType weapon)
    {
        //Incase the AI hits a pill
        if (hand == Hand.Centre && weapon == Pickup.PickupType.Pills)
        {
            if (hand == Hand.Centre)
            {
                weapons[0].SetActive(true);
            }
            return;
        }

        if (hand != Hand.Centre)
        {
            //add a new GameObject to the list of other GameObjects
            switch (weapon)
            {
                case Pickup.PickupType.Shotgun:

                    // The new child lands at index weaponCount because the list count equals
                    // weaponCount; with two weapons it becomes index 2, is made active, and the
                    // count goes to 3.
                    weapons.Add(Instantiate(Shotgun, transform));
                    weapons[weaponCount].SetActive(false);
                    activeWeapon = weaponCount;
                    weaponCount++;
                    SetActiveWeapon();
                    break;

                case Pickup.PickupType.Shoe:

                    weapons.Add(Instantiate(Shoe, transform));
                    weapons[weaponCount].SetActive(false);
                    activeWeapon = weaponCount;
                    weaponCount++;
                    SetActiveWeapon();
                    break;

                case Pickup.PickupType.News:
                    weapons.Add(Instantiate(News, transform));
                    weapons[weaponCount].SetActive(false);
                    activeWeapon = weaponCount;
                    weaponCount++;
                    SetActiveWeapon();
                    break;

                case Pickup.PickupType.Swatter:
                    weapons.Add(Instantiate(Swatter, transform));
                    weapons[weaponCount].SetActive(false);
                    activeWeapon = weaponCount;
                    weaponCount++;
                    SetActiveWeapon();
                    break;

                case Pickup.PickupType.Ladel:
                    weapons.Add(Instantiate(Ladel, transform));
                    weapons[weaponCount].SetActive(false);
                    activeWeapon = weaponCount;
                    weaponCount++;
                    SetActiveWeapon();
                    break;

                case Pickup.PickupType.Hose:
                    weapons.Add(Instantiate(Hose, transform));
                    weapons[weaponCount].SetActive(false);
                    activeWeapon = weaponCount;
                    weaponCount++;
                    SetActiveWeapon();
                    break;

                case Pickup.PickupType.Blower:
                    weapons.Add(Instantiate(Blower, transform));
                    weapons[weaponCount].SetActive(false);
                    activeWeapon = weaponCount;
                    weaponCount++;
                    SetActiveWeapon();
                    break;
                
                case Pickup.PickupType.Cane:
                    weapons.Add(Instantiate(Cane, transform));
                    weapons[weaponCount].SetActive(false);
                    activeWeapon = weaponCount;
                    weaponCount++;
                    SetActiveWeapon();
                    break;

                case Pickup.PickupType.Broom:
                    weapons.Add(Instantiate(Broom, transform));
                    weapons[weaponCount].SetActive(false);
                    activeWeapon = weaponCount;
                    weaponCount++;
                    SetActiveWeapon();
                    break;
            }
        }
    }

    /// <summary>
    /// Drops the first weapon that is active in the hierarchy from the list and lowers the count;
    /// the loop breaks right after Remove, as continuing a foreach over a list changed inside it
    /// throws. The object itself stays in the scene.
    /// </summary>
    public void RemoveActiveWeapon()
    {
        foreach (GameObject weapon in weapons)
        {
            if (weapon.activeInHierarchy)
            {
                weapons.Remove(weapon);
                weaponCount--;
                break;
            }
        }
    }

}
