// Stand-in for the Unity engine: objects, components, lifecycle calls, coroutines, Invoke and the
// player loop. It keeps the engine's bookkeeping and draws, plays and simulates nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// False for null and for a destroyed object, as in Unity.
        /// </summary>
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        public static bool operator ==(Object a, Object b) => (bool)a || (bool)b ? ReferenceEquals(a, b) : true;

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Keeps the whole GameObject through UnloadScene.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        /// <summary>
        /// Casts to GameObject, so passing a component throws here, while Unity's DestroyImmediate
        /// removes just that component; it also runs OnDisable but never OnDestroy, which Unity
        /// calls.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            GameObject go = (GameObject)obj;
            List<GameObject> tree = go.Tree();
            foreach (GameObject g in tree.Where(g => g.activeInHierarchy).ToList())
            {
                g.Wake(false);
            }
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                GameObject.all.Remove(g);
            }
            go.transform.SetParent(null);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// On an active object the component wakes at once: Awake, then OnEnable.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy && c is Behaviour b)
            {
                b.Wake(true);
            }
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Matches whole names only, while Unity's GameObject.Find also takes a slash path such as
        /// Parent/Child.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            List<GameObject> tree = Tree();
            bool[] before = tree.Select(g => g.activeInHierarchy).ToArray();
            activeSelf = value;
            for (int i = 0; i < tree.Count; i++)
            {
                if (before[i] != tree[i].activeInHierarchy)
                {
                    tree[i].Wake(value);
                }
            }
        }

        internal void Wake(bool on)
        {
            foreach (Behaviour b in components.OfType<Behaviour>().ToList())
            {
                b.Wake(on);
            }
        }

        /// <summary>
        /// Calls the method of that name, private ones included, on every script of the object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Unlike Unity, this delivers to the scripts of an inactive object too and says
            // nothing when no script has the method, where Unity by default reports a missing
            // receiver.
            foreach (Behaviour b in components.OfType<Behaviour>().ToList())
            {
                b.Call(methodName, value);
            }
        }

        internal List<GameObject> Tree() => transform.children.SelectMany(t => t.gameObject.Tree()).Prepend(this).ToList();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => gameObject.Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private bool isEnabled = true;
        internal bool awake;
        internal bool started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (awake && gameObject.activeInHierarchy)
                {
                    Call(value ? "OnEnable" : "OnDisable");
                }
            }
        }

        /// <summary>
        /// The object became active (Awake the first time, then OnEnable) or inactive (its
        /// coroutines stop, then OnDisable).
        /// </summary>
        internal void Wake(bool on)
        {
            if (destroyed || !on && !awake)
            {
                return;
            }
            if (!on)
            {
                EngineHost.Stop(this, null);
            }
            else if (!awake)
            {
                awake = true;
                Call("Awake");
                if (destroyed)
                {
                    return;
                }
            }
            if (isEnabled)
            {
                Call(on ? "OnEnable" : "OnDisable");
            }
        }

        internal object Call(string methodName, object arg = null)
        {
            Type type = GetType();
            if (!methods.TryGetValue((type, methodName), out MethodInfo method))
            {
                method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, methodName)] = method;
            }
            object[] args = method?.GetParameters().Length > 0 ? new[] { arg } : null;
            return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the coroutine to its first yield at once.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            EngineHost.Resume(this, methodName, (IEnumerator)Call(methodName));
        }

        public void StopCoroutine(string methodName)
        {
            EngineHost.Stop(this, methodName);
        }

        public void Invoke(string methodName, float time)
        {
            EngineHost.Schedule(time, this, null, () => Call(methodName));
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Host side, for the example and the tests: the player loop in fixed frames and the scene unload.
    /// </summary>
    public static class EngineHost
    {
        public const double frame = 0.02;
        internal static double realtime;
        private static double time;
        private static readonly List<Timer> timers = new List<Timer>();

        private class Timer
        {
            public double due;
            public Behaviour owner;
            public string routine;
            public Action act;
        }

        /// <summary>
        /// Calls Start where it is due, then runs the frames that fill the given seconds: FixedUpdate,
        /// the waits and Invokes that are due in scaled time, Update and LateUpdate.
        /// </summary>
        public static void Run(float seconds)
        {
            Each(null);
            for (int i = 0; i < Math.Round(seconds / frame); i++)
            {
                realtime += frame;
                time += frame * Time.timeScale;
                Each(null);
                Each("FixedUpdate");
                // A coroutine resumed here that yields anything but WaitForSeconds is due at once,
                // so it runs again within the same frame, where Unity waits a frame. Due waits
                // also resume before Update here, whereas Unity resumes them after Update.
                for (Timer t; (t = timers.Where(x => x.due <= time + 1e-6).OrderBy(x => x.due).FirstOrDefault()) != null;)
                {
                    timers.Remove(t);
                    if (t.owner)
                    {
                        t.act();
                    }
                }
                Each("Update");
                Each("LateUpdate");
            }
        }

        /// <summary>
        /// Destroys every object that DontDestroyOnLoad did not keep.
        /// </summary>
        public static void UnloadScene()
        {
            foreach (GameObject g in GameObject.all.Where(g => !g.kept && g.transform.parent is null).ToList())
            {
                Object.DestroyImmediate(g);
            }
        }

        internal static void Schedule(float delay, Behaviour owner, string routine, Action act)
        {
            timers.Add(new Timer { due = time + delay, owner = owner, routine = routine, act = act });
        }

        internal static void Resume(Behaviour owner, string routine, IEnumerator steps)
        {
            if (steps.MoveNext())
            {
                Schedule((steps.Current as WaitForSeconds)?.seconds ?? 0f, owner, routine, () => Resume(owner, routine, steps));
            }
        }

        /// <summary>
        /// Stops the owner's coroutines of that name, or all of them for null.
        /// </summary>
        internal static void Stop(Behaviour owner, string routine)
        {
            timers.RemoveAll(t => ReferenceEquals(t.owner, owner) && t.routine != null && (routine == null || t.routine == routine));
        }

        private static void Each(string message)
        {
            foreach (Behaviour b in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToList())
            {
                if (!b || !b.enabled || !b.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
                else if (message != null)
                {
                    b.Call(message);
                }
            }
        }
    }
}
