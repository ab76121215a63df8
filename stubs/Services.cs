// Stand-in for the Unity engine's services that the game's scripts call: time, input and the
// device, the screen and camera projection, the application, PlayerPrefs, physics (sphere colliders,
// rigidbodies, the ground plane y = 0), the web camera, sounds, animations and the debug log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float smoothDeltaTime => 0.02f;
    }

    public enum KeyCode { Escape }

    public class Gyroscope
    {
        public bool enabled;
        /// <summary>The device's attitude, set by the host.</summary>
        public Quaternion attitude = Quaternion.identity;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool tapped;
        public static Vector3 mousePosition;
        public static Gyroscope gyro = new Gyroscope();

        public static bool GetKeyUp(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonUp(int button) => button == 0 && tapped;

        internal static void Clear()
        {
            keys.Clear();
            tapped = false;
        }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
    }

    public static class SystemInfo
    {
        /// <summary>Set by the host: whether the device has a gyroscope.</summary>
        public static bool supportsGyroscope = true;
    }

    public enum UserAuthorization { WebCam }

    public static class Application
    {
        internal static bool authorized;
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            Engine.Log("LoadLevel " + index);
            Engine.pendingLevel = index;
        }

        /// <summary>Writes PlayerPrefs, as the Unity player does on quitting.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.Log("Quit");
            Engine.quit = true;
        }

        public static void OpenURL(string url) => Engine.Log("OpenURL " + url);
        public static void RequestUserAuthorization(UserAuthorization mode) => authorized = true;
        public static bool HasUserAuthorization(UserAuthorization mode) => authorized;
    }

    /// <summary>Values live in memory; Save writes them to the host's file, read back on the next start.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;

        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t"
                    + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }

        /// <summary>Keeps the prefs in this file from now on, reading what it holds.</summary>
        public static void UseFile(string path)
        {
            file = path;
            if (!File.Exists(path))
                return;
            foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                values[p[0]] = p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture) : (object)float.Parse(p[2], CultureInfo.InvariantCulture);
        }

        internal static void Clear()
        {
            values.Clear();
            file = null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString());
    }

    public class Camera : Behaviour
    {
        const float HalfFieldOfView = 30 * Mathf.Deg2Rad;

        /// <summary>The camera of the active object tagged MainCamera.</summary>
        public static Camera main => Engine.Objects().Where(g => g.tag == "MainCamera").Select(g => g.camera).FirstOrDefault(c => c is object);
        public static Camera mainCamera => main;

        Vector3 ViewDirection(Vector3 screen)
        {
            float tan = (float)Math.Tan(HalfFieldOfView), aspect = (float)Screen.width / Screen.height;
            return new Vector3((screen.x / Screen.width * 2 - 1) * tan * aspect, (screen.y / Screen.height * 2 - 1) * tan, 1);
        }

        /// <summary>The world point at screen pixel (x, y), z units in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.rotation * (ViewDirection(position) * position.z);

        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.rotation * ViewDirection(position));
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider.transform;
    }

    /// <summary>A sphere of the given radius around its object.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool useGravity = true;
        internal bool grounded;

        /// <summary>A body of mass 1: an impulse adds to the velocity at once, a force over the frame.</summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
        public void AddTorque(Vector3 torque, ForceMode mode) => angularVelocity += torque * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
    }

    public class Collision
    {
        public Transform transform;
    }

    public static class Physics
    {
        static readonly GameObject ground = new GameObject("Ground", false);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance);

        /// <summary>The nearest active collider that the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            foreach (Collider c in Engine.Objects().SelectMany(g => g.components.OfType<Collider>()))
            {
                Vector3 oc = ray.origin - c.transform.position;
                float b = Vector3.Dot(oc, ray.direction), disc = b * b - (oc.sqrMagnitude - c.radius * c.radius);
                float t = disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
                if (t >= 0 && t <= hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
            }
            return hitInfo.collider is object;
        }

        /// <summary>
        /// Moves each body by its velocity; those that use gravity fall and stop on the ground plane,
        /// where their object gets OnCollisionEnter once.
        /// </summary>
        internal static void Step()
        {
            foreach (Rigidbody r in Engine.Objects().Select(g => g.rigidbody).Where(r => r is object && !r.grounded).ToList())
            {
                if (r.useGravity)
                    r.velocity += new Vector3(0, -9.81f * Time.deltaTime, 0);
                Vector3 p = r.transform.position + r.velocity * Time.deltaTime;
                if (r.useGravity && p.y <= 0)
                {
                    p.y = 0;
                    r.velocity = r.angularVelocity = Vector3.zero;
                    r.grounded = true;
                    r.transform.position = p;
                    Engine.Send(r.gameObject, "OnCollisionEnter", new Collision { transform = ground.transform }, true, false);
                }
                else
                    r.transform.position = p;
            }
        }
    }

    public class Texture : Object { }

    public struct WebCamDevice
    {
        public string name;
    }

    public class WebCamTexture : Texture
    {
        /// <summary>The device's cameras, set by the host.</summary>
        public static WebCamDevice[] devices = new WebCamDevice[0];
        public bool isPlaying;

        public WebCamTexture(string deviceName) { name = deviceName; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        /// <summary>A playing camera delivers a new image each frame.</summary>
        public bool didUpdateThisFrame => isPlaying;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Log("Sound " + clip.name);
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip last asked for.</summary>
        public string playing;

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }
    }
}
