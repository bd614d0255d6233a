// Stand-in for Unity's player loop and scene loading. Unity is not rebuilt: the host (example/ or a
// test) registers each scene as code that builds its objects, loads one, and steps frames; this
// runs the scripts' callbacks and coroutines in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public static class Time
    {
        /// <summary>
        /// Each frame is exactly FrameStep long here, so deltaTime never varies, unlike Unity,
        /// where it is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => Engine.FrameStep;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    /// <summary>The host's side of the engine: scenes, frames and a reset between tests.</summary>
    public static class Engine
    {
        public const float FrameStep = 0.02f;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static List<GameObject> building;
        internal static string pendingScene;

        public static string currentScene { get; private set; }
        internal static IEnumerable<GameObject> Objects => objects.Where(g => !g.asset && !g.destroyed).ToList();

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var build)) { Debug.LogError($"Scene '{name}' couldn't be loaded"); return; }
            foreach (var go in objects.Where(g => !g.transform.root.gameObject.kept).ToList()) Destroy(go);
            currentScene = name;
            building = new List<GameObject>();
            try { build(); }
            finally
            {
                var built = building;
                building = null;
                foreach (var go in built.Where(g => g.transform.parent == null && !g.asset)) Activate(go);
            }
        }

        /// <summary>Takes an object out of the scene, as a prefab asset that Instantiate copies.</summary>
        public static GameObject AsPrefab(GameObject go)
        {
            foreach (var t in go.transform.Subtree()) t.gameObject.asset = true;
            return go;
        }

        /// <summary>Destroys everything, kept objects too, and clears time, input and the stand-ins' records.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToList()) Destroy(go);
            routines.Clear();
            pendingScene = null;
            currentScene = null;
            Time.time = 0;
            Time.frameCount = 0;
            Input.Clear();
            AudioListener.volume = 1;
            WebCamTexture.devices = WebCamTexture.DefaultDevices();
            Application.openedURLs.Clear();
            Application.quitRequested = false;
            AndroidJavaObject.calls.Clear();
            AD_tools2.ResetStandIn();
            Facebook.FB.ResetStandIn();
        }

        /// <summary>
        /// The object is only marked and dropped, and neither OnDisable nor OnDestroy runs, unlike
        /// Unity, which calls both when a scene load or Destroy removes a behaviour.
        /// </summary>
        static void Destroy(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            routines.RemoveAll(r => r.owner != null && r.owner.gameObject == go);
            objects.Remove(go);
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameStep);
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Step()
        {
            Time.frameCount++;
            Time.time += FrameStep;
            var live = Behaviours();
            foreach (var mb in live.Where(m => !m.started))
                if (Alive(mb)) { mb.started = true; Call(mb, "Start"); }
            foreach (var mb in live) if (Alive(mb)) Call(mb, "Update");
            Resume(false);
            foreach (var mb in live) if (Alive(mb)) Call(mb, "LateUpdate");
            Resume(true);
            if (pendingScene != null) { var s = pendingScene; pendingScene = null; LoadScene(s); }
            Input.EndFrame();
        }

        static List<MonoBehaviour> Behaviours() =>
            Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();

        static bool Alive(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            building?.Add(go);
        }

        internal static void ComponentAdded(Component c)
        {
            if (building == null && c is MonoBehaviour mb && !c.gameObject.asset && c.gameObject.activeInHierarchy) Enable(mb);
        }

        /// <summary>Runs Awake and OnEnable on the active behaviours of a new tree.</summary>
        internal static void Activate(GameObject root)
        {
            if (building != null || root.asset) return;
            foreach (var t in root.transform.Subtree().Where(t => t.gameObject.activeInHierarchy).ToList())
            {
                foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToList()) Enable(mb);
                foreach (var b in t.gameObject.components.OfType<Behaviour>().ToList()) b.Switched(true);
            }
        }

        static void Enable(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool wasActive)
        {
            if (building != null || go.asset || wasActive == go.activeInHierarchy) return;
            var affected = Reachable(go.transform).ToList();
            foreach (var b in affected.SelectMany(t => t.gameObject.components.OfType<Behaviour>()).ToList()) b.Switched(!wasActive);
            foreach (var mb in affected.SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!wasActive) Enable(mb);
                else
                {
                    routines.RemoveAll(r => r.owner == mb);
                    if (mb.enabled) Call(mb, "OnDisable");
                }
            }
        }

        static IEnumerable<Transform> Reachable(Transform t)
        {
            yield return t;
            foreach (var c in t.children.Where(c => c.gameObject.activeSelf).ToList())
                foreach (var d in Reachable(c)) yield return d;
        }

        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            var key = (type, name, arg != null);
            if (methods.TryGetValue(key, out var found)) return found;
            MethodInfo best = null;
            for (var t = type; t != null && best == null; t = t.BaseType)
            {
                var candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToList();
                best = candidates.FirstOrDefault(m => m.GetParameters().Length == (arg != null ? 1 : 0)) ?? candidates.FirstOrDefault();
            }
            return methods[key] = best;
        }

        /// <summary>Calls a callback by name; an exception is logged and the loop goes on.</summary>
        internal static void Call(MonoBehaviour mb, string name)
        {
            var m = FindMethod(mb.GetType(), name, null);
            if (m == null || m.GetParameters().Length != 0) return;
            // The returned value is discarded, so an IEnumerator Start or other callback written
            // as a coroutine never runs its body here, unlike Unity, which starts such a callback
            // as a coroutine.
            try { m.Invoke(mb, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, methodName = name };
            co.stack.Push(routine);
            routines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (var r in routines.Where(r => r.owner == owner && (name == null || r.methodName == name))) r.done = true;
            routines.RemoveAll(r => r.done);
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var co in routines.ToList())
            {
                if (co.done || co.endOfFrame != endOfFrame || Time.frameCount < co.readyFrame || Time.time + 1e-4f < co.readyTime) continue;
                Advance(co);
            }
            routines.RemoveAll(r => r.done);
        }

        static void Advance(Coroutine co)
        {
            co.endOfFrame = false;
            co.readyTime = 0;
            co.readyFrame = Time.frameCount + 1;
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested: co.stack.Push(nested); continue;
                    case WaitForSeconds w: co.readyTime = Time.time + w.seconds; return;
                    case WaitForEndOfFrame: co.endOfFrame = true; co.readyFrame = Time.frameCount; return;
                    default: return;
                }
            }
        }
    }
}
