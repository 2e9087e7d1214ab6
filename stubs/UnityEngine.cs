// Stand-in for Unity's engine (namespace UnityEngine), written from what this project's scripts call.
// Not Unity's code: one scene, a frame loop and box triggers, so that the scripts can run; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        // Moves from a towards b by the fraction t, held to 0..1
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        /// <summary>
        /// Holds no components; Unity's identity is (0, 0, 0, 1).
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public enum PrimitiveType { Cube }

    public static class Time
    {
        public static float time; // seconds since the scene began
        /// <summary>
        /// Fixed here; in Unity it is the length of each frame.
        /// </summary>
        public static float deltaTime = 0.02f; // one frame, 1/50 s
    }

    // The keyboard: the host sets what an axis is held at
    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Object
    {
        public string name;

        // Objects of the active GameObjects only, as Unity finds them
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();

        // A copy of the original's GameObject and all its components, at position
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            foreach (Component c in source.components.Skip(1))
            {
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is MonoBehaviour m) { m.started = false; m.timers = new List<MonoBehaviour.Timer>(); }
                copy.components.Add(k);
            }
            copy.transform.position = position;
            return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];

        /// <summary>
        /// Sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Awake is never sent here; Unity sends it from AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // A cube gets a unit box collider
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject primitive = new GameObject(type.ToString());
            primitive.AddComponent<Collider>();
            return primitive;
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// A tag that is not defined gives an empty array here; Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    /// <summary>
    /// No physics: a body stays where it is put, while Unity's falls under gravity.
    /// </summary>
    public class Rigidbody : Component { }

    // A box of size around the transform's position
    public class Collider : Component
    {
        /// <summary>
        /// Any two overlapping boxes get OnTriggerEnter here; Unity also needs a trigger collider
        /// and a Rigidbody on one of them.
        /// </summary>
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Animator : Component
    {
        private Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
    }

    public class Sprite : Object { }

    public class MonoBehaviour : Component
    {
        // An invoke (method) or a coroutine (routine) due at a time; rate > 0 repeats it
        internal class Timer { public string method; public IEnumerator routine; public float due, rate; }
        internal List<Timer> timers = new List<Timer>();
        internal bool started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            timers.Add(new Timer { method = methodName, due = Time.time + time, rate = repeatRate });

        public void CancelInvoke() => timers.RemoveAll(t => t.routine == null);

        // Runs the coroutine up to its first yield
        public void StartCoroutine(string methodName) => Resume((IEnumerator)Send(methodName));

        public void StopAllCoroutines() => timers.RemoveAll(t => t.routine != null);

        private void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                timers.Add(new Timer { routine = routine, due = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f) });
        }

        // Calls the script's method of that name, private or not, if it has one
        internal object Send(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

        // Runs the invokes and coroutines that are due
        internal void RunTimers()
        {
            foreach (Timer t in timers.ToArray())
            {
                if (t.due > Time.time || !timers.Contains(t))
                    continue;
                if (t.rate > 0f) t.due += t.rate;
                else timers.Remove(t);
                if (t.routine != null) Resume(t.routine);
                else Send(t.method);
            }
        }
    }

    // The host's side, what the Unity player does: the scene's objects and its frames
    public static class Engine
    {
        public static List<GameObject> scene = new List<GameObject>();
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // A new, empty scene at time 0 with no key held
        public static void Clear()
        {
            scene.Clear();
            touching.Clear();
            Input.axes.Clear();
            Time.time = 0f;
        }

        // One frame: Start where it is due, Update, the due invokes and coroutines, then the triggers
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) b.Send("Update");
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) b.RunTimers();

            // OnTriggerEnter to the scripts of both objects, the frame their boxes start to overlap
            Collider[] all = Object.FindObjectsOfType<Collider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if (Overlap(all[i], all[j])) now.Add((all[i], all[j]));
            foreach ((Collider a, Collider b) in now.Except(touching))
            {
                foreach (MonoBehaviour s in a.gameObject.components.OfType<MonoBehaviour>()) s.Send("OnTriggerEnter", b);
                foreach (MonoBehaviour s in b.gameObject.components.OfType<MonoBehaviour>()) s.Send("OnTriggerEnter", a);
            }
            touching = now;
        }

        private static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position, reach = (a.size + b.size) * 0.5f;
            return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
        }
    }
}
