// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with prefabs, Instantiate/Destroy and SendMessage. The scene and the
// frame loop that drive them are in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        /// <summary>
        /// Copies a GameObject with its children and components into the scene at the given pose.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be copied here, since the cast throws InvalidCastException for
            // a component, which Unity's Instantiate also accepts.
            GameObject copy = Clone((GameObject)original, map);
            foreach (Component c in map.Values.OfType<Component>())
                foreach (var f in c.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped))
                        f.SetValue(c, mapped);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Enter(copy);
            return copy;
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false) { tag = source.tag, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var k = (Component)Activator.CreateInstance(c.GetType(), true);
                // Copies public fields only, and a list or array field ends up as the same
                // instance in both the source and the copy, where Unity's copy also takes
                // serialized private fields and gives the copy its own collections.
                foreach (var f in c.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                    f.SetValue(k, f.GetValue(c));
                k.go = copy;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cc = Clone(child.gameObject, map);
                cc.transform.parentT = copy.transform;
                copy.transform.children.Add(cc.transform);
            }
            return copy;
        }

        /// <summary>Removes a GameObject and its children at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // A component or any other object passed here is ignored, where Unity's Destroy
            // removes components too.
            if (obj is GameObject go && go != null)
                Engine.destroyQueue.Add(go);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, inScene;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool enterScene)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            if (enterScene)
                Engine.Enter(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parentT is null || transform.parentT.go.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (value && inScene && !Engine.building)
                Engine.AwakeAll(this);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { go = this };
            components.Add(c);
            if (c is MonoBehaviour b && inScene && !Engine.building && activeInHierarchy)
                Engine.Awake(b);
            return c;
        }

        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Camera camera => GetComponent<Camera>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public Animation animation => GetComponent<Animation>();

        public void SendMessage(string methodName) => Engine.Send(this, methodName, null, false, true);
        public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, true, true);

        public static GameObject Find(string name) => Engine.Objects().FirstOrDefault(g => g.name == name);
        public static GameObject FindWithTag(string tag) => Engine.Objects().FirstOrDefault(g => g.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string tag) => go.tag == tag;
        public T GetComponent<T>() where T : Component => go.GetComponent<T>();

        public Rigidbody rigidbody => go.rigidbody;
        public Camera camera => go.camera;
        public GUITexture guiTexture => go.guiTexture;
        public Animation animation => go.animation;

        public void SendMessage(string methodName) => go.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so switching it calls neither OnEnable nor OnDisable, as Unity's
        /// enabled property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting the parent keeps the world pose.</summary>
        public Transform parent
        {
            get => parentT;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            // There is no scale here, so world position and rotation come from parent positions
            // and rotations alone, where Unity's also applies each parent's scale.
            get => parentT is null ? localPosition : parentT.position + parentT.rotation * localPosition;
            set => localPosition = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
        }

        public Quaternion rotation
        {
            get => parentT is null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Transform GetChild(int index) => children[index];

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-10f)
                rotation = Quaternion.LookRotation(d);
        }

        /// <summary>Turns about the object's own axes.</summary>
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;
    }
}
