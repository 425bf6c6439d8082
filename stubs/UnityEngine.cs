// A plain stand-in for the Unity engine, which hosts these scripts and is not installed here: only
// the members that the scripts call and that the example and the tests need to play the engine's
// part. No physics, no rendering, no scene files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // == is approximate, so Equals stays exact
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
            return dx * dx + dy * dy + dz * dz < 1e-10f;
        }
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        static Quaternion AngleAxis(float degrees, float ax, float ay, float az)
        {
            float half = degrees * MathF.PI / 360, sin = MathF.Sin(half);
            return new Quaternion(ax * sin, ay * sin, az * sin, MathF.Cos(half));
        }

        // Unity's order: about Z, then X, then Y.
        public static Quaternion Euler(Vector3 euler) =>
            AngleAxis(euler.y, 0, 1, 0) * AngleAxis(euler.x, 1, 0, 0) * AngleAxis(euler.z, 0, 0, 1);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public class GameObject
    {
        internal readonly List<Component> components = new();
        public string name, tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the method of that name, private ones too, on each script of the object that has it.
        public void SendMessage(string methodName, object value = null)
        {
            // Unlike Unity, whose default requires a receiver and logs an error when nothing has
            // the method, this stub passes over an object without it silently.
            foreach (var component in components.ToArray())
                component.GetType()
                    .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, value == null ? null : new[] { value });
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.components.Find(c => c is T) as T;

        // The object itself first, then down its children.
        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new();
        Transform parentTransform;
        // The world position: a parent does not carry its children.
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        public Vector3 up => rotation * Vector3.up;

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public Transform Find(string name) => children.Find(c => c.gameObject.name == name);

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
    }

    public class Rigidbody2D : Component
    {
        public Vector3 velocity;

        // One 50 Hz physics step of the force on a mass of 1.
        public void AddForce(Vector3 force) => velocity = velocity + force * 0.02f;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, int> integers = new();
        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.GetValueOrDefault(name);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Collision2D(GameObject gameObject) => this.gameObject = gameObject;
    }

    // Kept in memory only.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new();
        public static int GetInt(string key, int defaultValue) => (int)prefs.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue) => (string)prefs.GetValueOrDefault(key, defaultValue);
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public enum KeyCode { A, D, W }

    public static class Input
    {
        static HashSet<KeyCode> held = new(), heldBefore = new();

        // Stands in for the keyboard: the keys held from this frame on.
        public static void SetKeys(params KeyCode[] keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int handle { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// LoadScene replaces this at the call, so GetActiveScene returns the new scene at once.
        /// Unity switches only in the next frame.
        /// </summary>
        static Scene active;
        public static Scene GetActiveScene() => active;
        // Each load, a reload too, is a new scene.
        public static void LoadScene(string sceneName) => active = new Scene { name = sceneName, handle = active.handle + 1 };
    }
}
