// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and coroutines. Written from what the scripts under src/ call; it is no engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // A destroyed object equals null and converts to false.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => !a ? !b : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj) Engine.destroyQueue.Add((obj, Time.time + t));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Instantiate(original, position, rotation, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = Engine.Clone(source, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component) Engine.CopyFields(pair.Key, pair.Value, map);
            }
            clone.name = source.name + "(Clone)";
            clone.transform.parent = parent;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.Wake();
            return (T)map[original];
        }

        public static T FindObjectOfType<T>() where T : Object
            => Engine.Live<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        /// <summary>
        /// Any string is taken as a tag here; Unity throws when a tag not defined in the project is
        /// set.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Any int is kept here, where Unity allows only layers 0 to 31.
        /// </summary>
        public int layer;
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Transform t = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            t.gameObject = this;
            this.components.Add(t);
            Engine.objects.Add(this);
            foreach (Type type in components.Where(c => !typeof(Transform).IsAssignableFrom(c))) AddComponent(type);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool inScene => !destroyed && !transform.root.gameObject.prefab;

        public void SetActive(bool value)
        {
            // Sends no OnEnable or OnDisable as Unity does; switching on only gives Awake to
            // behaviours that have not yet had it.
            activeSelf = value;
            if (value) Wake();
        }

        public bool CompareTag(string value) => tag == value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // One UI graphic per object, as in the engine.
            if (typeof(Graphic).IsAssignableFrom(type) && GetComponent<Graphic>() != null) return null;
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m)
            {
                m.Fill();
                Wake();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>
        /// An undefined tag gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);

        // Awake for the behaviours that come into the scene on an active object.
        internal void Wake()
        {
            if (!inScene || !activeInHierarchy) return;
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
            {
                if (m.awoken) continue;
                m.awoken = true;
                m.Send("Awake");
            }
            foreach (Transform child in transform.children.ToList()) child.gameObject.Wake();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public bool CompareTag(string value) => gameObject.CompareTag(value);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting this sends no OnEnable or OnDisable here, unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
        internal bool running => this && enabled && gameObject.inScene && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }

        // Calls a message by name, whatever its access; an exception is logged and play goes on.
        internal object Send(string message, params object[] args)
        {
            var key = (GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo m))
            {
                messages[key] = m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (m == null) return null;
            try
            {
                return m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        // The serializer's defaults: empty arrays, lists, strings and curves.
        internal void Fill()
        {
            foreach (FieldInfo f in Engine.SerializedFields(GetType()))
            {
                if (f.GetValue(this) != null) continue;
                Type t = f.FieldType;
                object value = t.IsArray ? Array.CreateInstance(t.GetElementType(), 0)
                    : t == typeof(string) ? ""
                    : t == typeof(AnimationCurve) ? new AnimationCurve()
                    : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? Activator.CreateInstance(t)
                    : null;
                // Other field types, such as plain serializable classes, stay null here, where
                // Unity's serializer creates them.
                if (value != null) f.SetValue(this, value);
            }
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        Coroutine waitFor;
        int resumeFrame;
        float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool ready => waitFor != null ? waitFor.done : Engine.frame >= resumeFrame && Time.time >= resumeAt;

        internal void Step()
        {
            try
            {
                if (!routine.MoveNext())
                {
                    done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                done = true;
                return;
            }
            object y = routine.Current;
            waitFor = y as Coroutine;
            resumeFrame = Engine.frame + 1;
            // Any other yielded value, such as an IEnumerator, waits a single frame; Unity runs a
            // yielded IEnumerator as a nested coroutine and waits for it.
            resumeAt = y is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
