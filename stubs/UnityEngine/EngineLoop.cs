// Stand-in for the Unity engine's player loop, scene loading and object registry: not Unity API.
// The start (host/) and the tests drive frames through it; other stand-ins (DOTween, BestHTTP,
// AnyThinkAds) hook into it. Time advances by a fixed step per frame, never by the wall clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary>Game time of one frame, in seconds (before Time.timeScale).</summary>
        public const float Step = 0.02f;
        /// <summary>Raised once per frame, after Update and before LateUpdate.</summary>
        public static event Action OnFrame;
        /// <summary>Every error the game's code raised inside the loop (Unity logs and goes on).</summary>
        public static readonly List<string> Errors = new List<string>();
        /// <summary>When set, Debug.Log lines and errors are echoed here.</summary>
        public static System.IO.TextWriter Echo;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> all = new List<MonoBehaviour>();
        internal static bool makingPrefab, building;
        internal static int suspend;
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<GameObject> builtObjects = new List<GameObject>();
        static readonly Queue<Action> posted = new Queue<Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour mb, string method, float due, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static int? pendingScene;
        static bool inFrame;
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;
        internal static int sceneIndex = -1;
        internal static string sceneName = "";

        /// <summary>As Unity's player does, an exception a game thread leaves unhandled is logged and the game goes on.</summary>
        static EngineLoop() => System.Runtime.ExceptionServices.ExceptionHandling.SetUnhandledExceptionHandler(e =>
        {
            Post(() => Debug.LogException(e));
            return true;
        });

        // ---- host-facing API ----
        public static void RegisterScene(int index, string name, Action build) => scenes[index] = (name, build);
        /// <summary>Makes a GameObject that is a prefab template: not in the scene, no lifecycle until copied.</summary>
        public static GameObject MakePrefab(string name, params Type[] components)
        {
            makingPrefab = true;
            try { return new GameObject(name, components); } finally { makingPrefab = false; }
        }
        /// <summary>Leaves a serialized field of a built object empty (None in the scene): the field filling skips it.</summary>
        public static void LeaveEmpty(Component c, string field) => FieldFiller.Unset.Add((c, field));
        /// <summary>Queues an action to run on the main loop at the start of the next frame (thread-safe).</summary>
        public static void Post(Action action) { lock (posted) posted.Enqueue(action); }
        public static int ActiveSceneIndex => sceneIndex;
        public static void LoadSceneNow(int index) { pendingScene = null; DoLoadScene(index); }
        public static void RunFrames(int n) { for (int i = 0; i < n; i++) Frame(); }
        public static void RunSeconds(float seconds) => RunFrames(Math.Max(1, (int)Math.Ceiling(seconds / Step - 1e-4)));
        /// <summary>Everything active in the running scene, depth first.</summary>
        public static IEnumerable<GameObject> AllLive() => Walk(roots.ToArray(), false);
        /// <summary>Counts Reset calls: each is a new launch, which what an earlier one opened does not reach.</summary>
        public static int Launch { get; private set; }
        /// <summary>Destroys every object and forgets all state (tests start from nothing).</summary>
        public static void Reset()
        {
            Launch++;
            foreach (var r in roots.ToArray()) DestroyNow(r);
            roots.Clear(); all.Clear(); pendingAwake.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
            lock (posted) posted.Clear();
            pendingScene = null; sceneIndex = -1; sceneName = ""; Errors.Clear();
            OnFrame = null;
            Time.Reset(); Input.Reset(); PlayerPrefs.Reload(); Physics2D.Reset(); Animator.all.Clear();
            Random.InitState(1);
            SceneManagement.SceneManager.Reset();
        }

        internal static void RequestScene(int index)
        {
            if (!scenes.ContainsKey(index)) { Debug.LogError($"Scene {index} is not registered"); return; }
            // This timing differs from Unity, where SceneManager.LoadScene finishes in the next
            // frame. Here a request made outside a frame loads at once. A request made inside a
            // frame loads at the end of that same frame, after Time.EndFrame.
            if (inFrame) pendingScene = index; else DoLoadScene(index);
        }
        internal static int SceneIndexOf(string name) => scenes.FirstOrDefault(s => s.Value.name == name).Key;
        internal static string SceneName(int index) => scenes.TryGetValue(index, out var s) ? s.name : "";

        static void DoLoadScene(int index)
        {
            foreach (var r in roots.ToArray()) if (!r.persistent) DestroyNow(r);
            destroys.RemoveAll(d => d.obj.destroyed);
            sceneIndex = index; sceneName = scenes[index].name;
            building = true; builtObjects.Clear();
            try { Guard(scenes[index].build, "scene builder"); FieldFiller.Fill(builtObjects); }
            finally { building = false; }
            var awake = pendingAwake.ToList(); pendingAwake.Clear();
            foreach (var mb in awake) Wake(mb);
            foreach (var r in roots.ToArray()) Animator.Entered(r);
            SceneManagement.SceneManager.Loaded();
        }
        internal static void Created(GameObject go) { if (building) builtObjects.Add(go); }

        // ---- the frame ----
        public static void Frame()
        {
            inFrame = true;
            Time.BeginFrame();
            while (true)
            {
                Action a;
                lock (posted) { if (posted.Count == 0) break; a = posted.Dequeue(); }
                Guard(a, "posted action");
            }
            foreach (var mb in all.ToArray())
                if (!mb.started && mb.awoken && mb.enabledFlag && mb.gameObject.Live)
                {
                    mb.started = true;
                    var start = Method(mb.GetType(), "Start", 0);
                    if (start == null) continue;
                    object r = Call(mb, start, null);
                    if (r is IEnumerator e) StartCoroutine(mb, e, "Start");
                }
            // FixedUpdate runs exactly once per frame here, and not at all while timeScale is
            // zero. Unity instead runs it zero, one or several times per frame, depending on how
            // much time has built up against Time.fixedDeltaTime.
            if (Time.timeScale > 0)
            {
                RunAll("FixedUpdate");
                Physics2D.Step();
            }
            RunAll("Update");
            RunCoroutines(false);
            RunInvokes();
            Animator.StepAll();
            Guard(() => OnFrame?.Invoke(), "frame hook");
            RunAll("LateUpdate");
            RunCoroutines(true);
            RunDestroys();
            inFrame = false;
            Time.EndFrame();
            if (pendingScene is int s) { pendingScene = null; DoLoadScene(s); }
        }

        static void RunAll(string name)
        {
            foreach (var mb in all.ToArray())
            {
                if (!mb.started || mb.destroyed || !mb.enabledFlag || !mb.gameObject.Live) continue;
                var m = Method(mb.GetType(), name, 0);
                if (m != null) Call(mb, m, null);
            }
        }

        // ---- lifecycle ----
        internal static void Added(MonoBehaviour mb)
        {
            all.Add(mb);
            if (suspend > 0) return;
            if (building) { pendingAwake.Add(mb); return; }
            Wake(mb);
        }
        static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.gameObject.Live) return;
            if (!mb.awoken) { mb.awoken = true; Invoke(mb, "Awake"); }
            if (mb.enabledFlag && !mb.enabledCalled && !mb.destroyed && mb.gameObject.Live) { mb.enabledCalled = true; Invoke(mb, "OnEnable"); }
        }
        static void Sleep(MonoBehaviour mb)
        {
            if (mb.enabledCalled) { mb.enabledCalled = false; Invoke(mb, "OnDisable"); }
        }
        internal static HashSet<MonoBehaviour> Snapshot(GameObject go) =>
            new HashSet<MonoBehaviour>(go.GetComponentsInChildren<MonoBehaviour>(true).Where(m => m.gameObject.Live));
        internal static void ActiveChanged(GameObject go, HashSet<MonoBehaviour> before)
        {
            if (suspend > 0 || building) return;
            foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                bool live = mb.gameObject.Live;
                if (live && !before.Contains(mb)) Wake(mb);
                else if (!live && before.Contains(mb)) { Sleep(mb); StopCoroutines(mb, c => true); }
            }
            Animator.Entered(go);
        }
        internal static void Activate(GameObject go)
        {
            foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>(true)) Wake(mb);
            Animator.Entered(go);
        }
        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (suspend > 0 || building || !mb.gameObject.Live) return;
            if (mb.enabledFlag) Wake(mb); else Sleep(mb);
        }
        internal static void SetInScene(GameObject go, bool inScene)
        {
            go.inScene = inScene; go.isPrefab = !inScene;
            foreach (Transform c in go.transform) SetInScene(c.gameObject, inScene);
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t) => destroys.Add((obj, Time.time + t));
        static void RunDestroys()
        {
            var due = destroys.Where(d => d.due <= Time.time + 1e-5f).ToList();
            destroys.RemoveAll(d => d.due <= Time.time + 1e-5f);
            foreach (var d in due) if (!d.obj.destroyed) DestroyNow(d.obj);
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                var mbs = go.GetComponentsInChildren<MonoBehaviour>(true);
                foreach (var mb in mbs) if (!mb.destroyed) Sleep(mb);
                foreach (var mb in mbs) if (mb.awoken && !mb.destroyed) Invoke(mb, "OnDestroy");
                var t = go.transform;
                if (t.parentT != null) t.parentT.children.Remove(t); else roots.Remove(go);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                // Unity logs an error when told to destroy a Transform. This stub ignores the
                // request without any message.
                if (c is Transform) return;
                if (c is MonoBehaviour mb) { Sleep(mb); if (mb.awoken) Invoke(mb, "OnDestroy"); Forget(mb); }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }
        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) { c.destroyed = true; if (c is MonoBehaviour mb) Forget(mb); }
            foreach (var child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
        }
        static void Forget(MonoBehaviour mb)
        {
            all.Remove(mb);
            coroutines.RemoveAll(c => c.owner == mb);
            invokes.RemoveAll(i => i.mb == mb);
        }

        // ---- finding ----
        static IEnumerable<GameObject> Walk(IEnumerable<GameObject> gos, bool includeInactive)
        {
            foreach (var g in gos)
            {
                if (g.destroyed || (!includeInactive && !g.activeSelf)) continue;
                yield return g;
                foreach (var c in Walk(g.transform.children.Select(t => t.gameObject).ToArray(), includeInactive)) yield return c;
            }
        }
        internal static IEnumerable<Component> FindAll(Type type, bool includeInactive) =>
            Walk(roots.ToArray(), includeInactive).SelectMany(g => g.components.ToArray()).Where(c => type.IsInstanceOfType(c) && !c.destroyed
                && (includeInactive || !(c is Behaviour b) || true));
        internal static GameObject FindByName(string name)
        {
            string path = name.TrimStart('/');
            var parts = path.Split('/');
            foreach (var g in AllLive())
            {
                if (g.name != parts[0]) continue;
                if (parts.Length == 1) return g;
                var t = g.transform.Find(string.Join("/", parts.Skip(1)));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        // ---- calling by name ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo Method(Type t, string name, int args)
        {
            if (methods.TryGetValue((t, name, args), out var m)) return m;
            for (var k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethod);
            return methods[(t, name, args)] = m;
        }
        internal static MethodInfo FindMethod(Type t, string name, int args) => Method(t, name, args);
        static void Invoke(MonoBehaviour mb, string name)
        {
            var m = Method(mb.GetType(), name, 0);
            if (m != null) { object r = Call(mb, m, null); if (r is IEnumerator e && mb.gameObject.Live) StartCoroutine(mb, e, name); }
        }
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e, m.DeclaringType?.Name + "." + m.Name); return null; }
        }
        internal static void Guard(Action a, string what)
        {
            try { a(); } catch (Exception e) { Report(e, what); }
        }
        internal static void Report(Exception e, string where)
        {
            string line = $"{e.GetType().Name} in {where}: {e.Message}";
            Errors.Add(line + "\n" + e.StackTrace);
            Echo?.WriteLine("[error] " + line + "\n" + e.StackTrace);
        }
        /// <summary>SendMessage semantics: calls a method with the value, or with no argument.</summary>
        internal static bool CallByName(MonoBehaviour mb, string name, object value)
        {
            var m = value != null ? Method(mb.GetType(), name, 1) : null;
            if (m != null) { Call(mb, m, new[] { value }); return true; }
            m = Method(mb.GetType(), name, 0);
            if (m == null) m = Method(mb.GetType(), name, 1);
            if (m == null) return false;
            object r = Call(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
            if (r is IEnumerator e && mb.gameObject.Live) StartCoroutine(mb, e, name);
            return true;
        }
        internal static void SendToObject(GameObject go, string name, object value)
        {
            foreach (var mb in go.GetComponents<MonoBehaviour>().ToArray())
            {
                var m = Method(mb.GetType(), name, 1);
                if (m == null) continue;
                object r = Call(mb, m, new[] { value });
                if (r is IEnumerator e && mb.gameObject.Live) StartCoroutine(mb, e, name);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!owner.gameObject.Live)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, root = routine, methodName = name };
            co.stack.Push(routine);
            Advance(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines.Where(c => c.owner == owner && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
        }
        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(e, co.owner.GetType().Name + " coroutine"); break; }
                if (!moved) { co.stack.Pop(); continue; }
                object cur = top.Current;
                if (cur is IEnumerator nested && !(cur is CustomYieldInstruction)) { co.stack.Push(nested); continue; }
                co.waitingOn = cur;
                co.yieldFrame = Time.frameCount;
                if (cur is WaitForSeconds w) co.waitUntil = Time.time + w.seconds;
                if (cur is WaitForSecondsRealtime wr) co.waitUntil = Time.unscaledTime + wr.seconds;
                return;
            }
            co.done = true;
        }
        static bool Ready(Coroutine co, bool endOfFrame)
        {
            switch (co.waitingOn)
            {
                case WaitForEndOfFrame _: return endOfFrame;
                case WaitForSeconds _: return !endOfFrame && co.yieldFrame < Time.frameCount && Time.time + 1e-5f >= co.waitUntil;
                case WaitForSecondsRealtime _: return !endOfFrame && co.yieldFrame < Time.frameCount && Time.unscaledTime + 1e-5f >= co.waitUntil;
                case Coroutine c: return !endOfFrame && c.done;
                case AsyncOperation a: return !endOfFrame && a.isDone;
                case CustomYieldInstruction y: return !endOfFrame && !y.keepWaiting;
                default: return !endOfFrame && co.yieldFrame < Time.frameCount;
            }
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || co.owner.destroyed || !co.owner.gameObject.Live) { coroutines.Remove(co); continue; }
                if (!Ready(co, endOfFrame)) continue;
                Advance(co);
                if (co.done) coroutines.Remove(co);
            }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate) => invokes.Add((mb, method, Time.time + time, rate));
        internal static void CancelInvoke(MonoBehaviour mb, string method) => invokes.RemoveAll(i => i.mb == mb && (method == null || i.method == method));
        internal static bool IsInvoking(MonoBehaviour mb, string method) => invokes.Any(i => i.mb == mb && (method == null || i.method == method));
        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (inv.due > Time.time + 1e-5f || !invokes.Contains(inv)) continue;
                invokes.Remove(inv);
                if (inv.mb.destroyed) continue;
                if (inv.rate > 0) invokes.Add((inv.mb, inv.method, inv.due + inv.rate, inv.rate));
                var m = Method(inv.mb.GetType(), inv.method, 0);
                if (m == null) { Debug.LogError($"Trying to Invoke method: {inv.mb.GetType().Name}.{inv.method} couldn't be called."); continue; }
                object r = Call(inv.mb, m, null);
                if (r is IEnumerator e && inv.mb.gameObject.Live) StartCoroutine(inv.mb, e, inv.method);
            }
        }
    }
}
