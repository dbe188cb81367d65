// Stand-in for the Unity engine's player loop. EngineHost is the host's side of the stand-in: it registers
// the objects of each scene, runs frames (calling the scripts' messages by reflection, as the engine does),
// presses and releases input, and records a quit. Nothing is drawn or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<(Object target, float time)> destroyQueue = new List<(Object, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly Dictionary<string, float> inputValues = new Dictionary<string, float>();
        internal static HashSet<string> heldLastFrame = new HashSet<string>(), heldThisFrame = new HashSet<string>();
        internal static string pendingScene;
        static float fixedAccumulator;
        internal static bool loading;

        /// <summary>Seconds of game time each frame advances (before Time.timeScale).</summary>
        public static float FrameTime = 0.02f;
        /// <summary>Exceptions the scripts threw; the engine logs them and goes on, as Unity does.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static bool QuitRequested { get; internal set; }
        public static event Action<string> SceneLoaded;

        /// <summary>Registers what a scene file would hold: run when that scene loads.</summary>
        public static void RegisterScene(string name, Action build) { scenes[name] = build; SceneManager.IndexOf(name); }

        /// <summary>A prefab asset: outside every scene (never found, updated or unloaded) until Instantiate copies it into one.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name) { isAsset = true };
            Objects.Remove(go);
            return go;
        }

        /// <summary>Forgets every object, scene, input and time value: a fresh start of the program.</summary>
        public static void Reset()
        {
            foreach (var go in Objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            Objects.Clear(); scenes.Clear(); destroyQueue.Clear(); coroutines.Clear();
            inputValues.Clear(); GUI.clicks.Clear(); heldLastFrame.Clear(); heldThisFrame.Clear(); Exceptions.Clear();
            pendingScene = null; QuitRequested = false; fixedAccumulator = 0; SceneLoaded = null;
            Time.Reset(); SceneManager.Reset(); Screen.width = 1920; Screen.height = 1080;
            Physics.gravity = new Vector3(0, -9.81f, 0); Physics.activePairs.Clear();
            PlayerPrefs.Load();
        }

        /// <summary>Loads the first scene as the player does at start.</summary>
        public static void Start(string firstScene) { pendingScene = firstScene; LoadPendingScene(false); }

        public static void Press(string button) => inputValues[button] = 1f;
        public static void Release(string button) => inputValues.Remove(button);
        public static void SetAxis(string axis, float value) { if (value == 0) inputValues.Remove(axis); else inputValues[axis] = value; }
        public static void Press(KeyCode key) => Press(key.ToString());
        public static void Release(KeyCode key) => Release(key.ToString());

        /// <summary>Clicks the GUI button with this label during the next OnGUI pass.</summary>
        public static void Click(string label) => GUI.clicks.Add(label);

        /// <summary>Runs frames, pressing each button for one frame in turn.</summary>
        public static void Tap(string button, int framesAfter = 1)
        {
            Press(button); Step(); Release(button); Step(framesAfter);
        }

        public static void Step(int frames = 1) { for (int i = 0; i < frames && !QuitRequested; i++) Frame(); }

        static void Frame()
        {
            heldLastFrame = heldThisFrame;
            heldThisFrame = new HashSet<string>(inputValues.Keys);
            Time.BeginFrame(FrameTime);
            foreach (var b in Live<Behaviour>().Where(b => !b.started && b.awoken && b.enabled).ToList())
                if (Alive(b) && !b.started) { b.started = true; Call(b, "Start", null); }

            fixedAccumulator += Time.deltaTime;
            // There is no cap on catch-up steps here, unlike Unity's Time.maximumDeltaTime, so one
            // long frame runs every fixed step it owes.
            while (Time.fixedDeltaTime > 0 && fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                // Only deltaTime changes during the fixed step here, while Unity's Time.time also
                // gives the fixed clock inside FixedUpdate.
                Time.InFixedStep(true);
                Broadcast("FixedUpdate");
                Physics.Simulate(Time.fixedDeltaTime);
                Time.InFixedStep(false);
            }
            Broadcast("Update");
            RunCoroutines(false);
            Broadcast("LateUpdate");
            // OnPreRender and OnPostRender run back to back with nothing drawn between them.
            foreach (var cam in Live<Camera>().Where(c => c.enabled).ToList())
            {
                foreach (var mb in cam.gameObject.GetComponents<MonoBehaviour>().Where(m => m.enabled)) Call(mb, "OnPreRender", null);
                foreach (var mb in cam.gameObject.GetComponents<MonoBehaviour>().Where(m => m.enabled)) Call(mb, "OnPostRender", null);
            }
            // Here OnGUI runs once a frame with no GUI event, while Unity calls it once for each
            // event, layout and repaint at least.
            Broadcast("OnGUI");
            GUI.clicks.Clear();
            RunCoroutines(true);
            // Objects destroyed this frame stay alive here through LateUpdate, OnGUI and the
            // end-of-frame coroutines, while Unity removes them after the Update loop and before
            // rendering.
            foreach (var d in destroyQueue.Where(d => d.time <= Time.time).ToList()) { destroyQueue.Remove(d); DestroyNow(d.target); }
            if (pendingScene != null && !SceneManager.ActivationHeld) LoadPendingScene();
        }

        static void LoadPendingScene(bool levelWasLoaded = true)
        {
            string name = pendingScene; pendingScene = null;
            foreach (var go in Objects.Where(g => g.transform.parent == null && !g.keptOnLoad).ToList()) DestroyNow(go);
            SceneManager.SetActive(name);
            SceneLoaded?.Invoke(name);
            if (scenes.TryGetValue(name, out var build))
            {
                int first = Objects.Count;
                loading = true;
                try { build(); } finally { loading = false; }
                foreach (var go in Objects.Skip(first).Where(g => g.transform.parent == null).ToList()) if (go.activeInHierarchy) Activate(go);
            }
            int index = SceneManager.GetActiveScene().buildIndex;
            if (levelWasLoaded) foreach (var mb in Live<MonoBehaviour>().ToList()) Call(mb, "OnLevelWasLoaded", index);
        }

        static IEnumerable<T> Live<T>() where T : Component =>
            Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed);
        static bool Alive(Behaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        static void Broadcast(string message)
        {
            foreach (var b in Live<MonoBehaviour>().Where(b => b.started).ToList())
                if (b.enabled && Alive(b)) Call(b, message, null);
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a message on a component as the engine does; false when it has no such method.</summary>
        internal static bool Call(Component c, string message, object arg)
        {
            var m = FindMethod(c.GetType(), message);
            if (m == null) return false;
            var ps = m.GetParameters();
            if (ps.Length == 1 && arg != null && !ps[0].ParameterType.IsInstanceOfType(arg)) return false;
            try
            {
                object result = m.Invoke(c, ps.Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Exceptions.Add(ex.InnerException); Debug.LogError(ex.InnerException); }
            return true;
        }

        internal static void Awaken(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
        }

        internal static void Activate(GameObject go)
        {
            foreach (var t in go.transform.SelfAndDescendants().Where(t => t.gameObject.activeInHierarchy).ToList())
                foreach (var c in t.gameObject.components.ToList()) if (!c.destroyed) Awaken(c);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var b in go.components.OfType<Behaviour>().ToList()) if (b.awoken && b.enabled) Call(b, "OnDisable", null);
            coroutines.RemoveAll(c => c.owner.gameObject == go);
        }

        /// <summary>As Unity's serializer leaves a new script: public strings "", arrays and lists empty, serializable classes made.</summary>
        internal static void ApplySerializedDefaults(object target, int depth = 0)
        {
            // Nesting stops at depth 3 here, while Unity's serializer goes down to depth 10.
            if (depth > 3 || target.GetType().Assembly == typeof(EngineHost).Assembly && depth == 0) return;
            for (var t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.GetValue(target) != null) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(target, "");
                    else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(ft));
                    else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsSerializable && !ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null)
                    {
                        object v = Activator.CreateInstance(ft);
                        ApplySerializedDefaults(v, depth + 1);
                        f.SetValue(target, v);
                    }
                }
        }

        internal static void ScheduleDestroy(Object o, float t) => destroyQueue.Add((o, Time.time + t));

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                bool active = go.activeInHierarchy;
                foreach (var c in go.components.ToList()) DestroyComponent(c, active);
                go.destroyed = true;
                go.transform.parent?.children.Remove(go.transform);
                Objects.Remove(go);
            }
            else if (o is Component c)
            {
                // Destroying a Transform is skipped here without a message, while Unity logs an
                // error.
                if (c is Transform) return;
                DestroyComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c is Behaviour b && b.awoken)
            {
                if (active && b.enabled) Call(b, "OnDisable", null);
                Call(b, "OnDestroy", null);
            }
            c.destroyed = true;
            coroutines.RemoveAll(r => r.owner == c);
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // The copy keeps the original name here, while Unity's Instantiate appends "(Clone)"
            // to the name of any object it copies.
            if (source == null) { var copy = (Object)CopyObject(original); copy.name = original.name; return copy; }
            var map = new Dictionary<Object, Object>();
            var clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            if (parent != null) clone.transform.SetParent(parent, false);
            if (position.HasValue) clone.transform.position = position.Value;
            if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            foreach (var pair in map) if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            if (clone.activeInHierarchy) Activate(clone);
            return original is GameObject ? clone : map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name) { tag = source.tag, layer = source.layer, isStatic = source.isStatic };
            clone.activeSelfFlag = false;
            map[source] = clone; map[source.transform] = clone.transform;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType());
                cc.Attach(clone); clone.components.Add(cc); map[c] = cc;
            }
            foreach (var child in source.transform.children.ToList())
                CloneTree(child.gameObject, map).transform.SetParent(clone.transform, false);
            clone.activeSelfFlag = source.activeSelfFlag;
            return clone;
        }

        static object CopyObject(object o)
        {
            var copy = Activator.CreateInstance(o.GetType());
            CopyFields(o, copy, new Dictionary<Object, Object>());
            return copy;
        }

        /// <summary>
        /// A List field, a serializable class field or an array of value types ends up shared
        /// between original and copy here, while Unity's Instantiate gives the copy its own. An
        /// array of references is cloned shallowly, and the references inside it are not remapped
        /// to the cloned objects.
        /// </summary>
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(EngineHost).Assembly;
            for (var t = from.GetType(); t != typeof(Component) && t != typeof(Object) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.DeclaringType == typeof(Behaviour)) continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    object v = f.GetValue(from);
                    if (v is Object ov && map.TryGetValue(ov, out var mapped)) v = mapped;
                    else if (v is Array a && !f.FieldType.GetElementType().IsValueType) v = a.Clone();
                    f.SetValue(to, v);
                }
            if (from is Behaviour fb && to is Behaviour tb) tb.enabled = fb.enabled;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            if (c.Advance()) coroutines.Add(c);
            return c;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToList())
            {
                if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (c.Ready(endOfFrame) && !c.Advance()) coroutines.Remove(c);
            }
        }

    }

    public class YieldInstruction { }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waiting;
        float resumeAt;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal bool Ready(bool endOfFrame)
        {
            if (waiting is Coroutine other) return other.done;
            if (waiting is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (waiting is WaitForSeconds) return Time.time >= resumeAt;
            if (waiting is AsyncOperation op) return op.isDone;
            return true;
        }

        /// <summary>Runs to the next yield; false once the routine has ended.</summary>
        internal bool Advance()
        {
            while (stack.Count > 0)
            {
                bool more;
                try { more = stack.Peek().MoveNext(); }
                catch (Exception ex) { EngineHost.Exceptions.Add(ex); Debug.LogError(ex); done = true; return false; }
                if (!more) { stack.Pop(); continue; }
                waiting = stack.Peek().Current;
                if (waiting is IEnumerator nested) { stack.Push(nested); continue; }
                if (waiting is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                return true;
            }
            done = true;
            return false;
        }
    }
}
