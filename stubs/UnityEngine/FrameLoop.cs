// Stand-in for the Unity engine: the player loop. The host and the tests drive frames through it.
// One frame (Step): time advances by FrameTime; Start of new behaviours; FixedUpdate steps (and
// WaitForFixedUpdate yields); Update; Invokes; coroutines (null, WaitForSeconds, WWW, AsyncOperation);
// LateUpdate; WaitForEndOfFrame yields; destroys; level load; quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameLoop
    {
        // As in the Unity player, an exception that a script leaves unhandled on a worker thread
        // (thread pool, socket and web callbacks) is logged and does not end the process.
        static FrameLoop()
        {
            System.Runtime.ExceptionServices.ExceptionHandling.SetUnhandledExceptionHandler(e => { Debug.LogException(e); return true; });
        }

        static string s_Root;
        // absolute, as the engine's paths are (the scripts make file:// URLs of them)
        public static string Root
        {
            get
            {
                if (s_Root == null)
                {
                    string env = Environment.GetEnvironmentVariable("GAME_HOME");
                    s_Root = Path.GetFullPath(!string.IsNullOrEmpty(env) ? env : Path.Combine(AppContext.BaseDirectory, "GameHome"));
                }
                return s_Root;
            }
            set { s_Root = Path.GetFullPath(value); PlayerPrefs.ResetCache(); }
        }
        /// <summary>
        /// Each Step moves time by this fixed amount, not by elapsed real time as a Unity frame
        /// does.
        /// </summary>
        public static float FrameTime { get; set; } = 1f / 30f;
        public static bool QuitRequested { get; private set; }

        static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
        static bool s_InStep;
        static bool s_QuitAtEnd;

        class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public float time;
            public float repeat;
        }

        public static void Step()
        {
            s_InStep = true;
            try { StepFrame(); }
            finally { s_InStep = false; }
            if (s_QuitAtEnd) SendQuit();
        }

        static void StepFrame()
        {
            Time.BeginFrame(FrameTime);
            RunStarts();
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.BeginFixed();
                foreach (MonoBehaviour b in Live()) if (b.m_Started) Call(b, "FixedUpdate", null);
                ResumeCoroutines(c => c.m_Wait is WaitForFixedUpdate);
                Time.EndFixed();
            }
            RunStarts();
            foreach (MonoBehaviour b in Live()) if (b.m_Started) Call(b, "Update", null);
            RunInvokes();
            WWW.WaitPending();
            ResumeCoroutines(ReadyAfterUpdate);
            foreach (MonoBehaviour b in Live()) if (b.m_Started) Call(b, "LateUpdate", null);
            ResumeCoroutines(c => c.m_Wait is WaitForEndOfFrame);
            RunDestroys();
            Application.ProcessLevelLoad();
        }

        public static int Run(int frames)
        {
            int run = 0;
            while (run < frames && !QuitRequested)
            {
                Step();
                run++;
            }
            return run;
        }

        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !QuitRequested; i++)
            {
                if (done()) return true;
                Step();
            }
            return done();
        }

        public static void Reset()
        {
            foreach (GameObject go in s_GameObjects.ToArray())
                if (!go.m_Destroyed && go.transform.m_Parent == null) DestroyNow(go);
            s_GameObjects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_PendingDestroy.Clear();
            s_QuitAtEnd = false;
            QuitRequested = false;
            Time.Reset();
            PlayerPrefs.ResetCache();
            Application.ResetLevel();
        }

        // Application.Quit: the loop stops after the current frame; OnApplicationQuit goes to every
        // behaviour at the end of that frame (at once when called outside a frame).
        internal static void RequestQuit()
        {
            if (QuitRequested) return;
            QuitRequested = true;
            if (s_InStep) s_QuitAtEnd = true;
            else SendQuit();
        }

        static void SendQuit()
        {
            s_QuitAtEnd = false;
            foreach (MonoBehaviour b in s_Behaviours.ToArray()) if (!b.m_Destroyed) Call(b, "OnApplicationQuit", null);
        }

        // ---- registry ----
        internal static void Register(GameObject go) { s_GameObjects.Add(go); }
        internal static void Register(MonoBehaviour b) { s_Behaviours.Add(b); }
        internal static IEnumerable<GameObject> AllGameObjects() { return s_GameObjects.ToArray().Where(go => !go.m_Destroyed); }

        // objects on active game objects only, as Unity's FindObjectsOfType
        internal static List<Object> FindObjects(Type type)
        {
            List<Object> result = new List<Object>();
            foreach (GameObject go in AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) result.Add(go);
                foreach (Component c in go.m_Components)
                    if (type.IsInstanceOfType(c)) result.Add(c);
            }
            return result;
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (!b.m_Destroyed && b.m_OnEnabled) yield return b;
        }

        // Start of every enabled behaviour not started yet; behaviours made by a Start get theirs in the
        // same frame (a few passes at most).
        static void RunStarts()
        {
            for (int pass = 0; pass < 16; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour b in Live())
                {
                    if (b.m_Started) continue;
                    b.m_Started = true;
                    any = true;
                    IEnumerator routine = Call(b, "Start", null) as IEnumerator;
                    if (routine != null && !b.m_Destroyed && b.gameObject.activeInHierarchy) StartCoroutine(b, routine, "Start");
                }
                if (!any) break;
            }
        }

        // ---- lifecycle ----
        // Brings one behaviour's Awake / OnEnable / OnDisable in line with its object's state.
        internal static void Refresh(MonoBehaviour b)
        {
            if (b.m_Destroyed || b.m_GameObject == null) return;
            if (!b.m_Awoken)
            {
                if (!b.m_GameObject.activeInHierarchy) return;
                b.m_Awoken = true;
                Call(b, "Awake", null);
            }
            bool on = !b.m_Destroyed && b.m_Enabled && b.m_GameObject.activeInHierarchy;
            if (on && !b.m_OnEnabled)
            {
                b.m_OnEnabled = true;
                Call(b, "OnEnable", null);
            }
            else if (!on && b.m_OnEnabled)
            {
                b.m_OnEnabled = false;
                Call(b, "OnDisable", null);
            }
            if (!b.m_Destroyed && !b.m_GameObject.activeInHierarchy) StopCoroutines(b, c => true);
        }

        internal static void RefreshHierarchy(GameObject go)
        {
            foreach (Transform t in go.transform.Descendants().ToList())
                foreach (Component c in t.m_GameObject.m_Components.ToArray())
                    if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> p in s_PendingDestroy.ToArray())
            {
                if (p.Value > Time.time) continue;
                s_PendingDestroy.Remove(p);
                if (!p.Key.m_Destroyed) DestroyNow(p.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                List<Transform> all = go.transform.Descendants().ToList();
                List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
                foreach (Transform t in all)
                    foreach (Component c in t.m_GameObject.m_Components) if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
                foreach (MonoBehaviour b in behaviours) Disable(b);
                foreach (MonoBehaviour b in behaviours) if (b.m_Awoken) Call(b, "OnDestroy", null);
                if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
                foreach (Transform t in all)
                {
                    foreach (Component c in t.m_GameObject.m_Components) Forget(c);
                    t.m_GameObject.m_Destroyed = true;
                    s_GameObjects.Remove(t.m_GameObject);
                }
                return;
            }
            Component comp = obj as Component;
            if ((object)comp != null)
            {
                if (comp is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the game object instead.");
                    return;
                }
                MonoBehaviour mb = comp as MonoBehaviour;
                if ((object)mb != null)
                {
                    Disable(mb);
                    if (mb.m_Awoken) Call(mb, "OnDestroy", null);
                }
                if (comp.m_GameObject != null) comp.m_GameObject.m_Components.Remove(comp);
                Forget(comp);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void Disable(MonoBehaviour b)
        {
            if (!b.m_OnEnabled) return;
            b.m_OnEnabled = false;
            Call(b, "OnDisable", null);
        }

        static void Forget(Component c)
        {
            c.m_Destroyed = true;
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb == null) return;
            s_Behaviours.Remove(mb);
            StopCoroutines(mb, x => true);
            s_Invokes.RemoveAll(i => i.target == mb);
        }

        // ---- level load ----
        internal static void ClearScene()
        {
            foreach (GameObject go in s_GameObjects.ToArray())
                if (!go.m_Destroyed && go.transform.m_Parent == null && !go.m_DontDestroyOnLoad) DestroyNow(go);
            foreach (KeyValuePair<Object, float> p in s_PendingDestroy.ToArray())
                if (p.Key.m_Destroyed) s_PendingDestroy.Remove(p);
        }

        internal static void BroadcastAll(string method, object value)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (!b.m_Destroyed && b.m_GameObject.activeInHierarchy) CallMessage(b, method, value);
        }

        // ---- reflection calls ----
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!s_Methods.TryGetValue(type, out byName)) s_Methods[type] = byName = new Dictionary<string, MethodInfo>();
            MethodInfo m;
            if (byName.TryGetValue(name, out m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
            {
                MethodInfo[] candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition)
                    .OrderBy(x => x.GetParameters().Length).ToArray();
                if (candidates.Length > 0) m = candidates[0];
            }
            byName[name] = m;
            return m;
        }

        // Calls a script method by name (no receiver: null); an exception is logged, as Unity does.
        internal static object Call(MonoBehaviour b, string name, object value)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null) return null;
            return Invoke(b, m, value);
        }

        internal static bool CallMessage(MonoBehaviour b, string name, object value)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null) return false;
            Invoke(b, m, value);
            return true;
        }

        static object Invoke(MonoBehaviour b, MethodInfo m, object value)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                Type pt = ps[0].ParameterType;
                args = new[] { value != null || !pt.IsValueType ? value : Activator.CreateInstance(pt) };
            }
            try
            {
                return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.m_Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (c.m_Done) return;
            if (!more)
            {
                Finish(c);
                return;
            }
            object y = c.m_Routine.Current;
            c.m_YieldFrame = Time.frameCount;
            if (y is IEnumerator)
            {
                Coroutine child = StartCoroutine(c.m_Owner, (IEnumerator)y, null);
                y = child;
                if (child.m_Done) { c.m_Wait = null; Advance(c); return; }
            }
            c.m_Wait = y;
            WaitForSeconds w = y as WaitForSeconds;
            if (w != null) c.m_ResumeTime = Time.time + w.m_Seconds;
        }

        static void Finish(Coroutine c)
        {
            c.m_Done = true;
            s_Coroutines.Remove(c);
            foreach (Coroutine parent in s_Coroutines.ToArray())
                if (parent.m_Wait == c && !parent.m_Done) { parent.m_Wait = null; Advance(parent); }
        }

        static bool ReadyAfterUpdate(Coroutine c)
        {
            object w = c.m_Wait;
            if (w == null) return Time.frameCount > c.m_YieldFrame;
            if (w is WaitForSeconds) return Time.time >= c.m_ResumeTime;
            if (w is WWW) return ((WWW)w).isDone;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            if (w is Coroutine) return ((Coroutine)w).m_Done;
            if (w is WaitForEndOfFrame || w is WaitForFixedUpdate) return false;
            return Time.frameCount > c.m_YieldFrame;
        }

        static void ResumeCoroutines(Func<Coroutine, bool> ready)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (!c.m_Done && !c.m_Owner.m_Destroyed && ready(c)) Advance(c);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (c.m_Owner == (object)owner && match(c)) { c.m_Done = true; s_Coroutines.Remove(c); }
        }

        // ---- invoke ----
        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { target = target, method = method, time = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            s_Invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return s_Invokes.Any(i => i.target == (object)target && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry i in s_Invokes.ToArray())
            {
                if (i.target.m_Destroyed) { s_Invokes.Remove(i); continue; }
                if (i.time > Time.time || !s_Invokes.Contains(i)) continue;
                if (i.repeat > 0f) i.time += i.repeat;
                else s_Invokes.Remove(i);
                if (FindMethod(i.target.GetType(), i.method) == null)
                    Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                else Call(i.target, i.method, null);
            }
        }
    }
}
