// Stand-in of the Unity engine (UnityEngine.dll), which can't run here and isn't rebuilt: objects,
// components and the scripts' lifecycle, with only the members that src/ and Play/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public HideFlags hideFlags { get; set; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        static bool IsNull(Object o) => o is null || o.destroyed;

        /// <summary>Copies the whole hierarchy: each component is a new instance whose public fields are
        /// copied, references into the copied hierarchy pointing into the copy.</summary>
        public static T Instantiate<T>(T original) where T : Object => Clone(original, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Clone(original, root => { root.transform.position = position; root.transform.rotation = rotation; });
        }

        static T Clone<T>(T original, Action<GameObject> place) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(source, null, map);
            root.name = source.name + "(Clone)";
            place?.Invoke(root);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    // Only public fields are read, so private fields that Unity would serialize
                    // and copy keep the new instance's own values here.
                    foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly))
                    {
                        // A List, an array or any other class object in a public field is not
                        // copied. The clone keeps what its constructor set, while Unity copies
                        // serialized lists and arrays.
                        object value = field.GetValue(pair.Key);
                        // Other classes aren't serialized by the engine: the copy keeps its own value.
                        if (value is Object reference)
                        {
                            field.SetValue(pair.Value, map.TryGetValue(reference, out var copy) ? copy : reference);
                        }
                        else if (value == null || value is string || field.FieldType.IsValueType)
                        {
                            field.SetValue(pair.Value, value);
                        }
                    }
                }
            }
            if (root.activeSelf)
            {
                PlayerLoop.Wake(root);
            }
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { hideFlags = source.hideFlags, activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.components.Where(c => !(c is Transform)))
            {
                map[component] = copy.Attach(component.GetType());
            }
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var child in source.transform.children)
            {
                CloneTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        /// <summary>Destroys a GameObject (the scripts destroy no other object) at the end of this frame,
        /// or t seconds of game time later.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // When the object goes, its scripts get no OnDisable or OnDestroy call, while Unity
            // calls both.
            PlayerLoop.destroyAt.Add((obj, Time.time + t));
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return PlayerLoop.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        // A prefab or other asset: it never wakes and never runs.
        internal bool asset;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.live.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component
        {
            var component = (T)Attach(typeof(T));
            if (component is MonoBehaviour script && activeInHierarchy && !asset && !PlayerLoop.building)
            {
                PlayerLoop.Awaken(script);
            }
            return component;
        }

        internal Component Attach(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            if (component is Transform replacement)
            {
                replacement.SetParent(transform.parent, false);
                foreach (var child in transform.children.ToList())
                {
                    child.SetParent(replacement, false);
                }
                transform.SetParent(null, false);
                components.Remove(transform);
                transform = replacement;
            }
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelf = value;
            if (asset || PlayerLoop.building)
            {
                return;
            }
            if (!was && activeInHierarchy)
            {
                PlayerLoop.Wake(this);
            }
            else if (was && !activeInHierarchy)
            {
                // Scripts get no OnDisable call here, while Unity calls it on each enabled script
                // that goes inactive.
                PlayerLoop.StopCoroutines();
            }
        }

        /// <summary>Finds an active GameObject by name.</summary>
        public static GameObject Find(string name) => PlayerLoop.live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>Stand-in only: turns this hierarchy into a prefab, an asset that Instantiate copies
        /// and that never wakes itself.</summary>
        public void MakePrefab()
        {
            asset = true;
            PlayerLoop.live.Remove(this);
            foreach (var child in transform.children)
            {
                child.gameObject.MakePrefab();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so setting it calls neither OnEnable nor OnDisable, while Unity's
        /// enabled property calls them.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;

        internal bool started;

        /// <summary>Runs the routine to its first yield now; the player loop resumes it after Update.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The routine starts even on an inactive object, where Unity refuses to start it.
            // Anything yielded other than WaitForSeconds, a Coroutine included, resumes on the
            // next frame here, while Unity waits for a yielded Coroutine to finish.
            var coroutine = new Coroutine { owner = this, routine = routine };
            PlayerLoop.coroutines.Add(coroutine);
            PlayerLoop.Step(coroutine);
            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;

        internal IEnumerator routine;

        internal float resumeAt;

        internal int frame;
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
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [Flags]
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => assets.TryGetValue(path, out var asset) ? asset as T : null;

        /// <summary>Stand-in only: puts an asset under a path, as the project's Resources folder would.</summary>
        public static void Register(string path, Object asset) => assets[path] = asset;
    }

    public static class Application
    {
        public static string dataPath { get; set; } = AppContext.BaseDirectory.TrimEnd('/');

        /// <summary>Save data lives here; a test points it at a folder of its own.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "UnityEngine.StandIn");

        public static int targetFrameRate { get; set; } = -1;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float timeScale { get; set; } = 1f;

        public static float realtimeSinceStartup => (float)PlayerLoop.clock.Elapsed.TotalSeconds;

        internal static float time;

        internal static int frameCount;
    }

    public static class Screen
    {
        /// <summary>
        /// These stay at 1920 by 1080 unless a caller sets them, while Unity reports the real
        /// screen or window size.
        /// </summary>
        public static int width { get; set; } = 1920;

        public static int height { get; set; } = 1080;
    }
}
