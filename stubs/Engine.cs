// Stand-in for the Unity player's runtime: the scene, the life cycle (Awake, Start, FixedUpdate,
// Update, OnDestroy), the frame loop, level loading, message sending and the log. The host (the
// example or a test) plays the player's part through the public members here: it builds scenes,
// runs frames and gives input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Every line the engine logged since the last Reset.</summary>
        public static readonly List<string> log = new List<string>();
        /// <summary>Called with each line as it is logged.</summary>
        public static Action<string> Logged;
        /// <summary>Builds scene n when Application.LoadLevel asks for it.</summary>
        public static Action<int> SceneBuilder;
        /// <summary>Set once the game calls Application.Quit.</summary>
        public static bool quit;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static bool building;
        internal static int pendingLevel = -1;
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>Empties the scene, the log, PlayerPrefs, input and the device state.</summary>
        public static void Reset()
        {
            ClearScene();
            log.Clear();
            quit = false;
            pendingLevel = -1;
            Application.loadedLevel = 0;
            Application.authorized = false;
            PlayerPrefs.Clear();
            Input.Clear();
            Input.gyro = new Gyroscope();
            SystemInfo.supportsGyroscope = true;
            AndroidJavaObject.orientation = new float[3];
            WebCamTexture.devices = new WebCamDevice[0];
        }

        static void ClearScene()
        {
            foreach (GameObject g in scene.ToList())
                Gone(g);
            scene.Clear();
            destroyQueue.Clear();
        }

        internal static void Log(string line)
        {
            log.Add(line);
            Logged?.Invoke(line);
        }

        /// <summary>A template outside the scene: it gets no calls and is never found or hit.</summary>
        public static GameObject Prefab(string name, GameObject parent = null)
        {
            var g = new GameObject(name, false);
            if (parent is object)
                g.transform.parent = parent.transform;
            return g;
        }

        /// <summary>The active objects of the scene.</summary>
        public static IEnumerable<GameObject> Objects() => scene.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

        /// <summary>Loads scene n at once: the old scene goes, the builder makes the new one, then Awake.</summary>
        public static void LoadLevel(int level)
        {
            ClearScene();
            Application.loadedLevel = level;
            building = true;
            try { SceneBuilder?.Invoke(level); }
            finally { building = false; }
            foreach (GameObject g in scene.ToList())
                if (g.activeInHierarchy)
                    foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                        Awake(b);
        }

        /// <summary>The back key (or another key) for the next frame.</summary>
        public static void PressKey(KeyCode key) => Input.keys.Add(key);

        /// <summary>A tap at a screen pixel for the next frame.</summary>
        public static void Tap(float x, float y)
        {
            Input.tapped = true;
            Input.mousePosition = new Vector3(x, y, 0);
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count && !quit; i++)
                Frame();
        }

        public static void Frame() => Frame(null);

        /// <summary>
        /// One frame of Time.deltaTime: Start where due, the host's input (a click, a press, a
        /// selection), FixedUpdate, Update, the physics step, the deferred destroys, then a level
        /// load that was asked for.
        /// </summary>
        public static void Frame(Action input)
        {
            List<MonoBehaviour> live = Objects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in live)
                if (Alive(b) && !b.started)
                {
                    Awake(b);
                    b.started = true;
                    Call(b, "Start", null, false);
                }
            input?.Invoke();
            foreach (MonoBehaviour b in live)
                if (Alive(b) && b.started)
                    Call(b, "FixedUpdate", null, false);
            foreach (MonoBehaviour b in live)
                if (Alive(b) && b.started)
                    Call(b, "Update", null, false);
            Physics.Step();
            foreach (GameObject g in destroyQueue.ToList())
                Kill(g);
            destroyQueue.Clear();
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                LoadLevel(level);
            }
            Input.Clear();
        }

        static bool Alive(MonoBehaviour b) => b.enabled && b.go.inScene && !b.go.destroyed && b.go.activeInHierarchy;

        static void Kill(GameObject g)
        {
            if (g.destroyed)
                return;
            foreach (Transform child in g.transform.children.ToList())
                Kill(child.gameObject);
            Gone(g);
            scene.Remove(g);
            g.transform.parentT?.children.Remove(g.transform);
        }

        /// <summary>Marks the object destroyed; its scripts that woke get OnDestroy.</summary>
        static void Gone(GameObject g)
        {
            g.destroyed = true;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList())
                Call(b, "OnDestroy", null, false);
        }

        internal static void Enter(GameObject g)
        {
            g.inScene = true;
            scene.Add(g);
            foreach (Transform child in g.transform.children)
                Enter(child.gameObject);
            if (!building && g.transform.parentT is null)
                AwakeAll(g);
        }

        internal static void AwakeAll(GameObject g)
        {
            if (!g.activeInHierarchy)
                return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                Awake(b);
            foreach (Transform child in g.transform.children.ToList())
                AwakeAll(child.gameObject);
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (b.awoken)
                return;
            b.awoken = true;
            Call(b, "Awake", null, false);
        }

        internal static void Send(GameObject g, string method, object value, bool hasValue, bool requireReceiver)
        {
            bool received = false;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                received |= Call(b, method, value, hasValue);
            if (!received && requireReceiver)
                Log("SendMessage " + method + " has no receiver!");
        }

        /// <summary>
        /// Calls the named method, public or private, with the value where it takes one; an exception
        /// in the script is logged and the frame goes on, as in the Unity player.
        /// </summary>
        static bool Call(MonoBehaviour b, string name, object value, bool hasValue)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo[] found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1));
                methods[(type, name)] = found = list.OrderByDescending(m => m.GetParameters().Length).ToArray();
            }
            MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == 0 || hasValue);
            if (method == null)
                return false;
            try
            {
                method.Invoke(b, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + type.Name + "." + name);
            }
            return true;
        }
    }
}
