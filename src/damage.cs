/*
 * Keeps a health count shown in a GUIText. Each contact with a Police-tagged object costs one
 * point, and a one-second lockout means steady contact drains at most one point per second.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class damage : MonoBehaviour
{
    [NonSerialized]
    public static int health;

    public bool collided;

    public GUIText healthguitext;

    public void Start()
    {
        health = 100;
    }

    public virtual void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.collider.gameObject.tag == "Police") StartCoroutine(LessDamage());
    }

    public void Update()
    {
        healthguitext.text = health.ToString();
    }

    public virtual IEnumerator LessDamage()
    {
        if (!collided)
        {
            health--;
            collided = true;
            yield return new WaitForSeconds(1f);
            collided = false;
        }
    }

    public virtual void Die()
    {
    }

    public void Main()
    {
        if (health <= 0) Die();
    }
}
