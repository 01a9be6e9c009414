// Engine stand-in: the frame loop, coroutines, scene loading and the host API.
//
// The host (example/ or a test) drives the engine through Host:
//   Host.RegisterScene(name, builder)  a builder makes the scene's objects when the scene loads
//   Host.Prefab(obj)                   keeps an object (and its children) outside the scene: a prefab
//   Host.Load(name)                    Application.LoadLevel(name), then the new scene's first frame
//   Host.Step(n)                       runs n frames
//   Host.Settle()                      runs the new scene's first frame when the last frame loaded one
//   Input.Press/Hold/Tap/Mouse/SetTouches  input for the coming frames (see Input.cs)
//   Host.Contact(a, b)                 OnTriggerEnter, then OnTriggerStay, both ways, as physics would send them
//   Host.Collide(a, b)                 OnCollisionEnter both ways
//   Host.Objects()                     the scene's objects, active or not
//   Host.Reset()                       forgets every object, time, input and PlayerPrefs (tests)
//   Host.Errors                        what Debug.LogError and the scripts' exceptions reported
//
// A frame: new components start (Awake at creation, Start before their first Update), FixedUpdate
// and the rigidbodies' motion (skipped while Time.timeScale is 0), Update, coroutines and Invoke,
// LateUpdate, OnGUI, WaitForEndOfFrame resumptions, then deferred Destroy and a pending scene load.
// Time.deltaTime is a fixed 0.02 s times Time.timeScale. Not done: rendering, sound, gravity,
// collision detection, animation playback (animation events are the host's to send).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<string> Errors = new List<string>();
        public static Action<string> Log = s => { };

        /// <summary>The scene's objects, active or not, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects() { return Engine.SceneObjects().ToList(); }
        public static void RegisterScene(string name, Action builder) { Engine.builders[name] = builder; }
        public static GameObject Prefab(GameObject go) { Engine.MarkPrefab(go); return go; }
        /// <summary>Loads the scene at the end of a frame, then runs the new scene's first frame.</summary>
        public static void Load(string scene) { Application.LoadLevel(scene); Step(); Settle(); }
        /// <summary>When the last frame ended with a scene load, runs the new scene's first frame.</summary>
        public static void Settle() { if (Engine.loadedAtFrame == Time.frameCount) Step(); }
        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Engine.Frame(); }

        public static void Contact(GameObject a, GameObject b)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            Engine.Send(a, "OnTriggerEnter", cb, false);
            Engine.Send(b, "OnTriggerEnter", ca, false);
            Engine.Send(a, "OnTriggerStay", cb, false);
            Engine.Send(b, "OnTriggerStay", ca, false);
        }
        public static void Collide(GameObject a, GameObject b)
        {
            Engine.Send(a, "OnCollisionEnter", new Collision(b, a), false);
            Engine.Send(b, "OnCollisionEnter", new Collision(a, b), false);
        }

        public static void Reset()
        {
            foreach (var go in Engine.objects.ToList()) Engine.DestroyNow(go);
            Engine.objects.Clear();
            Engine.routines.Clear();
            Engine.destroyQueue.Clear();
            Engine.pendingScene = null;
            Time.time = 0; Time.timeScale = 1; Time.frameCount = 0;
            Application.loadedLevelName = "";
            AudioListener.volume = 1;
            PlayerPrefs.DeleteAll();
            Input.Clear();
            Errors.Clear();
        }
    }

    public static class Time
    {
        public const float step = 0.02f;
        public static float time;
        public static float timeScale = 1;
        public static int frameCount;
        public static float deltaTime { get { return step * timeScale; } }
        public static float fixedDeltaTime { get { return step; } }
        /// <summary>
        /// Counts frames, not wall-clock time, so it moves by exactly 0.02 each frame; like Unity's
        /// value, it ignores timeScale, so a WaitForSecondsRealtime still runs out while timeScale
        /// is 0.
        /// </summary>
        public static float realtimeSinceStartup { get { return frameCount * step; } }
        public static float timeSinceLevelLoad { get { return time - Engine.levelLoadTime; } }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static int loadedLevel;
        public static void LoadLevel(string name) { Engine.pendingScene = name; }
        public static void LoadLevel(int index) { LoadLevel(Engine.builders.Keys.ElementAtOrDefault(index)); }
        public static void Quit() { Debug.Log("Application.Quit"); }
        /// <summary>
        /// Only logs the address; Unity opens it with the system's default handler, such as the
        /// browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Log(Convert.ToString(message)); }
        public static void LogWarning(object message) { Host.Log(Convert.ToString(message)); }
        public static void LogError(object message) { Host.Errors.Add(Convert.ToString(message)); Host.Log("error: " + message); }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForSecondsRealtime : IEnumerator
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
        public object Current { get { return null; } }
        public bool MoveNext() { return Time.realtimeSinceStartup < until - 1e-4f; }
        public void Reset() { }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// Advance gives this no special handling, so a coroutine that yields it resumes in the next
    /// frame's coroutine pass after Update, not after FixedUpdate as in Unity.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    internal static class Engine
    {
        internal class PendingDestroy { public Object target; public float at; }
        internal class Invocation { public string method; public float at; public float repeat; }
        internal class Routine
        {
            public MonoBehaviour owner;
            public string method;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public bool done, endOfFrame;
            public float until;
            public Routine waitFor;
            public int lastFrame = -1;
            public bool Holds(IEnumerator e) { return stack.Contains(e); }
        }

        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<PendingDestroy> destroyQueue = new List<PendingDestroy>();
        internal static string pendingScene;
        internal static bool loading;
        internal static float levelLoadTime;
        internal static int loadedAtFrame = -1;

        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed); }
        internal static void Register(GameObject go) { objects.Add(go); }
        internal static void MarkPrefab(GameObject go)
        {
            go.isPrefab = true;
            objects.Remove(go);
            foreach (Transform child in go.transform) MarkPrefab(child.gameObject);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return SceneObjects().ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());
        }
        static bool Live(MonoBehaviour b) { return !b.destroyed && !b.owner.destroyed && b.owner.activeInHierarchy; }

        // ---------------- messages

        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out var cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            return methodCache[(type, name)] = found;
        }

        /// <summary>Calls the named method on every script of the object; true when one had it.</summary>
        internal static bool Send(GameObject go, string name, object value, bool passValue)
        {
            if (go.destroyed || !go.activeInHierarchy) return true;
            bool any = false;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.destroyed) continue;
                MethodInfo m = FindMethod(b.GetType(), name);
                if (m == null) continue;
                any = true;
                Call(b, m, value);
            }
            return any;
        }

        static void Call(MonoBehaviour b, MethodInfo m, object value)
        {
            object[] args = new object[0];
            if (m.GetParameters().Length == 1)
            {
                Type p = m.GetParameters()[0].ParameterType;
                args = new[] { value != null && p.IsInstanceOfType(value) ? value : p == typeof(int) && value == null ? (object)Application.loadedLevel : value };
            }
            object result;
            try { result = m.Invoke(b, args); }
            catch (TargetInvocationException e) { Fault(b, e.InnerException); return; }
            if (result is IEnumerator e2) StartRoutine(b, e2, m.Name);
        }

        static void CallNamed(MonoBehaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m != null) Call(b, m, null);
        }

        static void Fault(MonoBehaviour b, Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + " on " + b.owner.name + ")\n" + e.StackTrace);
        }

        // ---------------- lifecycle

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour b && !loading && !c.owner.isPrefab && c.owner.activeInHierarchy) Awake(b);
        }
        static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            CallNamed(b, "Awake");
        }
        internal static void Activated(GameObject go)
        {
            if (loading || go.isPrefab) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Awake(b);
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf) Activated(child.gameObject);
        }
        internal static void Deactivated(GameObject go)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>()) b.StopAllCoroutines();
            foreach (Transform child in go.transform) Deactivated(child.gameObject);
        }
        internal static void EnabledChanged(Behaviour b) { }

        // ---------------- coroutines

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e, string method)
        {
            if (e == null) return null;
            if (!owner.owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Routine { owner = owner, method = method };
            r.stack.Push(e);
            owner.routines.Add(r);
            routines.Add(r);
            Advance(r);
            return new Coroutine { routine = r };
        }

        static void Advance(Routine r)
        {
            r.lastFrame = Time.frameCount;
            r.endOfFrame = false; r.waitFor = null; r.until = 0;
            while (!r.done)
            {
                IEnumerator top = r.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Fault(r.owner, ex); r.done = true; break; }
                if (!moved)
                {
                    r.stack.Pop();
                    if (r.stack.Count == 0) r.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                if (y is Coroutine c) r.waitFor = c.routine;
                else if (y is WaitForSeconds w) r.until = Time.time + w.seconds;
                else if (y is WaitForEndOfFrame) r.endOfFrame = true;
                break;
            }
            if (r.done) { r.owner.routines.Remove(r); routines.Remove(r); }
        }

        static bool Alive(Routine r)
        {
            if (!r.done && (r.owner.destroyed || r.owner.owner.destroyed)) r.done = true;
            if (r.done) { r.owner.routines.Remove(r); routines.Remove(r); }
            return !r.done;
        }

        static void ResumeRoutines()
        {
            foreach (var r in routines.ToList())
            {
                if (!Alive(r) || r.endOfFrame || r.lastFrame == Time.frameCount) continue;
                if (r.waitFor != null && !r.waitFor.done) continue;
                if (r.until > 0 && Time.time < r.until - 1e-4f) continue;
                Advance(r);
            }
            foreach (var b in Behaviours())
            {
                if (!Live(b)) continue;
                foreach (var inv in b.invocations.ToList())
                {
                    if (inv.at > Time.time + 1e-4f || !b.invocations.Contains(inv)) continue;
                    if (inv.repeat > 0) inv.at += inv.repeat; else b.invocations.Remove(inv);
                    CallNamed(b, inv.method);
                }
            }
        }

        // ---------------- the frame

        internal static void Frame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            // components added by a Start also start this frame, before any Update, as in Unity
            for (bool again = true; again;)
            {
                again = false;
                foreach (var b in Behaviours())
                    if (Live(b) && b.enabled && b.awoken && !b.started) { b.started = again = true; CallNamed(b, "Start"); }
            }
            // FixedUpdate and the physics step run exactly once per frame whenever timeScale is
            // above 0; Unity runs FixedUpdate once for each fixed step of scaled game time that
            // has passed, so at a timeScale of 0.5 it would come on about every other frame.
            if (Time.timeScale > 0)
            {
                foreach (var b in Behaviours()) if (Live(b) && b.enabled && b.started) CallNamed(b, "FixedUpdate");
                Physics.Simulate(Time.deltaTime);
            }
            foreach (var b in Behaviours()) if (Live(b) && b.enabled && b.started) CallNamed(b, "Update");
            ResumeRoutines();
            foreach (var b in Behaviours()) if (Live(b) && b.enabled && b.started) CallNamed(b, "LateUpdate");
            GUI.BeginFrame();
            foreach (var b in Behaviours()) if (Live(b) && b.enabled && b.started) CallNamed(b, "OnGUI");
            foreach (var r in routines.Where(r => r.endOfFrame).ToList())
                if (Alive(r)) Advance(r);
            ProcessDestroys();
            if (pendingScene != null) LoadScene();
            Input.EndFrame();
        }

        static void ProcessDestroys()
        {
            foreach (var p in destroyQueue.ToList())
            {
                if (p.at > Time.time + 1e-4f) continue;
                destroyQueue.Remove(p);
                if (p.target is GameObject go) DestroyNow(go);
                else if (p.target is Component c && !(c is Transform)) RemoveComponent(c);
            }
        }

        static void RemoveComponent(Component c)
        {
            c.destroyed = true;
            c.owner.components.Remove(c);
            if (c is MonoBehaviour b) b.StopAllCoroutines();
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform) DestroyNow(child.gameObject);
            go.destroyed = true;
            foreach (var c in go.components) { c.destroyed = true; if (c is MonoBehaviour b) b.StopAllCoroutines(); }
            Transform parent = go.transform.parent;
            if (parent != null) parent.children.Remove(go.transform);
            objects.Remove(go);
        }

        static void LoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            if (!builders.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            var survivors = SceneObjects().Where(g => g.transform.root.gameObject.keepOnLoad).ToList();
            foreach (var go in SceneObjects().Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(go);
            destroyQueue.RemoveAll(p => !p.target || p.target.destroyed);
            loading = true;
            try { build(); }
            finally { loading = false; }
            Application.loadedLevelName = name;
            Application.loadedLevel = builders.Keys.ToList().IndexOf(name);
            levelLoadTime = Time.time;
            loadedAtFrame = Time.frameCount;
            foreach (var go in SceneObjects().ToList())
                if (go.activeInHierarchy)
                    foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                        if (!b.destroyed && !go.destroyed) Awake(b);
            foreach (var go in survivors)
                if (!go.destroyed) Send(go, "OnLevelWasLoaded", null, false);
            ProcessDestroys();
        }

        // ---------------- Instantiate

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Value is Component c) Remap(c, map);
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            if (copy.activeInHierarchy) Activated(copy);
            return original is Component oc ? (Object)map[oc] : copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.activeSelfFlag = source.activeSelfFlag;
            map[source] = copy;
            copy.components.Clear();
            foreach (var c in source.components.Where(c => !c.destroyed))
            {
                var cc = (Component)c.MemberwiseCopy();
                cc.owner = copy;
                if (cc is Transform t) t.ResetTree();
                if (cc is MonoBehaviour b) b.ResetRuntime();
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParentQuiet(copy.transform);
            }
            return copy;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.DeclaringType.Assembly == typeof(Engine).Assembly && !f.IsPublic) continue;
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out object mapped)) f.SetValue(c, mapped);
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var na = (Array)a.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) is Object e && map.TryGetValue(e, out object me)) na.SetValue(me, i);
                        f.SetValue(c, na);
                    }
                }
            }
        }
    }
}
