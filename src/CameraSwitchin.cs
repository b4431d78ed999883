/*
 * Rotates among three cameras on mouse clicks. Each copy of the script sits on a clickable object,
 * and that object's name picks which branch runs, turning on one camera and the next button. Start
 * leaves only the first button visible, so clicks cycle through cam2, cam3, then cam1.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraSwitchin : MonoBehaviour
{
    public GameObject cam1;

    public GameObject cam2;

    public GameObject cam3;

    public GameObject cameraGui1;

    public GameObject cameraGui2;

    public GameObject cameraGui3;

    public void Start()
    {
        cameraGui1.active = true;
        cameraGui2.active = false;
        cameraGui3.active = false;
    }

    public virtual void OnMouseDown()
    {
        // Names are compared exactly, so an object with any other name does nothing when clicked.
        if (name == "cameraGui1")
        {
            cam1.active = false;
            cam2.active = true;
            cam3.active = false;
            cameraGui1.active = false;
            cameraGui2.active = true;
            cameraGui3.active = false;
        }
        if (name == "cameraGui2")
        {
            cam1.active = false;
            cam2.active = false;
            cam3.active = true;
            cameraGui1.active = false;
            cameraGui2.active = false;
            cameraGui3.active = true;
        }
        if (name == "cameraGui3")
        {
            cam1.active = true;
            cam2.active = false;
            cam3.active = false;
            cameraGui1.active = true;
            cameraGui2.active = false;
            cameraGui3.active = false;
        }
    }

    public void Main()
    {
    }
}
