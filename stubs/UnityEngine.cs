// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.Events): the objects,
// components, transforms and engine services that the game's scripts call, and no more. Not Unity's code.
// What Unity does outside the program (a sound, a URL, a scene load, Quit) is printed as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        [NonSerialized]
        internal bool destroyed;

        /// <summary>
        /// A destroyed object compares equal to null, as in Unity.
        /// </summary>
        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Player.Clone(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Player.Clone(original, parent);
        }

        public static T FindObjectOfType<T>(bool includeInactive) where T : Object
        {
            return Player.Objects.Where(o => includeInactive || o.activeInHierarchy)
                .SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized]
        internal readonly List<Component> components = new List<Component>();

        [NonSerialized]
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Player.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                // Every object reports inactive while a scene is being built, unlike Unity, where
                // this depends only on the active flags of the object and its parents; as a
                // result, AddComponent and SetActive during the build wake nothing, and Awake and
                // OnEnable wait until LoadScene ends the build.
                return active && !destroyed && !Player.building && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        /// <summary>
        /// On a destroyed object it throws, as Unity does.
        /// </summary>
        public void SetActive(bool value)
        {
            if (destroyed)
            {
                throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            }
            bool was = activeInHierarchy;
            active = value;
            Player.ActivationChanged(this, was);
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            Attach(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour)
            {
                Player.Wake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized]
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        /// <summary>
        /// This object's components of type T and those of its active children, as Unity does by default.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(owner, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject gameObject, List<T> found)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            found.AddRange(gameObject.components.OfType<T>());
            foreach (Transform child in gameObject.transform)
            {
                Collect(child.gameObject, found);
            }
        }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value)
                {
                    return;
                }
                enabledValue = value;
                if (this is MonoBehaviour behaviour && behaviour.awake && owner.activeInHierarchy)
                {
                    Player.SetLive(behaviour, value);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized]
        internal bool awake;

        [NonSerialized]
        internal bool started;

        /// <summary>
        /// Between OnEnable and OnDisable.
        /// </summary>
        [NonSerialized]
        internal bool live;

        /// <summary>
        /// Calls the method of that name after the given seconds; a missing method is logged, as Unity does.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Player.Invoke(this, methodName, time);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Player.StartCoroutine(this, routine);
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;

        [NonSerialized]
        Transform parentValue;

        [NonSerialized]
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentValue; }
        }

        public Vector3 position
        {
            // World position is the plain sum of the local positions up the chain, unlike Unity,
            // which also applies each parent's rotation and scale.
            get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
            set { localPosition = parentValue == null ? value : value - parentValue.position; }
        }

        List<Transform> Siblings
        {
            get { return parentValue == null ? Player.roots : parentValue.children; }
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            Link(newParent);
            if (worldPositionStays)
            {
                position = world;
            }
            Player.ActivationChanged(gameObject, was);
        }

        internal void Link(Transform newParent)
        {
            Siblings.Remove(this);
            parentValue = newParent;
            Siblings.Add(this);
        }

        public int GetSiblingIndex()
        {
            return Siblings.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> siblings = Siblings;
            siblings.Remove(this);
            siblings.Insert(Math.Min(Math.Max(index, 0), siblings.Count), this);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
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

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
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

        public void Set(float newX, float newY, float newZ)
        {
            x = newX;
            y = newY;
            z = newZ;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("application quit");
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open URL: " + url);
        }
    }

    /// <summary>
    /// Saved values, kept as key=value lines in the file that the host names.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('=')))
                {
                    // Only integer values are kept, unlike Unity's PlayerPrefs, which also stores
                    // floats and strings.
                    values[line.Substring(0, line.IndexOf('='))] = int.Parse(line.Substring(line.IndexOf('=') + 1));
                }
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            if (file != null)
            {
                // Each SetInt rewrites the whole file at once, unlike Unity, which writes
                // preferences to disk on PlayerPrefs.Save or when the application quits.
                File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Nothing in this stub reads timeScale or fixedDeltaTime, so setting them changes no
        /// timing, unlike Unity, where timeScale scales game time and at 0 halts Invoke and
        /// WaitForSeconds.
        /// </summary>
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key)
        {
            return Player.keyUp == key;
        }
    }

    public static class AudioListener
    {
        /// <summary>
        /// Setting pause has no effect here, unlike Unity, where it pauses the audio that is
        /// playing.
        /// </summary>
        public static bool pause;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("sound: " + clip.name);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Console.WriteLine("sound: " + oneShot.name);
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message)
        {
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SpaceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// As in Unity, the scene loads at the start of the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Player.pendingScene = sceneName;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>
    /// The listeners set in the inspector, called in their order.
    /// </summary>
    [Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToList())
            {
                listener();
            }
        }
    }
}
