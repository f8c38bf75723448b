/*
 * Stand-in for the game engine's player loop (UnityEngine): the scene's objects, the lifecycle
 * calls, SendMessage, coroutines, Invoke, delayed Destroy, Instantiate and scene switching. A frame
 * is 1/30 s of game time. The host builds scenes through SceneBuilder and steps frames.
 */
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
        /// Each Frame advances game time by exactly this amount times timeScale. In Unity,
        /// deltaTime follows how long the frame really took. Run turns seconds into a whole number
        /// of such frames.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        /// <summary>Builds the named scene's objects; the host sets it. Returns false for an unknown scene.</summary>
        public static Func<string, bool> SceneBuilder;
        /// <summary>What scripts threw, as the engine logs it and goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static string SceneName { get; private set; }
        /// <summary>The device's main run loop, where native code calls back; a turn each frame (the host sets it).</summary>
        public static Action RunLoop;
        public static bool QuitRequested { get; internal set; }
        /// <summary>How many blank entries an unset array of scene references gets.</summary>
        public const int PlaceholderArrayLength = 11;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Timed> invokes = new List<Timed>();
        static readonly List<Timed> destroys = new List<Timed>();
        static int building;
        static string pendingScene;
        static AsyncOperation pendingOperation;
        internal static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public float until;
            public int lastFrame;
            public Coroutine handle = new Coroutine();
        }
        class Timed { public Object target; public string name; public float time; }

        internal static void Register(GameObject go) { go.inScene = true; objects.Add(go); }
        public static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed).ToList(); }

        /// <summary>Resets everything between runs (tests start each run afresh).</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            objects.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear();
            Errors.Clear(); pendingScene = null; pendingOperation = null; QuitRequested = false; SceneName = null;
            Time.time = 0; Time.timeScale = 1; frame = 0; Input.Clear();
        }

        // ---------------------------------------------------------------- scenes
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.Where(g => !g.kept && g.transform.parent == null).ToList()) DestroyNow(go);
            objects.RemoveAll(g => g.destroyed);
            SceneName = name;
            int first = objects.Count;
            building++;
            try
            {
                if (SceneBuilder == null || !SceneBuilder(name)) Debug.LogError("Level '" + name + "' couldn't be loaded");
            }
            finally { building--; }
            List<GameObject> built = objects.Skip(first).ToList();
            foreach (GameObject go in built)
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) Fill(mb);
            foreach (GameObject go in built)
                if (go.activeInHierarchy) Awaken(go);
        }
        internal static AsyncOperation RequestScene(string name)
        {
            pendingScene = name;
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        // ---------------------------------------------------------------- frames
        public static void Frame()
        {
            RunLoop?.Invoke();
            frame++;
            Input.StartFrame();
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour mb in Live().Where(m => !m.started).ToList())
                if (Runs(mb)) { mb.started = true; Call(mb, "Start"); }
            foreach (MonoBehaviour mb in Live().Where(m => m.started).ToList())
                if (Runs(mb)) Call(mb, "Update");
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && r.lastFrame < frame && Ready(r)) Step(r);
            foreach (Timed t in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
            {
                invokes.Remove(t);
                if (t.target) Call((MonoBehaviour)t.target, t.name);
            }
            foreach (Timed t in destroys.Where(d => d.time <= Time.time).ToList()) { destroys.Remove(t); if (t.target) DestroyNow(t.target); }
            objects.RemoveAll(g => g.destroyed);
            if (pendingScene != null)
            {
                string name = pendingScene;
                AsyncOperation op = pendingOperation;
                pendingScene = null;
                LoadScene(name);
                op.isDone = true;
            }
        }
        /// <summary>Runs frames for that much game time; afterFrame, if any, runs after each (the host
        /// waits there to keep real time).</summary>
        public static void Run(float seconds, Action afterFrame = null)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Frame();
                afterFrame?.Invoke();
            }
        }

        static IEnumerable<MonoBehaviour> Live() { return objects.Where(g => !g.destroyed).SelectMany(g => g.components).OfType<MonoBehaviour>(); }
        static bool Runs(MonoBehaviour mb) { return mb && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }

        // ---------------------------------------------------------------- lifecycle
        internal static void Added(Component c)
        {
            if (building > 0 || !(c is MonoBehaviour mb)) return;
            Fill(mb);
            if (c.gameObject.activeInHierarchy) Wake(mb);
        }
        static void Awaken(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
        }
        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.live) { mb.live = true; Call(mb, "OnEnable"); }
        }
        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now || building > 0 || !go.inScene) return;
            foreach (GameObject g in Subtree(go))
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (now) Wake(mb);
                    else Sleep(mb);
                }
        }
        static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf)
                    foreach (GameObject g in Subtree(child.gameObject)) yield return g;
        }
        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || !mb.awoken || !mb.gameObject.activeInHierarchy || building > 0) return;
            if (mb.enabled) Wake(mb);
            else Sleep(mb);
        }
        static void Sleep(MonoBehaviour mb)
        {
            if (!mb.live) return;
            mb.live = false;
            Call(mb, "OnDisable");
            // Sleep also runs when a script is only disabled, through EnabledChanged. So disabling
            // a script stops its coroutines here, whereas Unity keeps them running until the
            // object is deactivated or the script is destroyed.
            StopCoroutines(mb);
        }

        /// <summary>Fills the public scene references that a script leaves unset with blank
        /// placeholders: a game object (hidden) or a component on one (shown), under a holder.</summary>
        static void Fill(MonoBehaviour mb)
        {
            // Unity leaves unassigned reference fields null, or their arrays empty. This stub
            // fills them instead, giving arrays PlaceholderArrayLength entries, and skips its own
            // types from this assembly.
            if (mb.GetType().Assembly == typeof(Player).Assembly) return;
            GameObject holder = null;
            foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type t = f.FieldType, element = t.IsArray ? t.GetElementType() : t;
                if (!typeof(GameObject).IsAssignableFrom(element) && !typeof(Component).IsAssignableFrom(element)) continue;
                if (element.IsAbstract || f.GetValue(mb) != null) continue;
                if (holder == null)
                {
                    holder = new GameObject(mb.GetType().Name + " fields") { placeholder = true };
                    holder.transform.parent = mb.transform;
                }
                if (!t.IsArray) { f.SetValue(mb, Blank(element, f.Name, holder)); continue; }
                Array arr = Array.CreateInstance(element, PlaceholderArrayLength);
                for (int i = 0; i < arr.Length; i++) arr.SetValue(Blank(element, f.Name + "[" + i + "]", holder), i);
                f.SetValue(mb, arr);
            }
        }
        static Object Blank(Type type, string name, GameObject holder)
        {
            var go = new GameObject(name) { placeholder = true };
            go.transform.parent = holder.transform;
            if (type == typeof(GameObject)) { go.SetActive(false); return go; }
            return go.GetComponent(type);
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        /// <summary>A method of that name at any access level, taking the given number of arguments
        /// (or fewer, or with defaults); null if there is none.</summary>
        public static MethodInfo FindMethod(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= Math.Max(args, 1)
                        && m.GetParameters().Skip(args).All(p => p.IsOptional))
                    .OrderByDescending(m => m.GetParameters().Length == args).FirstOrDefault();
            return methods[(type, name, args)] = found;
        }
        static bool Call(MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, hasArg ? 1 : 0);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { hasArg ? Convert(arg, ps[0].ParameterType) : ps[0].DefaultValue };
            try
            {
                object result = m.Invoke(mb, args);
                if (result is IEnumerator e) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Report(ex.InnerException); }
            return true;
        }
        static object Convert(object value, Type type)
        {
            if (value is string s && type != typeof(string) && type.IsPrimitive) return System.Convert.ChangeType(s, type);
            return value;
        }
        internal static void Report(Exception ex)
        {
            Errors.Add(ex);
            Debug.LogError(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
        }

        internal static void Send(GameObject go, string name, object value, SendMessageOptions options)
        {
            bool received = false;
            if (go.activeInHierarchy)
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    received |= Call(mb, name, value, value != null);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver on " + go.name);
        }

        // ---------------------------------------------------------------- coroutines and Invoke
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner };
            r.stack.Push(routine);
            routines.Add(r);
            Step(r);
            return r.handle;
        }
        static bool Ready(Routine r)
        {
            if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); return false; }
            switch (r.wait)
            {
                case WaitForSeconds _: return Time.time >= r.until - 1e-4f;
                case Coroutine c: return c.done;
                case AsyncOperation a: return a.isDone;
                default: return true;
            }
        }
        static void Step(Routine r)
        {
            r.lastFrame = frame;
            while (true)
            {
                IEnumerator top = r.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Report(ex); moved = false; r.stack.Clear(); }
                if (!moved)
                {
                    if (r.stack.Count > 0) r.stack.Pop();
                    if (r.stack.Count == 0) { r.handle.done = true; routines.Remove(r); return; }
                    continue;
                }
                if (top.Current is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = top.Current;
                if (r.wait is WaitForSeconds w) r.until = Time.time + w.seconds;
                return;
            }
        }
        internal static void StopCoroutines(MonoBehaviour owner)
        {
            routines.RemoveAll(r => r.owner == owner);
        }
        internal static void Invoke(MonoBehaviour owner, string name, float time)
        {
            invokes.Add(new Timed { target = owner, name = name, time = Time.time + Math.Max(time, 0.0001f) });
        }
        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            return invokes.Exists(i => ReferenceEquals(i.target, owner) && i.name == name);
        }
        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.target, owner) && (name == null || i.name == name));
        }

        // ---------------------------------------------------------------- destroy and clone
        internal static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            destroys.Add(new Timed { target = obj, time = Time.time + t });
        }
        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is Component c)
            {
                if (c is MonoBehaviour mb) Dispose(mb);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            var go = (GameObject)obj;
            foreach (GameObject g in go.Descendants().ToList())
            {
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) Dispose(mb);
                g.destroyed = true;
                foreach (Component comp in g.components) comp.destroyed = true;
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }
        static void Dispose(MonoBehaviour mb)
        {
            Sleep(mb);
            if (mb.awoken) Call(mb, "OnDestroy");
            StopCoroutines(mb);
            CancelInvoke(mb, null);
        }

        internal static Object Clone(Object original)
        {
            GameObject source = original is GameObject g ? g : ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            building++;
            GameObject copy;
            try { copy = CopyTree(source, null, map); }
            finally { building--; }
            copy.name = source.name + "(Clone)";
            // Unity's Instantiate keeps the source's active state. Here a copy of a placeholder is
            // switched on, so the inactive blank GameObject that Fill makes gives an active clone.
            if (source.placeholder) copy.activeSelfValue = true;
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                CopyFields((Component)pair.Key, (Component)pair.Value, map);
            if (copy.activeInHierarchy) foreach (GameObject each in copy.Descendants().ToList()) if (each.activeInHierarchy) Awaken(each);
            return map[original];
        }
        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, placeholder = source.placeholder };
            copy.activeSelfValue = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.parent = parent;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children.ToList()) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Scripts keep their public (serialized) fields; the stand-ins' own types keep all state.
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    // Unity also copies private fields marked SerializeField and gives the copy
                    // its own lists and other serialized data. This stub copies only the public
                    // fields of scripts. A non-Object reference, such as a list or an array of
                    // non-Object elements, ends up shared between the original and the copy.
                    if (t == typeof(MonoBehaviour) || (!f.IsPublic && t.Assembly != typeof(Player).Assembly)) continue;
                    object v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        Array b = (Array)a.Clone();
                        for (int i = 0; i < b.Length; i++)
                            if (b.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) b.SetValue(m, i);
                        v = b;
                    }
                    f.SetValue(to, v);
                }
        }
    }

    public class Coroutine { internal bool done; }
}
