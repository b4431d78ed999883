/*
 * Shows which of ten cars are available, based on saved progress. Main copies the saved integers
 * from PlayerPrefs into the carReached fields. Every frame, Update turns those numbers into each
 * car's visible state: its unlocked texture, its locked texture and its collider object. Car N+1
 * opens when carReachedN equals N and closes when it is 0, while car 1 is never locked by this
 * code.
 */
using System;
using UnityEngine;

[Serializable]
public class CarUnlockTracker : MonoBehaviour
{
    public GUITexture car1Unlocked;

    public GUITexture car1Locked;

    public GUITexture car2Unlocked;

    public GUITexture car2Locked;

    public GUITexture car3Unlocked;

    public GUITexture car3Locked;

    public GUITexture car4Unlocked;

    public GUITexture car4Locked;

    public GUITexture car5Unlocked;

    public GUITexture car5Locked;

    public GUITexture car6Unlocked;

    public GUITexture car6Locked;

    public GUITexture car7Unlocked;

    public GUITexture car7Locked;

    public GUITexture car8Unlocked;

    public GUITexture car8Locked;

    public GUITexture car9Unlocked;

    public GUITexture car9Locked;

    public GUITexture car10Unlocked;

    public GUITexture car10Locked;

    /// <summary>
    /// Each collider object is switched on and off together with its car's unlocked texture.
    /// </summary>
    public GameObject car1Collider;

    public GameObject car2Collider;

    public GameObject car3Collider;

    public GameObject car4Collider;

    public GameObject car5Collider;

    public GameObject car6Collider;

    public GameObject car7Collider;

    public GameObject car8Collider;

    public GameObject car9Collider;

    public GameObject car10Collider;

    public int carSelect;

    /// <summary>
    /// carReachedN governs car N+1, not car N, and the value that unlocks it is the field's own
    /// number.
    /// </summary>
    public int carReached1;

    public int carReached2;

    public int carReached3;

    public int carReached4;

    public int carReached5;

    public int carReached6;

    public int carReached7;

    public int carReached8;

    public int carReached9;

    public int carReached10;

    /// <summary>
    /// Update rewrites the same flags every frame, so the display follows any change to the
    /// carReached fields within one frame.
    /// </summary>
    public void Update()
    {
        // Car 1 is unlocked in both branches, so only car 2 depends on carReached1. A value other
        // than 0 or 1 skips both branches and leaves cars 1 and 2 as they were.
        if (carReached1 == 1)
        {
            car1Unlocked.active = true;
            car1Locked.active = false;
            car1Collider.active = true;
            car2Unlocked.active = true;
            car2Locked.active = false;
            car2Collider.active = true;
        }
        else if (carReached1 == 0)
        {
            car1Unlocked.active = true;
            car1Locked.active = false;
            car1Collider.active = true;
            car2Unlocked.active = false;
            car2Locked.active = true;
            car2Collider.active = false;
        }
        // Example: carReached2 = 2 unlocks car 3, but carReached2 = 1 matches neither test, so car
        // 3 keeps whatever state it already had instead of being relocked. The same pattern
        // repeats for cars 4 to 10.
        if (carReached2 == 2)
        {
            car3Unlocked.active = true;
            car3Locked.active = false;
            car3Collider.active = true;
        }
        else if (carReached2 == 0)
        {
            car3Unlocked.active = false;
            car3Locked.active = true;
            car3Collider.active = false;
        }
        if (carReached3 == 3)
        {
            car4Unlocked.active = true;
            car4Locked.active = false;
            car4Collider.active = true;
        }
        else if (carReached3 == 0)
        {
            car4Unlocked.active = false;
            car4Locked.active = true;
            car4Collider.active = false;
        }
        if (carReached4 == 4)
        {
            car5Unlocked.active = true;
            car5Locked.active = false;
            car5Collider.active = true;
        }
        else if (carReached4 == 0)
        {
            car5Unlocked.active = false;
            car5Locked.active = true;
            car5Collider.active = false;
        }
        if (carReached5 == 5)
        {
            car6Unlocked.active = true;
            car6Locked.active = false;
            car6Collider.active = true;
        }
        else if (carReached5 == 0)
        {
            car6Unlocked.active = false;
            car6Locked.active = true;
            car6Collider.active = false;
        }
        if (carReached6 == 6)
        {
            car7Unlocked.active = true;
            car7Locked.active = false;
            car7Collider.active = true;
        }
        else if (carReached6 == 0)
        {
            car7Unlocked.active = false;
            car7Locked.active = true;
            car7Collider.active = false;
        }
        if (carReached7 == 7)
        {
            car8Unlocked.active = true;
            car8Locked.active = false;
            car8Collider.active = true;
        }
        else if (carReached7 == 0)
        {
            car8Unlocked.active = false;
            car8Locked.active = true;
            car8Collider.active = false;
        }
        if (carReached8 == 8)
        {
            car9Unlocked.active = true;
            car9Locked.active = false;
            car9Collider.active = true;
        }
        else if (carReached8 == 0)
        {
            car9Unlocked.active = false;
            car9Locked.active = true;
            car9Collider.active = false;
        }
        // carReached9 is the last field checked, and it drives car 10.
        if (carReached9 == 9)
        {
            car10Unlocked.active = true;
            car10Locked.active = false;
            car10Collider.active = true;
        }
        else if (carReached9 == 0)
        {
            car10Unlocked.active = false;
            car10Locked.active = true;
            car10Collider.active = false;
        }
    }

    public void Main()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so with no progress every
        // field is 0. Update then shows car 1 unlocked and cars 2 to 10 locked.
        carReached1 = PlayerPrefs.GetInt("Savedcar1");
        carReached2 = PlayerPrefs.GetInt("Savedcar2");
        carReached3 = PlayerPrefs.GetInt("Savedcar3");
        carReached4 = PlayerPrefs.GetInt("Savedcar4");
        carReached5 = PlayerPrefs.GetInt("Savedcar5");
        carReached6 = PlayerPrefs.GetInt("Savedcar6");
        carReached7 = PlayerPrefs.GetInt("Savedcar7");
        carReached8 = PlayerPrefs.GetInt("Savedcar8");
        carReached9 = PlayerPrefs.GetInt("Savedcar9");
        carReached10 = PlayerPrefs.GetInt("Savedcar10");
        // The selected-car number is read from its own key beside the progress values.
        carSelect = PlayerPrefs.GetInt("carSelect");
    }
}
