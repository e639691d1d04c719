// Stand-in for the Unity engine: not the engine, only the members that the scripts call, plus
// Host, which does the part of a scene load and of the engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only a null check; Unity's operator also gives false for an object that has been
        /// destroyed.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public class GameObject : Object
    {
        public string name, tag;
        public int layer;
        public bool active = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null)
                    AddComponent(r.type);
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public GUIText guiText => (GUIText)gameObject.GetComponent(typeof(GUIText));
        public bool active { get => gameObject.active; set => gameObject.active = value; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        List<(IEnumerator e, float at)> routines = new List<(IEnumerator, float)>();

        public void StartCoroutine_Auto(IEnumerator e)
        {
            // The first step runs at once, as in Unity, but a yield of anything other than
            // WaitForSeconds is due at the current time, so a coroutine started before Resume in a
            // frame goes on in that same frame, where Unity waits for the next one.
            if (e.MoveNext())
                routines.Add((e, Time.time + ((e.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal void Resume()
        {
            foreach (var r in routines.ToArray())
                if (r.at <= Time.time && routines.Remove(r))
                    StartCoroutine_Auto(r.e);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion localRotation = new Quaternion(0, 0, 0, 1);

        // Euler angles in degrees, applied Z then X then Y, read back in 0..360.
        public Vector3 eulerAngles
        {
            get
            {
                Quaternion q = localRotation;
                return new Vector3(Deg(Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1))),
                                   Deg(Math.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y))),
                                   Deg(Math.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z))));
            }
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        static float Deg(double radians) => Mathf.Repeat((float)radians / Mathf.Deg2Rad, 360);

        /// <summary>
        /// Uses only this transform's own rotation, since nothing here has a parent; Unity applies
        /// the world rotation.
        /// </summary>
        public Vector3 TransformDirection(Vector3 direction) => localRotation * direction;

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            eulerAngles = new Vector3(Deg(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Deg(Math.Atan2(d.x, d.z)), 0);
        }
    }

    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        Dictionary<string, float> values = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { values[name] = value; }
        public float GetFloat(string name) => values[name];
    }

    public class GUIText : Component
    {
        public string text;
    }

    public class AudioClip : Object { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class RequireComponent : Attribute
    {
        internal Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => this * (1 / magnitude);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
        public static Vector3 operator -(Vector3 a) => a * -1;
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float half = angle * Mathf.Deg2Rad / 2;
            axis = axis.normalized * (float)Math.Sin(half);
            return new Quaternion(axis.x, axis.y, axis.z, (float)Math.Cos(half));
        }

        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion p = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(p.x, p.y, p.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color yellow => new Color { r = 1, g = 1, a = 1 };
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)Math.PI / 180;
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        internal static float Clamp01(float t) => Math.Clamp(t, 0, 1);
        internal static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        // Turns the short way round: from 350 to 10 goes up through 0.
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = Repeat(b - a, 360);
            return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
        }
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public static class Input
    {
        internal static string[] down = new string[0];
        public static bool GetButtonDown(string buttonName) => Array.IndexOf(down, buttonName) >= 0;
    }

    public static class Application
    {
        public static int loadedLevel;
        /// <summary>
        /// Only records the index and loads or unloads no objects, unlike Unity, which replaces the
        /// scene.
        /// </summary>
        public static void LoadLevel(int index) { loadedLevel = index; }
    }

    public static class Screen
    {
        public static bool showCursor = true;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Gizmos
    {
        public static Color color;
        public static List<(Color, Vector3, float)> drawn = new List<(Color, Vector3, float)>();
        public static void DrawSphere(Vector3 center, float radius) { drawn.Add((color, center, radius)); }
    }

    public struct RaycastHit
    {
        public float distance;
    }

    // Every collider is a sphere; one counts where 1 << its layer is in the mask.
    public static class Physics
    {
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask) =>
            Raycast(start, end - start, out hit, (end - start).magnitude, layerMask);

        // A ray that starts inside a collider does not hit it.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            direction = direction.normalized;
            foreach (Collider c in Host.Colliders(layerMask))
            {
                Vector3 m = origin - c.transform.position;
                float b = Dot(m, direction), outside = Dot(m, m) - c.radius * c.radius;
                float t = -b - (float)Math.Sqrt(b * b - outside);
                if (outside > 0 && t >= 0 && t <= maxDistance && t < hit.distance)
                    hit.distance = t;
            }
            return hit.distance <= maxDistance;
        }

        public static bool CheckSphere(Vector3 position, float radius, int layerMask) =>
            Host.Colliders(layerMask).Any(c => (position - c.transform.position).magnitude < radius + c.radius);

        static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    }

    // The host's part: the objects of the loaded scene, and one frame of the engine's loop.
    public static class Host
    {
        public static List<GameObject> objects = new List<GameObject>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static IEnumerable<Collider> Colliders(int layerMask) =>
            objects.Where(g => g.active && (layerMask & 1 << g.layer) != 0).SelectMany(g => g.components.OfType<Collider>());

        public static void Frame(float deltaTime, params string[] buttons)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.down = buttons;
            var live = objects.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            // Awake and Start run back to back for each object on the first frame it is live,
            // whereas Unity calls Awake when the object is created or activated.
            foreach (MonoBehaviour b in live.Where(m => !m.started))
            {
                b.started = true;
                Call(b, "Awake");
                Call(b, "Start");
            }
            live.ForEach(b => Call(b, "Update"));
            live.ForEach(b => b.Resume());
            live.ForEach(b => Call(b, "LateUpdate"));

            var colliders = Colliders(-1).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], c = colliders[j];
                    // Any two overlapping colliders trigger each other; Unity calls OnTriggerEnter
                    // only where a trigger collider and a Rigidbody are involved, and this stub
                    // has neither.
                    if ((a.transform.position - c.transform.position).magnitude < a.radius + c.radius
                        && now.Add((a, c)) && !touching.Contains((a, c)))
                    {
                        Enter(a, c);
                        Enter(c, a);
                    }
                }
            touching = now;
        }

        static void Enter(Collider self, Collider other)
        {
            foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                Call(b, "OnTriggerEnter", other);
        }

        static void Call(MonoBehaviour b, string message, params object[] args) =>
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
    }
}
