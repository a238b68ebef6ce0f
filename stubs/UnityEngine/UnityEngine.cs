// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI), not Unity itself: only the members that
// src/ and the start call. No physics, no rendering, no editor: contacts between objects are told to it
// (Engine.Touch/Part) and frames run when the start calls Engine.Frame.
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject can be destroyed here, as the cast throws for a component, which Unity
        /// can destroy; removal waits until the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.doomed.Add((GameObject)obj);
        }

        /// <summary>
        /// Gives the bare name, where Unity adds the type in parentheses.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public IReadOnlyList<Component> Components => components;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }

        // Calls the method of that name, private or not, on each component that has one, as Unity does.
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToList())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // An object with no such method gives no error here, whereas Unity by default logs
                // one when nothing receives the message.
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    // World coordinates only: a child keeps its place relative to its parent when the parent moves.
    public class Transform : Component
    {
        Vector3 place;
        readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.Euler(0f, 0f, 0f);
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => place;
            set
            {
                foreach (Transform child in children)
                {
                    child.position = child.position + (value - place);
                }
                place = value;
            }
        }

        /// <summary>
        /// localRotation is the same value as rotation here; in Unity it is relative to the parent.
        /// </summary>
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 eulerAngles => rotation.eulerAngles;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero => new Vector3(0f, 0f, 0f);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        // Degrees, turned about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            float h = MathF.PI / 360f;
            float cx = MathF.Cos(x * h), sx = MathF.Sin(x * h);
            float cy = MathF.Cos(y * h), sy = MathF.Sin(y * h);
            float cz = MathF.Cos(z * h), sz = MathF.Sin(z * h);
            return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz,
                cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0f)
            {
                dot = -dot;
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            }
            float angle = MathF.Acos(MathF.Min(dot, 1f)), sin = MathF.Sin(angle);
            float wa = sin < 1e-5f ? 1f - t : MathF.Sin((1f - t) * angle) / sin;
            float wb = sin < 1e-5f ? t : MathF.Sin(t * angle) / sin;
            return new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
        }

        public Vector3 eulerAngles => new Vector3(
            Degrees(MathF.Asin(Math.Clamp(2f * (w * x - y * z), -1f, 1f))),
            Degrees(MathF.Atan2(2f * (w * y + x * z), 1f - 2f * (x * x + y * y))),
            Degrees(MathF.Atan2(2f * (w * z + x * y), 1f - 2f * (x * x + z * z))));

        static float Degrees(float radians) => (radians * 180f / MathF.PI % 360f + 360f) % 360f;
    }

    public static class Time
    {
        /// <summary>
        /// Time here moves in fixed 0.02-second frames set from the frame count, where Unity
        /// measures real time with a varying deltaTime.
        /// </summary>
        public static float time;
        public static float deltaTime;
    }

    public enum KeyCode
    {
        E, R, RightShift, Z, Q, S, D, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Engine.up.Contains(key);
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    // What the Unity player does between the scripts: the scene's objects, the keys, the contacts and the frame loop.
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static bool quit;
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        static readonly List<(GameObject a, GameObject b, int state)> contacts = new List<(GameObject, GameObject, int)>();
        static int frames;

        public static void NewScene()
        {
            objects.Clear();
            doomed.Clear();
            contacts.Clear();
            held.Clear();
            down.Clear();
            up.Clear();
            frames = 0;
            Time.time = 0f;
            Time.deltaTime = FrameTime;
            quit = false;
        }

        // In the next frame, a and b come into contact.
        public static void Touch(GameObject a, GameObject b)
        {
            contacts.Add((a, b, 0));
        }

        // In the next frame, the contact of a and b ends.
        public static void Part(GameObject a, GameObject b)
        {
            int i = contacts.FindIndex(c => (c.a == a && c.b == b) || (c.a == b && c.b == a));
            if (i >= 0)
            {
                contacts[i] = (contacts[i].a, contacts[i].b, 2);
            }
        }

        public static void Frame()
        {
            if (frames == 0)
            {
                // Awake and Start reach only the objects present at the first frame; Unity also
                // calls them for objects made later.
                Send("Awake", null);
                Send("Start", null);
            }
            // FixedUpdate runs once per frame here, not on its own fixed clock as in Unity.
            Send("FixedUpdate", null);
            // Unity sends either collision or trigger messages for a pair; this stub sends both on
            // stay and exit, and never sends OnTriggerEnter.
            foreach (var (a, b, state) in contacts.ToList())
            {
                if (state == 0)
                {
                    a.SendMessage("OnCollisionEnter", new Collision { gameObject = b });
                    b.SendMessage("OnCollisionEnter", new Collision { gameObject = a });
                }
                else if (state == 1)
                {
                    Stay(a, b);
                    Stay(b, a);
                }
            }
            foreach (var (a, b, state) in contacts.Where(c => c.state == 2).ToList())
            {
                a.SendMessage("OnCollisionExit", new Collision { gameObject = b });
                b.SendMessage("OnCollisionExit", new Collision { gameObject = a });
                a.SendMessage("OnTriggerExit", ColliderOf(b));
                b.SendMessage("OnTriggerExit", ColliderOf(a));
            }
            contacts.RemoveAll(c => c.state == 2);
            for (int i = 0; i < contacts.Count; i++)
            {
                contacts[i] = (contacts[i].a, contacts[i].b, 1);
            }
            Send("Update", null);

            objects.RemoveAll(doomed.Contains);
            contacts.RemoveAll(c => doomed.Contains(c.a) || doomed.Contains(c.b));
            doomed.Clear();
            down.Clear();
            up.Clear();
            frames++;
            Time.time = frames * FrameTime;
        }

        static void Send(string methodName, object value)
        {
            foreach (GameObject o in objects.ToList())
            {
                o.SendMessage(methodName, value);
            }
        }

        static void Stay(GameObject self, GameObject other)
        {
            self.SendMessage("OnCollisionStay", new Collision { gameObject = other });
            self.SendMessage("OnTriggerStay", ColliderOf(other));
        }

        static Collider ColliderOf(GameObject o)
        {
            return o.GetComponent<Collider>() ?? o.AddComponent<Collider>();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Slider : MonoBehaviour
    {
        /// <summary>
        /// Unlike Unity's Slider, value is not clamped to a range.
        /// </summary>
        public float value;
    }
}
