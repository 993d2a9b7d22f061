// Stand-in for the Unity engine's player loop: the host side that keeps the scene's objects and
// plays its frames. The example and the tests drive it; the scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, float time)> destroyQueue = new List<(Object, float)>();
        internal static int frame;

        // Makes an object a prefab: kept out of the scene, for Instantiate to clone. Its
        // behaviours added from then on get no Awake.
        public static GameObject Prefab(GameObject g)
        {
            g.prefab = true;
            return g;
        }

        // Clears scene, time, input and random seed.
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList()) Kill(g);
            coroutines.Clear();
            destroyQueue.Clear();
            frame = 0;
            Time.now = 0;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Input.Reset();
            Random.InitState(0);
            Physics2D.touching.Clear();
            SceneManager.Reset();
            PlayerPrefs.keys = null;
            Application.isPlaying = true;
        }

        // Plays frames for a number of seconds, or until Application.Quit.
        public static void Play(float seconds, float dt = 1f / 60f)
        {
            for (int i = (int)Math.Round(seconds / dt); i > 0 && Application.isPlaying; i--) Frame(dt);
        }

        // Plays one frame: Start, physics with its messages, Update, coroutines, then destroys.
        public static void Frame(float dt = 1f / 60f)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            Input.NextFrame();
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
            {
                if (b.started || !b.running) continue;
                b.started = true;
                if (b.Send("Start") is IEnumerator routine) b.StartCoroutine(routine);
            }
            Physics2D.Step(Time.deltaTime);
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
            {
                if (b.started && b.running) b.Send("Update");
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done) continue;
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (c.ready) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            var due = destroyQueue.Where(d => d.time <= Time.time).ToList();
            destroyQueue.RemoveAll(d => d.time <= Time.time);
            foreach (var d in due) Kill(d.obj);
        }

        // The scene's objects with that name, active or not.
        public static GameObject[] Find(string name) => objects.Where(g => g.inScene && g.name == name).ToArray();

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.inScene && g.activeInHierarchy);

        // The components of that type on the scene's active objects.
        internal static List<T> Live<T>() => Live().SelectMany(g => g.components.OfType<T>()).ToList();

        internal static void SendToObject(GameObject g, string message, object arg)
        {
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()) m.Send(message, arg);
        }

        internal static void Kill(Object o)
        {
            if (!o) return;
            o.destroyed = true;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
                g.transform.parent?.children.Remove(g.transform);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        // Copies the hierarchy's objects and components; their fields are copied once all exist.
        internal static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name, source.transform.GetType()) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (Component c in source.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType());
                copy.gameObject = g;
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children) Clone(child.gameObject, map).transform.parent = g.transform;
            return g;
        }

        // Serialized fields: a script's public or [SerializeField] ones, and the stand-in's own state.
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && (t.Assembly == typeof(Engine).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField)))) yield return f;
                }
            }
        }

        internal static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType())) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        // References to parts of the original point to the clone's parts.
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
