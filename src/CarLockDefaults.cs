/*
 * Sets the opening state of a ten-car selection display: car 1 shows its unlocked texture and cars
 * 2 through 10 show their locked one. All of it happens once in Start, and nothing here changes
 * the flags afterwards.
 */
using System;
using UnityEngine;

[Serializable]
public class CarLockDefaults : MonoBehaviour
{
    /// <summary>
    /// Each car has a pair of textures, and after Start exactly one texture of every pair is
    /// active.
    /// </summary>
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

    public void Start()
    {
        // Each flag is set on its own, so the order of these assignments has no effect; only the
        // true/false values matter.
        car1Unlocked.active = true;
        car2Unlocked.active = false;
        car3Unlocked.active = false;
        car4Unlocked.active = false;
        car5Unlocked.active = false;
        car6Unlocked.active = false;
        car7Unlocked.active = false;
        car8Unlocked.active = false;
        car9Unlocked.active = false;
        car10Unlocked.active = false;
        car1Locked.active = false;
        car2Locked.active = true;
        car3Locked.active = true;
        car4Locked.active = true;
        car5Locked.active = true;
        car6Locked.active = true;
        car7Locked.active = true;
        car8Locked.active = true;
        car9Locked.active = true;
        car10Locked.active = true;
    }

    public void Main()
    {
    }
}
