// A stand-in for the Unity engine: the scene's objects and components, holding what the scripts
// set and what the engine's part (the example, the tests) feeds in. No physics and no rendering.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static implicit operator bool(Object exists)
        {
            return !ReferenceEquals(exists, null);
        }
    }

    public class GameObject : Object
    {
        private static readonly List<GameObject> scene = new List<GameObject>();

        private readonly List<Component> components = new List<Component>();

        public bool active = true;

        public string tag = "Untagged";

        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal T GetComponent<T>() where T : Component
        {
            return (T)components.Find(component => component is T);
        }

        public static GameObject FindWithTag(string tag)
        {
            return scene.Find(gameObject => gameObject.active && gameObject.tag == tag);
        }

        /// <summary>The engine's part: unloads every object, so that a new scene can be built.</summary>
        public static void ClearScene()
        {
            scene.Clear();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public bool active { get => gameObject.active; set => gameObject.active = value; }

        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();

        public AudioSource audio => gameObject.GetComponent<AudioSource>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        private static readonly List<(IEnumerator routine, float due)> waiting = new List<(IEnumerator, float)>();

        public void StartCoroutine(IEnumerator routine)
        {
            Run(routine);
        }

        /// <summary>Runs the routine to its next yield, and keeps it until the time it waits for.</summary>
        private static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                waiting.Add((routine, Time.time + (wait == null ? 0f : wait.seconds)));
            }
        }

        /// <summary>The engine's part calls this once a frame: it resumes each routine that is due.</summary>
        public static void ResumeCoroutines()
        {
            foreach (var due in waiting.FindAll(entry => entry.due <= Time.time))
            {
                waiting.Remove(due);
                Run(due.routine);
            }
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        /// <summary>Degrees, turned about z, then x, then y.</summary>
        public Vector3 eulerAngles;

        public void Translate(float x, float y, float z)
        {
            position = position + Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z) * new Vector3(x, y, z);
        }

        /// <summary>Turns the forward (z) axis towards the target, with no roll.</summary>
        public void LookAt(Transform target)
        {
            Vector3 to = target.position - position;
            float pitch = -(float)Math.Atan2(to.y, Math.Sqrt(to.x * to.x + to.z * to.z));
            float yaw = (float)Math.Atan2(to.x, to.z);
            eulerAngles = new Vector3(Mathf.Repeat(pitch * Mathf.Rad2Deg, 360f), Mathf.Repeat(yaw * Mathf.Rad2Deg, 360f), 0f);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;

        public float drag;

        public Vector3 velocity;
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
    }

    public class Light : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class WheelCollider : Collider
    {
        public float steerAngle;

        public float motorTorque;

        public float brakeTorque;

        /// <summary>Set by the engine's part, as the physics would.</summary>
        public float rpm;

        /// <summary>The ground hit that the physics last reported; set by the engine's part.</summary>
        public WheelHit groundHit;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = groundHit;
            return true;
        }
    }

    public struct WheelHit
    {
        public float sidewaysSlip;
    }

    public class ControllerColliderHit
    {
        public Collider collider;
    }
}
