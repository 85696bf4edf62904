// Stand-in of the Unity engine: the player loop and scene loading that Unity's player does. It runs
// the scripts frame by frame in real time, their lifecycle methods found by name.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>Stand-in only: what Unity's player does each frame.</summary>
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> live = new List<GameObject>();

        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal static readonly List<(Object obj, float time)> destroyAt = new List<(Object, float)>();

        internal static readonly Stopwatch clock = Stopwatch.StartNew();

        internal static bool building;

        internal static string sceneToLoad;

        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        static double lastFrame;

        static float fixedTime;

        /// <summary>Runs one frame, first waiting out the rest of the frame's time at the target rate
        /// (60 when none is set): a scene load, Start, FixedUpdate steps, Update, coroutines, OnGUI and
        /// destroys.</summary>
        public static void Frame()
        {
            int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            double wait = lastFrame + 1.0 / rate - clock.Elapsed.TotalSeconds;
            if (wait > 0)
            {
                Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
            double now = clock.Elapsed.TotalSeconds;
            float realDelta = (float)Math.Min(now - lastFrame, 1.0 / 3);
            lastFrame = now;
            Time.frameCount++;
            Time.deltaTime = realDelta * Time.timeScale;
            Time.time += Time.deltaTime;
            if (sceneToLoad != null)
            {
                LoadScene();
            }

            foreach (var script in Scripts().Where(s => s.awoken && !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            float frameDelta = Time.deltaTime;
            Time.deltaTime = Time.fixedDeltaTime;
            for (fixedTime += frameDelta; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
            {
                Run("FixedUpdate");
            }
            Time.deltaTime = frameDelta;
            Run("Update");
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutine.frame < Time.frameCount && Time.time >= coroutine.resumeAt && coroutines.Contains(coroutine))
                {
                    Step(coroutine);
                }
            }
            Run("OnGUI");
            Event.current = new Event();

            foreach (var due in destroyAt.Where(d => d.time <= Time.time).ToList())
            {
                destroyAt.Remove(due);
                DestroyNow((GameObject)due.obj);
            }
        }

        // The scene that LoadScene asked for replaces the old one before this frame's Start.
        static void LoadScene()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (var root in live.Where(g => g.transform.parent == null).ToList())
            {
                DestroyNow(root);
            }
            destroyAt.Clear();
            building = true;
            scenes[name]();
            building = false;
            foreach (var root in live.Where(g => g.transform.parent == null && g.activeSelf).ToList())
            {
                Wake(root);
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            return live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
        }

        static void Run(string method)
        {
            foreach (var script in Scripts().Where(s => s.started))
            {
                if (script.enabled && script.gameObject.activeInHierarchy)
                {
                    Call(script, method);
                }
            }
        }

        static void Call(MonoBehaviour script, string method)
        {
            for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (found != null)
                {
                    try
                    {
                        found.Invoke(script, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Console.Error.WriteLine(e.InnerException);
                    }
                    return;
                }
            }
        }

        /// <summary>Awake once, then OnEnable, for each script in an active hierarchy that has just
        /// become active; inactive children wait for their own activation.</summary>
        internal static void Wake(GameObject gameObject)
        {
            if (building || gameObject.asset || !gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (var script in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Awaken(script);
            }
            foreach (var child in gameObject.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        internal static void Awaken(MonoBehaviour script)
        {
            if (!script.awoken)
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            if (script.enabled && script.gameObject.activeInHierarchy)
            {
                Call(script, "OnEnable");
            }
        }

        internal static void Step(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.frame = Time.frameCount;
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
        }

        // Coroutines end when their object is deactivated or destroyed.
        internal static void StopCoroutines()
        {
            coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
        }

        static void DestroyNow(GameObject gameObject)
        {
            foreach (var child in gameObject.transform.children.ToList())
            {
                DestroyNow(child.gameObject);
            }
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
            gameObject.transform.SetParent(null, false);
            live.Remove(gameObject);
            StopCoroutines();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Builds the named scene anew after the current frame; the old scene's objects are
        /// destroyed and the new ones wake once the whole scene is built.</summary>
        public static void LoadScene(string sceneName)
        {
            if (!PlayerLoop.scenes.ContainsKey(sceneName))
            {
                throw new ArgumentException("Scene '" + sceneName + "' is not registered");
            }
            PlayerLoop.sceneToLoad = sceneName;
        }

        /// <summary>Stand-in only: what the scene file holds, as code that builds it.</summary>
        public static void Register(string sceneName, Action build) => PlayerLoop.scenes[sceneName] = build;
    }
}
