// Stand-in for UnityEngine's objects and components: GameObject, Transform, MonoBehaviour,
// Rigidbody2D, the circle collider, AudioSource, Time and Application, as the scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool removed;

        // True while the object is in the scene (or is a prefab), false once it has been removed.
        public static implicit operator bool(Object exists) => exists != null && !exists.removed;

        // Puts a copy of the prefab (or of the object holding the component) into the scene.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            // Unlike Unity's Instantiate, only the object's own components are copied here; child
            // objects are not.
            GameObject copy = source.Copy(position, rotation);
            return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
        }

        // Removes the object at the end of the frame once t seconds of scaled time have passed.
        public static void Destroy(GameObject obj, float t = 0f)
        {
            if (obj != null)
                obj.destroyAt = Math.Min(obj.destroyAt, Time.time + t);
        }

        public static T[] FindObjectsOfType<T>() where T : Component =>
            SceneManager.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        public string tag;
        internal readonly List<Component> components = new List<Component>();
        internal float destroyAt = float.PositiveInfinity;

        // A prefab is a template kept outside the scene.
        public GameObject(string tag = "Untagged", bool prefab = false)
        {
            this.tag = tag;
            AddComponent<Transform>();
            if (!prefab)
                SceneManager.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public static GameObject FindWithTag(string tag) =>
            SceneManager.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        // Copies every component's fields; references into the original point into the copy.
        internal GameObject Copy(Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(tag) { activeSelf = activeSelf };
            copy.components.Clear();
            var twins = new Dictionary<object, object> { [this] = copy };
            foreach (Component component in components)
            {
                Component twin = component.Clone();
                twin.gameObject = copy;
                copy.components.Add(twin);
                twins[component] = twin;
            }
            foreach (Component twin in copy.components)
                for (Type type = twin.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(twin) is object value && !(value is ValueType) && twins.TryGetValue(value, out object found))
                            field.SetValue(twin, found);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        // A child keeps its offset from its parent as the parent moves.
        public Transform parent;
        Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            // Unlike Unity, the parent's rotation and scale neither turn nor scale the offset,
            // rotation stays the object's own instead of following the parent, and assigning
            // parent keeps the stored offset where Unity keeps the world position.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 up => rotation * new Vector3(0f, 1f);
        public Vector3 right => rotation * new Vector3(1f, 0f);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => SceneManager.StartCoroutine(this, routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Nothing adds gravity to this velocity, unlike a Unity body with its default gravity
        /// scale of 1.
        /// </summary>
        public Vector2 velocity;
        public float mass = 1f;

        /// <summary>
        /// Unity's AddForce in its default Force mode adds force times the physics step over mass;
        /// this stub adds the whole force over mass at once.
        /// </summary>
        public void AddForce(Vector2 force) => velocity = (Vector3)velocity + (Vector3)force * (1f / mass);
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        internal Collision2D(GameObject other) { gameObject = other; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Only sets the flag, which then stays true; Unity plays the clip, and isPlaying turns
        /// false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        internal static int frameCount;
    }

    public static class Application
    {
        // What OpenURL was asked to open; nothing is opened.
        public static readonly List<string> Opened = new List<string>();

        public static void OpenURL(string url) => Opened.Add(url);
    }

    // Sets a script's field, private [SerializeField] ones too, as the Inspector would.
    public static class Inspector
    {
        public static void Set(Object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
