// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): the members
// that src/ calls, and Engine, the engine's part that example/ and tests/ drive (frames, contacts, a new
// scene). No physics, rendering or sound output: the host says what touched what.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's part: advances frames, tells both sides of a contact, and clears the scene.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
        internal static int frame;

        /// <summary>
        /// One frame of the given seconds: Start and Update, then the coroutines, then timed destroys.
        /// </summary>
        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            foreach (GameObject gameObject in objects.ToList())
            {
                foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (script.enabled && gameObject.activeInHierarchy)
                    {
                        if (!script.started)
                        {
                            script.started = true;
                            script.Send("Start");
                        }
                        script.Send("Update");
                    }
                }
            }
            foreach (Coroutine routine in routines.ToList())
            {
                if (routines.Contains(routine) && routine.frame < frame && routine.Ready())
                {
                    routine.Next();
                }
            }
            routines.RemoveAll(routine => routine.done);
            foreach (GameObject target in doomed.Keys.ToList())
            {
                if ((doomed[target] -= Time.deltaTime) <= 0)
                {
                    doomed.Remove(target);
                    Object.Destroy(target);
                }
            }
        }

        /// <summary>
        /// Two colliders touched: OnTriggerEnter on both sides.
        /// </summary>
        public static void Touch(Collider a, Collider b)
        {
            Contact(a, b, "OnTriggerEnter", b, a);
        }

        /// <summary>
        /// Two colliders parted: OnTriggerExit on both sides.
        /// </summary>
        public static void Part(Collider a, Collider b)
        {
            Contact(a, b, "OnTriggerExit", b, a);
        }

        /// <summary>
        /// Two colliders collided: OnCollisionEnter on both sides.
        /// </summary>
        public static void Collide(Collider a, Collider b)
        {
            Contact(a, b, "OnCollisionEnter", new Collision { gameObject = b.gameObject }, new Collision { gameObject = a.gameObject });
        }

        static void Contact(Collider a, Collider b, string message, object toA, object toB)
        {
            if (a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
            {
                a.gameObject.SendToScripts(message, toA);
                b.gameObject.SendToScripts(message, toB);
            }
        }

        /// <summary>
        /// Ends the current scene: its objects and coroutines go.
        /// </summary>
        internal static void EndScene()
        {
            objects.ForEach(gameObject => gameObject.activeSelf = false);
            objects.Clear();
            routines.Clear();
            doomed.Clear();
        }

        /// <summary>
        /// Everything cleared for a fresh start: the scene, the stored prefs, time, volume and input.
        /// </summary>
        public static void Clear()
        {
            EndScene();
            PlayerPrefs.values.Clear();
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Input.heldButton = -1;
            SceneManagement.SceneManager.requested = null;
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a GameObject with its components, without children, at the given place.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name) { tag = source.tag, activeSelf = false };
            foreach (Component component in source.components.Skip(1))
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script)
                {
                    script.awake = script.started = false;
                }
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(source.activeSelf);
            return copy as T;
        }

        /// <summary>
        /// Removes a GameObject from the scene, at once or after t seconds of game time.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            GameObject target = obj as GameObject;
            if (target != null && t > 0)
            {
                Engine.doomed[target] = t;
            }
            else if (target != null)
            {
                target.SetActive(false);
                Engine.objects.Remove(target);
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Components of active objects only, in the order the objects were made.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Adds a component; a script on an active object gets Awake and OnEnable at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour script && activeInHierarchy)
            {
                script.Activate();
            }
            return component;
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
            {
                Propagate(value);
            }
        }

        /// <summary>
        /// Activation reaches this object and its active children: Awake the first time and OnEnable;
        /// deactivation stops their coroutines.
        /// </summary>
        void Propagate(bool active)
        {
            Engine.routines.RemoveAll(routine => !active && routine.owner.gameObject == this);
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                if (active)
                {
                    script.Activate();
                }
            }
            foreach (Transform child in transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Propagate(active);
                }
            }
        }

        internal void SendToScripts(string message, object argument)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Send(message, argument);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>
        /// Turns by the given Euler angles about the object's own axes.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake;
        internal bool started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Runs the routine to its first yield now; the frames resume it from there.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            coroutine.Next();
            if (!coroutine.done)
            {
                Engine.routines.Add(coroutine);
            }
            return coroutine;
        }

        internal void Activate()
        {
            if (!awake)
            {
                awake = true;
                Send("Awake");
            }
            if (enabled)
            {
                Send("OnEnable");
            }
        }

        /// <summary>
        /// Calls the message by name, public or private, as the engine does.
        /// </summary>
        internal void Send(string message, params object[] arguments)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, arguments);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int frame;
        float wait;

        /// <summary>
        /// null waits one frame, WaitForSeconds waits game time, a Coroutine waits for its end.
        /// </summary>
        internal bool Ready()
        {
            if (routine.Current is Coroutine other)
            {
                return other.done;
            }
            return (wait -= Time.deltaTime) <= 0;
        }

        internal void Next()
        {
            frame = Engine.frame;
            done = !routine.MoveNext();
            wait = !done && routine.Current is WaitForSeconds delay ? delay.seconds : 0;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Mathf
    {
        public const float Rad2Deg = 180 / MathF.PI;
        public const float Deg2Rad = MathF.PI / 180;

        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }

        public static float Atan2(float y, float x)
        {
            return MathF.Atan2(y, x);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 v, float f)
        {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        /// <summary>
        /// Turns about z, then x, then y, by the given degrees.
        /// </summary>
        public static Quaternion Euler(Vector3 euler)
        {
            return Axis(new Vector3(0, 1, 0), euler.y) * Axis(new Vector3(1, 0, 0), euler.x) * Axis(new Vector3(0, 0, 1), euler.z);
        }

        static Quaternion Axis(Vector3 axis, float degrees)
        {
            float half = degrees * Mathf.Deg2Rad / 2;
            Vector3 v = axis * MathF.Sin(half);
            return new Quaternion(v.x, v.y, v.z, MathF.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        /// <summary>
        /// Blends from a to b by t along the shorter way, normalised.
        /// </summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
            Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
            float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green
        {
            get { return new Color(0, 1, 0, 1); }
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class MeshRenderer : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The last trigger set.
        /// </summary>
        public string trigger;

        public void SetTrigger(string name)
        {
            trigger = name;
        }
    }

    /// <summary>
    /// A fixed top-down view: world x and z within 10 units of the camera fill the viewport, on a
    /// screen of 800 by 800 pixels.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(camera => camera.gameObject.tag == "MainCamera"); }
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 eye = transform.position;
            return new Vector3((p.x - eye.x) / 20 + 0.5f, (p.z - eye.z) / 20 + 0.5f, eye.y - p.y);
        }

        public Vector3 ScreenToViewportPoint(Vector3 p)
        {
            return new Vector3(p.x / 800, p.y / 800, p.z);
        }
    }

    /// <summary>
    /// The host sets the pointer and the button held.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static int heldButton = -1;

        public static bool GetMouseButton(int button)
        {
            return button == heldButton;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);

        /// <summary>
        /// Nothing is drawn, so the alpha takes its target at once.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            color.a = alpha;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene last asked for; the host builds it.
        /// </summary>
        public static string requested;

        public static void LoadSceneAsync(string sceneName)
        {
            requested = sceneName;
            Engine.EndScene();
        }
    }
}
