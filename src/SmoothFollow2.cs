/*
 * Keeps a camera behind and above a tagged target. Each LateUpdate it eases its yaw and height
 * toward the target's, places itself distance units behind along that yaw, and looks at the
 * target. The target is looked up by tag in FixedUpdate and again in LateUpdate, so whichever
 * object carries the tag is followed.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[Serializable]
public class SmoothFollow2 : MonoBehaviour
{
    public Transform target;

    public float distance = 10f;

    public float height = 5f;

    public float heightDamping = 2f;

    public float rotationDamping = 3f;

    public string TagToFind = "Player";

    public int x;

    public int y;

    public int z;

    public virtual void FixedUpdate()
    {
        FindPlayer();
    }

    public virtual void LateUpdate()
    {
        // Until a target is set in the inspector or found by tag, the frame does nothing.
        if (!target) return;
        FindPlayer();
        var wantedRotationAngle = target.eulerAngles.y;
        var wantedHeight = target.position.y + height;
        var currentRotationAngle = transform.eulerAngles.y;
        var currentHeight = transform.position.y;
        // The lerp fraction is damping times frame time. For example, rotationDamping 3 at 0.02 s
        // per frame gives 0.06, closing 6% of the angle gap each frame.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        transform.position = target.position;
        transform.position = transform.position - currentRotation * Vector3.forward * distance;
        var newPosition = transform.position;
        newPosition.y = currentHeight;
        transform.position = newPosition;
        transform.LookAt(target);
    }

    public virtual void FindPlayer()
    {
        var player = GameObject.FindWithTag(TagToFind);
        if (player) target = player.transform;
    }

    public void Main()
    {
    }
}
