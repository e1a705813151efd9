// Stand-in for the Unity player loop: scene loading from builders that the host registers, the messages
// (Awake, OnEnable, OnDisable, Start, Update, OnDestroy), Invoke, coroutines, Instantiate and key input.
// Not Unity's code. A frame lasts 20 ms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>
        /// Every frame advances the clock by this fixed 20 ms, however much work it does, unlike
        /// Unity, whose frame time varies from frame to frame.
        /// </summary>
        public const int FrameMs = 20;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static bool building;
        internal static string pendingScene;
        internal static KeyCode? keyUp;
        static long now;

        /// <summary>
        /// A due Invoke (method name) or a waiting coroutine (its stack of enumerators).
        /// </summary>
        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public Stack<IEnumerator> routine;
            public long due;
        }

        /// <summary>
        /// The objects of the loaded scene, in the order they were made.
        /// </summary>
        internal static IEnumerable<GameObject> Objects
        {
            get { return objects.Where(o => !o.destroyed).ToList(); }
        }

        public static IEnumerable<Transform> Roots
        {
            get { return roots.ToList(); }
        }

        public static void RegisterScene(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        /// <summary>
        /// Destroys the loaded scene, builds the named one, then wakes its active objects.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("load scene: " + sceneName);
            foreach (GameObject gameObject in Objects)
            {
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => b.awake))
                {
                    // Unloading sends only OnDestroy here, and only to behaviours that have woken;
                    // Unity first sends OnDisable to each enabled behaviour on an active object.
                    Send(behaviour, "OnDestroy");
                }
                gameObject.destroyed = true;
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            roots.Clear();
            timers.Clear();
            building = true;
            scenes[sceneName]();
            building = false;
            foreach (Transform root in Roots)
            {
                ActivationChanged(root.gameObject, false);
            }
        }

        /// <summary>
        /// One frame: a pending scene load, Start for new behaviours, Update, then due Invokes and coroutines.
        /// </summary>
        public static void Step()
        {
            if (pendingScene != null)
            {
                string sceneName = pendingScene;
                pendingScene = null;
                LoadScene(sceneName);
            }
            now += FrameMs;
            foreach (MonoBehaviour behaviour in Running().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (Timer timer in timers.Where(t => t.due <= now).ToList())
            {
                timers.Remove(timer);
                if (timer.owner.destroyed)
                {
                    continue;
                }
                if (timer.routine == null)
                {
                    if (!Send(timer.owner, timer.method))
                    {
                        Console.WriteLine("Trying to Invoke method: " + timer.owner.GetType().Name + "." + timer.method + " couldn't be called.");
                    }
                }
                else if (timer.owner.gameObject.activeInHierarchy)
                {
                    Resume(timer);
                }
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 1000 / FrameMs); i++)
            {
                Step();
            }
        }

        /// <summary>
        /// The key is up for one frame.
        /// </summary>
        public static void ReleaseKey(KeyCode key)
        {
            keyUp = key;
            Step();
            keyUp = null;
        }

        static List<MonoBehaviour> Running()
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
                .OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        internal static void Add(GameObject gameObject)
        {
            objects.Add(gameObject);
            roots.Add(gameObject.transform);
        }

        /// <summary>
        /// Calls the parameterless method of that name, whatever its access, found in the class or its bases.
        /// Returns false when there is none. An exception is logged, as Unity does, and the frame goes on.
        /// </summary>
        public static bool Send(MonoBehaviour behaviour, string methodName)
        {
            Tuple<Type, string> key = Tuple.Create(behaviour.GetType(), methodName);
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type type = key.Item1; method == null && type != null; type = type.BaseType)
                {
                    method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                        | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = method;
            }
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("exception: " + e.InnerException);
            }
            return true;
        }

        /// <summary>
        /// Sends Awake (once), OnEnable or OnDisable down the tree when the object's active state in the
        /// hierarchy has changed.
        /// </summary>
        internal static void ActivationChanged(GameObject gameObject, bool wasActive)
        {
            bool active = gameObject.activeInHierarchy;
            if (active == wasActive || !gameObject.activeSelf)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (active)
                {
                    Wake(behaviour);
                }
                else
                {
                    SetLive(behaviour, false);
                }
            }
            foreach (Transform child in gameObject.transform)
            {
                ActivationChanged(child.gameObject, wasActive);
            }
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awake)
            {
                behaviour.awake = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
            {
                SetLive(behaviour, true);
            }
        }

        internal static void SetLive(MonoBehaviour behaviour, bool live)
        {
            if (behaviour.live != live)
            {
                behaviour.live = live;
                Send(behaviour, live ? "OnEnable" : "OnDisable");
            }
        }

        internal static void Invoke(MonoBehaviour owner, string methodName, float seconds)
        {
            // The delay is counted in the loop's own unscaled milliseconds, so Time.timeScale has
            // no effect, unlike Unity, where Invoke follows scaled time.
            timers.Add(new Timer { owner = owner, method = methodName, due = now + (long)Math.Round(seconds * 1000) });
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Stack<IEnumerator> stack = new Stack<IEnumerator>();
            stack.Push(routine);
            Resume(new Timer { owner = owner, routine = stack });
        }

        /// <summary>
        /// Runs the coroutine to its next yield: null waits a frame, WaitForSeconds its time, an enumerator runs nested.
        /// </summary>
        static void Resume(Timer timer)
        {
            while (timer.routine.Count > 0)
            {
                IEnumerator routine = timer.routine.Peek();
                try
                {
                    if (!routine.MoveNext())
                    {
                        timer.routine.Pop();
                        continue;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("exception: " + e);
                    return;
                }
                if (routine.Current is IEnumerator nested)
                {
                    timer.routine.Push(nested);
                    continue;
                }
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                // A yielded null resumes after 1 ms, which the next Step always reaches; a
                // WaitForSeconds counts unscaled time and ignores Time.timeScale, unlike Unity,
                // where it waits in scaled time.
                timer.due = now + (wait == null ? 1 : (long)Math.Round(wait.seconds * 1000));
                timers.Add(timer);
                return;
            }
        }

        /// <summary>
        /// Instantiate: clones the whole tree of the original's object. References inside the tree point into
        /// the clone; the engine's own state and the scripts' public or [SerializeField] fields are copied.
        /// </summary>
        internal static T Clone<T>(T original, Transform parent) where T : Object
        {
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : original as GameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            clone.transform.Link(parent);
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component))
            {
                for (Type type = pair.Key.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public
                        | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false)
                            || type.Assembly == typeof(Player).Assembly;
                        if (serialized && !field.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                        {
                            field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                        }
                    }
                }
            }
            ActivationChanged(clone, false);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            // The clone keeps the original's name, unlike Unity, which appends (Clone) to the name
            // of the cloned root.
            GameObject clone = new GameObject(source.name);
            clone.SetActive(source.activeSelf);
            map[source] = clone;
            map[source.transform] = clone.transform;
            foreach (Component component in source.components.Skip(1))
            {
                Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
                clone.Attach(copy);
                map[component] = copy;
            }
            foreach (Transform child in source.transform)
            {
                CloneTree(child.gameObject, map).transform.Link(clone.transform);
            }
            return clone;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object target = value as Object;
            if (target != null && map.ContainsKey(target))
            {
                return map[target];
            }
            Array array = value as Array;
            if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            return value;
        }
    }
}
