// Stand-in for the Unity engine: the scene, the frame loop and its messages, time, input, prefs,
// random numbers, resources and the application. The host program drives it one frame at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What one OnGUI pass drew: kind, rectangle on screen, text and the skin in use.</summary>
    public class Drawn
    {
        public string Kind, Text, Skin;
        public Rect Rect;
        public int FontSize;
        public Color Color;
        public override string ToString() => $"{Kind} \"{Text}\" {Rect}" + (Skin != "" ? " " + Skin : "") + (Kind == "text" ? $" size {FontSize} {Color}" : "");
    }

    /// <summary>The part of Unity that loads scenes and runs frames; the host registers the scene builders.</summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static List<Drawn> ScreenList = new List<Drawn>();
        public static readonly List<string> Sounds = new List<string>(), Log = new List<string>();
        public static Vector2? Click;
        public static bool QuitRequested;
        public static float RealTime;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour mb, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static bool building;
        internal static List<Drawn> drawing = new List<Drawn>();
        static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingLevel;

        /// <summary>Takes a built object and its children out of the scene, to be cloned by Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (Transform t in go.transform.Walk()) objects.Remove(t.gameObject);
            return go;
        }

        public static IEnumerable<T> All<T>() where T : Component =>
            objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(c => !c.destroyed).ToList();

        /// <summary>Destroys every scene object, then builds the named scene and wakes it.</summary>
        public static void Load(string level)
        {
            Kill(objects.ToList());
            invokes.Clear(); destroys.Clear(); Physics.contacts.Clear();
            Application.loadedLevelName = level;
            building = true;
            try { Scenes[level](); } finally { building = false; }
            foreach (GameObject o in objects.ToList()) if (o.activeInHierarchy) o.components.ToList().ForEach(Awake);
        }

        /// <summary>Clears the engine's state between runs: the scene, prefs, time, input and the lists.</summary>
        public static void Reset()
        {
            if (objects.Count > 0) { Scenes["empty"] = () => { }; Load("empty"); }
            PlayerPrefs.DeleteAll(); Sounds.Clear(); Log.Clear(); ScreenList.Clear(); Input.Clear();
            Time.timeScale = 1; Time.time = 0; RealTime = 0; QuitRequested = false; Click = null; pendingLevel = null;
            AudioListener.volume = 1; GUI.skin = null;
        }

        internal static void Awake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            if (c is MonoBehaviour) Send(c, "Awake"); else c.EngineAwake();
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static void Pass(List<MonoBehaviour> list, string message)
        {
            foreach (MonoBehaviour b in list)
            {
                if (!Runs(b)) continue;
                if (!b.started) { b.started = true; Send(b, "Start"); }
                if (message == "OnGUI") GUI.skin = null;
                if (message != null && Runs(b)) Send(b, message);
            }
        }

        /// <summary>One frame, in Unity's order.</summary>
        public static void Frame()
        {
            List<MonoBehaviour> list = All<MonoBehaviour>().Cast<MonoBehaviour>().ToList();
            Pass(list, null);
            // FixedUpdate and the physics step run once per frame here, and not at all while
            // timeScale is 0; Unity runs them as many times as fixed steps fit into the frame's
            // time.
            if (Time.timeScale > 0) { Pass(list, "FixedUpdate"); Physics.Step(); }
            Pass(list, "Update");
            foreach (var due in invokes.Where(i => i.due <= Time.time + 1e-4f).ToList())
            {
                invokes.Remove(due);
                if (!due.mb.destroyed) Send(due.mb, due.method);
            }
            Pass(list, "LateUpdate");
            drawing = new List<Drawn>();
            foreach (GUIText t in All<GUIText>().Where(t => t.enabled))
                drawing.Add(new Drawn { Kind = "text", Text = t.text, Skin = "", FontSize = t.fontSize, Color = t.material.color,
                    Rect = new Rect(t.transform.position.x * Screen.width + t.pixelOffset.x, (1 - t.transform.position.y) * Screen.height - t.pixelOffset.y, 0, 0) });
            Pass(list, "OnGUI");
            ScreenList = drawing;
            Click = null;
            Time.time += Time.deltaTime;
            RealTime += Time.fixedDeltaTime;
            foreach (var d in destroys.Where(d => d.due <= Time.time + 1e-4f).ToList()) { destroys.Remove(d); DestroyNow(d.obj); }
            Input.EndFrame();
            if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; Load(level); }
        }

        internal static void Send(Component c, string message, object argument = null)
        {
            if (!(c is MonoBehaviour)) return;
            (Type, string) key = (c.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = m;
            }
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void SendToObject(GameObject go, string message, object argument)
        {
            foreach (Component c in go.components.ToList()) if (!c.destroyed) Send(c, message, argument);
        }

        internal static void ScheduleDestroy(Object obj, float delay) => destroys.Add((obj, Time.time + delay));

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Component c)
            {
                if (c.awoken) Send(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)obj;
            Kill(go.transform.Walk().Select(t => t.gameObject).ToList());
            go.transform.parent = null;
        }

        /// <summary>OnDestroy for all of them first, so that each can still find the others; then they are gone.</summary>
        static void Kill(List<GameObject> dying)
        {
            foreach (Component c in dying.SelectMany(o => o.components).Where(c => c.awoken && !c.destroyed).ToList()) Send(c, "OnDestroy");
            foreach (GameObject o in dying) { o.destroyed = true; o.components.ForEach(c => c.destroyed = true); objects.Remove(o); }
        }

        internal static void LoadLevel(string level) { pendingLevel = level; }

        /// <summary>Instantiate: clones the object's whole tree with field values, re-pointing references inside it.</summary>
        internal static Object Clone(Object original, Vector3? position)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<MonoBehaviour>())
                for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        object v = f.GetValue(c);
                        if (v is Object && map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
                    }
            if (position.HasValue) copy.transform.position = position.Value;
            foreach (Transform t in copy.transform.Walk())
                if (t.gameObject.activeInHierarchy) t.gameObject.components.ToList().ForEach(Awake);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name, false) { tag = source.tag, active = source.active };
            map[source] = go;
            foreach (Component c in source.components.Where(c => !c.destroyed))
            {
                var k = (Component)c.Copy();
                k.gameObject = go; k.awoken = k.started = false;
                if (k is Transform t) { t.children = new List<Transform>(); t.parentTransform = null; t.parent = parent; }
                k.Cloned();
                go.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time;
        /// <summary>
        /// Fixed at 0.02 s here. In Unity, fixedDeltaTime can be set, and deltaTime is the measured
        /// frame time scaled by timeScale, not this constant.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1280 × 720 here, while Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static void LoadLevel(string name) => Engine.LoadLevel(name);
        /// <summary>
        /// Loads just like LoadLevel here, at the end of the current frame, and returns no
        /// AsyncOperation as Unity's does.
        /// </summary>
        public static void LoadLevelAsync(string name) => Engine.LoadLevel(name);
        /// <summary>
        /// Only sets the flag that the host's loop and the wait command check; unlike Unity,
        /// nothing closes.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to Engine.Log, which Show prints, rather than to Unity's console.
        /// </summary>
        public static void Log(object message) => Engine.Log.Add(message?.ToString());
        public static void LogError(object message) => Engine.Log.Add("Error: " + message);
        public static void LogException(Exception e) => Engine.Log.Add("Exception: " + e.GetType().Name + ": " + e.Message + " at " + e.StackTrace?.Split('\n')[0].Trim());
    }

    /// <summary>Kept in memory; a missing key reads 0.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> Saved = new SortedDictionary<string, object>();
        public static int GetInt(string key) => Saved.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Saved.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) { Saved[key] = value; }
        public static void SetFloat(string key, float value) { Saved[key] = value; }
        public static void DeleteAll() => Saved.Clear();
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int seed { set { random = new System.Random(value); } }
        public static int Range(int min, int max) => min >= max ? min : random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Set by the host: axes, held buttons, buttons down this frame, and touches.</summary>
    public static class Input
    {
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static readonly HashSet<string> Held = new HashSet<string>(), Down = new HashSet<string>();
        public static readonly List<Touch> Touches = new List<Touch>();
        public static float GetAxis(string name) => Axes.TryGetValue(name, out float v) ? v : 0;
        public static bool GetButton(string name) => Held.Contains(name);
        public static bool GetButtonDown(string name) => Down.Contains(name);
        public static int touchCount => Touches.Count;
        public static Touch[] touches => Touches.ToArray();
        public static Touch GetTouch(int index) => Touches[index];

        internal static void EndFrame()
        {
            Down.Clear();
            Touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            // Touches still down become Stationary after every frame, so Moved lasts one frame;
            // Unity sets the phase from the finger's actual movement.
            for (int i = 0; i < Touches.Count; i++) Touches[i] = new Touch { fingerId = Touches[i].fingerId, position = Touches[i].position, phase = TouchPhase.Stationary };
        }

        internal static void Clear() { Axes.Clear(); Held.Clear(); Down.Clear(); Touches.Clear(); }
    }

    /// <summary>A GUISkin of the name when a file of that name ships in the game's Resources folder.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, GUISkin> skins = new Dictionary<string, GUISkin>();
        /// <summary>
        /// Only GUISkins can be loaded: a name resolves when any file of that name, with any
        /// extension, sits in a Resources folder beside the program, and the skin carries only the
        /// name. Unity's Resources.Load loads any asset type with its content.
        /// </summary>
        public static Object Load(string name)
        {
            if (skins.TryGetValue(name, out GUISkin skin)) return skin;
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(dir) || !Directory.GetFiles(dir, name + ".*").Any()) return null;
            return skins[name] = new GUISkin { name = name };
        }
    }
}
