// Stand-in for the Unity engine (not Unity's code): the frame loop, messages, coroutines, level
// loading and the static services (Time, Application, Resources, Input, Debug). Engine is the
// stand-in's own API for the host and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal enum Building { None, Asset, Scene }
        internal static Building building;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingAwakes = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingLevel;
        internal static string loadedLevel = "";
        internal static int frame;
        internal static float time;
        internal static Vector3 mouse;
        internal static bool mouseHeld, down, wasDown;
        internal static RuntimePlatform platform;

        /// <summary>The fixed frame step: 50 frames a second.</summary>
        public const float Step = 0.02f;
        /// <summary>Every line printed (Debug, audio, scene loads).</summary>
        public static readonly List<string> Lines = new List<string>();
        /// <summary>When true, printed lines also go to the console.</summary>
        public static bool Echo;
        public static bool QuitRequested { get; internal set; }

        /// <summary>Destroys the world and forgets scenes, assets, time and input.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(g);
            foreach (Object a in assets.Values) a.destroyed = true;
            objects.Clear(); coroutines.Clear(); pendingStarts.Clear(); pendingAwakes.Clear(); pendingDestroys.Clear();
            assets.Clear(); scenes.Clear(); Lines.Clear();
            pendingLevel = null; loadedLevel = ""; frame = 0; time = 0;
            mouse = Vector3.zero; mouseHeld = down = wasDown = false;
            platform = RuntimePlatform.WindowsPlayer; QuitRequested = false; building = Building.None;
        }

        /// <summary>Registers a scene; build creates its objects when the level loads.</summary>
        public static void AddScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Registers an asset for Resources.Load; objects made in build are never updated, found or hit.</summary>
        public static Object AddAsset(string path, Func<Object> build)
        {
            building = Building.Asset;
            try { return assets[path] = build(); }
            finally { building = Building.None; }
        }

        /// <summary>Sets the pointer (screen pixels) and whether the button is held, read at the next frame.</summary>
        public static void SetMouse(Vector3 screen, bool held) { mouse = screen; mouseHeld = held; }
        public static void SetPlatform(RuntimePlatform p) { platform = p; }

        public static void Frames(int n) { for (int i = 0; i < n && !QuitRequested; i++) Frame(); }
        public static void Seconds(float s) { Frames((int)Math.Round(s / Step)); }

        public static void Frame()
        {
            frame++;
            time = (float)(frame * (double)Step);
            foreach (MonoBehaviour mb in pendingStarts.ToList())
            {
                if (!Object.Alive(mb)) { pendingStarts.Remove(mb); continue; }
                if (!mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                pendingStarts.Remove(mb);
                mb.started = true;
                Call(mb, "Start");
            }
            Broadcast("FixedUpdate");
            Physics2D.Step(Step);
            wasDown = down;
            down = mouseHeld;
            Broadcast("Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.done && Object.Alive(c.owner) && c.owner.gameObject.activeInHierarchy)
                {
                    if (frame >= c.wakeFrame && time >= c.wakeTime - 1e-4f) Resume(c);
                }
                else coroutines.Remove(c);
            }
            foreach (Animator a in Object.FindObjectsOfType<Animator>()) if (a.enabled) a.Advance(Step);
            Broadcast("LateUpdate");
            Camera cam = Camera.main;
            foreach (SpriteRenderer r in Object.FindObjectsOfType<SpriteRenderer>())
            {
                bool seen = cam != null && r.sprite != null && cam.Sees(r.transform.position, r.Size);
                if (seen == r.isVisible) continue;
                r.isVisible = seen;
                r.gameObject.SendMessage(seen ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
            }
            List<KeyValuePair<Object, float>> due;
            while ((due = pendingDestroys.Where(p => p.Value <= time + 1e-4f).ToList()).Count > 0)
            {
                foreach (var p in due) { pendingDestroys.Remove(p); DestroyNow(p.Key); }
            }
            if (pendingLevel != null) Load();
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (mb.started && mb.enabled && Object.Alive(mb) && mb.gameObject.activeInHierarchy) Call(mb, message);
            }
        }

        internal static Object Asset(string path)
        {
            Object found;
            assets.TryGetValue(path, out found);
            return found;
        }

        internal static void LoadLevel(string name) { pendingLevel = name; }

        static void Load()
        {
            string name = pendingLevel;
            pendingLevel = null;
            foreach (GameObject g in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) DestroyNow(g);
            building = Building.Scene;
            try { scenes[name](); }
            finally { building = Building.None; }
            loadedLevel = name;
            Print("[scene] " + name);
            foreach (MonoBehaviour mb in pendingAwakes.ToList()) Call(mb, "Awake");
            pendingAwakes.Clear();
            foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>()) Call(mb, "OnLevelWasLoaded", scenes.Keys.ToList().IndexOf(name));
        }

        /// <summary>Prints a line of output.</summary>
        public static void Print(string line)
        {
            Lines.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        internal static void Created(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || building == Building.Asset) return;
            pendingStarts.Add(mb);
            if (building == Building.Scene) pendingAwakes.Add(mb);
            else Call(mb, "Awake");
        }

        internal static void Destroy(Object obj, float t)
        {
            if (Object.Alive(obj)) pendingDestroys.Add(new KeyValuePair<Object, float>(obj, time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            GameObject g = obj as GameObject;
            if (g == null)
            {
                Component c = (Component)obj;
                if (c is Transform) return;
                if (c is MonoBehaviour) Call((MonoBehaviour)c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) Call(mb, "OnDestroy");
            foreach (Component c in g.components) c.destroyed = true;
            g.destroyed = true;
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            objects.Remove(g);
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = Clone(src, null, map, pairs);
            Func<object, object> remap = v => v != null && map.ContainsKey(v) ? map[v] : v;
            foreach (var p in pairs) p.Key.CopyTo(p.Value, remap);
            copy.name = src.name + "(Clone)";
            copy.transform.position = position ?? src.transform.position;
            copy.transform.localEulerAngles = rotation.HasValue ? rotation.Value.euler : src.transform.localEulerAngles;
            foreach (var p in pairs) Created(p.Value);
            return (Object)map[original];
        }

        static GameObject Clone(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            g.SetActive(src.activeSelf);
            map[src] = g;
            if (parent != null) g.transform.Attach(parent);
            foreach (Component c in src.components)
            {
                Component cc = c is Transform ? g.transform : (Component)Activator.CreateInstance(c.GetType());
                if (!(c is Transform)) { cc.gameObject = g; g.components.Add(cc); }
                map[c] = cc;
                pairs.Add(new KeyValuePair<Component, Component>(c, cc));
            }
            foreach (Transform child in src.transform.children) Clone(child.gameObject, g.transform, map, pairs);
            return g;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine, owner = owner };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { c.done = true; LogException(e); return; }
            object current = c.routine.Current;
            WaitForSeconds wait = current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds, including a nested coroutine, waits
            // just one frame, whereas Unity waits for a nested coroutine to finish.
            c.wakeFrame = frame + 1;
            c.wakeTime = wait != null ? time + wait.seconds : 0;
        }

        /// <summary>The script method of that name, most derived first, private and inherited ones too.</summary>
        internal static MethodInfo FindMethod(Type type, string name, bool withValue)
        {
            string key = type.FullName + ":" + name + ":" + withValue;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                var named = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                             .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToList();
                found = named.FirstOrDefault(m => m.GetParameters().Length == (withValue ? 1 : 0)) ?? named.FirstOrDefault();
            }
            return methods[key] = found;
        }

        /// <summary>Calls a script's message method; false when it has none.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object value = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, value != null);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object arg = ps.Length == 0 ? null : value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null);
            try
            {
                IEnumerator routine = m.Invoke(mb, ps.Length == 0 ? null : new[] { arg }) as IEnumerator;
                if (routine != null) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            return true;
        }

        static void LogException(Exception e) { Print("[exception] " + e); }
    }

    public static class Time
    {
        public static float time { get { return Engine.time; } }
        /// <summary>
        /// This is always the fixed 0.02 step, whereas Unity gives the real length of the last
        /// frame.
        /// </summary>
        public static float deltaTime { get { return Engine.Step; } }
    }

    public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
        public static string loadedLevelName { get { return Engine.loadedLevel; } }
        public static RuntimePlatform platform { get { return Engine.platform; } }
        /// <summary>
        /// This only raises QuitRequested, which halts Frames and the host's loop; Unity closes the
        /// running player.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Resources
    {
        public static Object Load(string path, Type type)
        {
            Object found = Engine.Asset(path);
            return type.IsInstanceOfType(found) ? found : null;
        }
        /// <summary>
        /// Nothing is freed in this stub, whereas Unity unloads assets that nothing references.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1024 × 768, whereas Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>The pointer set by the host; on a phone platform it also reads as the first touch.</summary>
    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mouse; } }
        /// <summary>
        /// Only button 0 is ever seen as pressed; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.down && !Engine.wasDown; }
        public static bool GetMouseButton(int button) { return button == 0 && Engine.down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !Engine.down && Engine.wasDown; }
        static bool Phone { get { return Engine.platform == RuntimePlatform.IPhonePlayer || Engine.platform == RuntimePlatform.Android; } }
        public static int touchCount { get { return Phone && (Engine.down || Engine.wasDown) ? 1 : 0; } }
        public static Touch GetTouch(int index)
        {
            // The index is ignored and the phase is never Stationary or Canceled; Unity throws for
            // an index beyond touchCount.
            TouchPhase phase = !Engine.down ? TouchPhase.Ended : Engine.wasDown ? TouchPhase.Moved : TouchPhase.Began;
            return new Touch { phase = phase, position = Engine.mouse };
        }
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "bomb", "fish" };
        public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
    }

    public static class Debug
    {
        /// <summary>
        /// This is always true here, whereas Unity gives true only in the editor and development
        /// builds.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Engine.Print("[error] " + message); }
        /// <summary>
        /// Nothing is drawn, whereas Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    /// <summary>No immediate-mode GUI is drawn: a button is never pressed.</summary>
    public static class GUI
    {
        public static Matrix4x4 matrix;
        public static bool Button(Rect position, string text) { return false; }
    }
}
