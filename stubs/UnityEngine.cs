// Stand-in for the Unity engine: only the members the scripts call, plus what a host needs to drive
// them (SendMessage, the axes, deltaTime). No physics, rendering or sound: the speaker writes lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when a tag is not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public GameObject parent;
        public bool activeSelf { get; private set; } = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the named method, private too, on every component that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components)
            {
                var method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A message that no component receives is silently dropped here, unlike Unity,
                // whose SendMessage by default logs an error when no receiver has the method.
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var owner = gameObject; owner != null; owner = owner.parent)
            {
                var component = owner.GetComponent<T>();
                if (component != null) return component;
            }
            return default;
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);

        /// <summary>Runs the routine to its end at once.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// An unknown axis gives 0 here, whereas Unity's GetAxis throws for an axis not set up in
        /// the input manager.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed and assignable here, whereas in Unity deltaTime is read-only and measured each
        /// frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);

        public override string ToString() => FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###})");
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        /// <summary>The torque last given; no physics step turns it into motion.</summary>
        public Vector3 torque;

        public void AddTorque(Vector3 torque) => this.torque = torque;
    }

    public enum PhysicMaterialCombine { Average, Minimum, Multiply, Maximum }

    public class PhysicMaterial
    {
        public float bounciness;
        public PhysicMaterialCombine frictionCombine;
    }

    public class SphereCollider : Component
    {
        public PhysicMaterial material = new PhysicMaterial();
    }

    public class Collision
    {
        public GameObject gameObject;

        public Collision(GameObject gameObject) => this.gameObject = gameObject;
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() => Debug.Log("sound: " + clip?.name);

        public void PlayOneShot(AudioClip clip, float volumeScale) => Debug.Log("sound: " + clip?.name);
    }

    public interface ILocalUser
    {
        string userName { get; }
        bool authenticated { get; }
    }

    public static class Social
    {
        public static ILocalUser localUser;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
