// Stand-in for the Unity engine: the player loop that the host (the example, the tests) drives.
// It keeps the objects in creation order, runs Awake, Start, FixedUpdate, Update and Invoke,
// destroys at the end of a frame, loads scenes and prints the screen lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
        static readonly List<(Object obj, float due)> toDestroy = new List<(Object, float)>();
        static readonly List<(MonoBehaviour target, string method, float due, long order)> invokes = new List<(MonoBehaviour, string, float, long)>();
        static readonly Dictionary<string, (int index, Action build)> scenes = new Dictionary<string, (int, Action)>();
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int building;
        static long invokeOrder;
        static float fixedAccumulator;
        static string sceneToLoad;
        internal static string activeScene = "";
        internal static bool quit;

        /// <summary>Where the screen lines go; null keeps the screen off.</summary>
        public static TextWriter Output;
        /// <summary>The exceptions that the game's code threw, as Unity's console keeps them.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>As Unity does, an exception in one call is logged and the game goes on.</summary>
        public static void LogException(Exception e)
        {
            string where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Errors.Add(e.GetType().Name + " " + where);
            Show("error " + e.GetType().Name + ": " + e.Message + " " + where);
        }

        /// <summary>True once the game called Application.Quit.</summary>
        public static bool QuitRequested { get { return quit; } }

        // Building a scene or a copy is not a visible change.
        internal static void Show(string line) { if (building == 0) Output?.WriteLine(line); }

        public static void RegisterScene(string name, int buildIndex, Action build) { scenes[name] = (buildIndex, build); }
        public static void RegisterPrefab(string path, Object prefab) { prefabs[path] = prefab; }

        /// <summary>Forgets every object, invoke and scene state; time starts again.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            objects.Clear(); scripts.Clear(); Errors.Clear(); toAwake.Clear(); toDestroy.Clear(); invokes.Clear();
            scenes.Clear(); prefabs.Clear();
            sceneToLoad = null; activeScene = ""; quit = false; fixedAccumulator = 0;
            Time.Restart();
            SA.CrossPlatform.GameServices.UM_GameService.Reset();
            StoreSdk.Store.Pays = false;
            AnalyticsSdk.EventLog.Sent.Clear();
        }

        /// <summary>Loads a scene at once, as the player does at launch.</summary>
        public static void Start(string scene) { sceneToLoad = scene; ApplySceneLoad(); }

        /// <summary>Runs the game for that many seconds in frames of 1/60 s.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds * 60f); i < n && !quit; i++) Frame(1f / 60f);
        }

        /// <summary>A live object of that name, an active one first (the host's lookup for taps).</summary>
        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? objects.FirstOrDefault(o => o.name == name);
        }

        internal static IDisposable Building() { building++; return new EndBuilding(); }
        class EndBuilding : IDisposable { public void Dispose() { if (--building == 0) AwakePending(); } }

        internal static void Register(MonoBehaviour mb)
        {
            scripts.Add(mb);
            toAwake.Add(mb);
            if (building == 0) AwakePending();
        }

        // Awake runs once, when the object is first active, in creation order.
        internal static void AwakePending()
        {
            if (building > 0) return;
            foreach (MonoBehaviour mb in toAwake.ToArray())
            {
                if (mb.destroyed) { toAwake.Remove(mb); continue; }
                if (mb.awoken || !mb.gameObject.activeInHierarchy) continue;
                mb.awoken = true;
                toAwake.Remove(mb);
                Call(mb, "Awake");
            }
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        /// <summary>
        /// Unlike Unity, a frame here never calls LateUpdate on any script, so code placed there
        /// would not run under this host.
        /// </summary>
        public static void Frame(float dt)
        {
            AwakePending();
            Time.unscaledDeltaTime = dt;
            RunStarts();
            fixedAccumulator += dt * Time.timeScale;
            // The number of fixed steps in one frame has no cap here, unlike Unity, whose
            // Time.maximumDeltaTime limits how much time a single frame can hand to FixedUpdate.
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                foreach (MonoBehaviour mb in scripts.ToArray()) if (mb.started && Live(mb)) Call(mb, "FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour mb in scripts.ToArray()) if (mb.started && Live(mb)) Call(mb, "Update");
            RunInvokes();
            AudioSource.Advance(dt);
            EndOfFrame();
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in scripts.ToArray())
            {
                if (mb.started || !mb.awoken || !Live(mb)) continue;
                mb.started = true;
                Call(mb, "Start");
            }
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay)
        {
            invokes.Add((target, method, Time.time + delay, invokeOrder++));
        }

        static void RunInvokes()
        {
            while (true)
            {
                var due = invokes.Where(i => i.due <= Time.time + 1e-5f).OrderBy(i => i.due).ThenBy(i => i.order).ToList();
                if (due.Count == 0) return;
                var next = due[0];
                invokes.Remove(next);
                if (!next.target.destroyed) Call(next.target, next.method);
            }
        }

        internal static void Call(Component target, string method, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method, args.Length), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                methods[(type, method, args.Length)] = m;
            }
            if (m == null) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        /// <summary>Sends a physics message to every script of the object, enabled or not.</summary>
        internal static void Send(GameObject go, string method, object arg)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy) Call(mb, method, arg);
        }

        internal static void ScheduleDestroy(Object obj, float delay) { toDestroy.Add((obj, Time.time + delay)); }

        static void EndOfFrame()
        {
            foreach (var d in toDestroy.ToArray())
            {
                if (d.due > Time.time + 1e-5f) continue;
                toDestroy.Remove(d);
                Kill(d.obj);
            }
            ApplySceneLoad();
        }

        /// <summary>
        /// Destroying an object or component here calls no OnDestroy on its scripts, unlike Unity,
        /// which calls OnDestroy on each script of a destroyed object that had been active.
        /// </summary>
        static void Kill(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                go.transform.parent?.children.Remove(go.transform);
                MarkDestroyed(go);
                objects.RemoveAll(o => o.destroyed);
                scripts.RemoveAll(s => s.destroyed);
                Physics.Forget();
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour mb) scripts.Remove(mb);
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
        }

        internal static void LoadScene(string name) { sceneToLoad = name; }
        internal static void LoadScene(int index) { sceneToLoad = scenes.First(s => s.Value.index == index).Key; }
        internal static int BuildIndex(string name) { return scenes.TryGetValue(name, out var s) ? s.index : -1; }

        static void ApplySceneLoad()
        {
            if (sceneToLoad == null) return;
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keptOnLoad) Kill(go);
            activeScene = name;
            Show("scene " + name);
            using (Building()) scenes[name].build();
        }
    }
}
