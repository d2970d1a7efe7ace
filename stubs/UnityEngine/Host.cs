// Stand-in for Unity's player loop and static services: the host's frame loop, Time, Application, Screen, Input, PlayerPrefs, Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the stand-in: the scene's objects, scene loading, input for the next
    /// frame, and the frame loop, one frame of 1/50 s per call with one physics step.
    /// </summary>
    public static class Host
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invocations = new List<Invocation>();
        internal static string pendingLevel;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool building;
        static int frame;

        /// <summary>
        /// Builds the named scene; set by the program that hosts the scripts.
        /// </summary>
        public static Action<string> SceneBuilder;

        public static bool HasQuit { get; internal set; }

        /// <summary>
        /// Empties the world: objects, kept ones too, preferences, time and input.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
                DestroyNow(go);
            pendingDestroy.Clear();
            coroutines.Clear();
            invocations.Clear();
            pendingLevel = null;
            HasQuit = false;
            Time.elapsed = 0;
            Time.timeScale = 1;
            Input.ResetInputAxes();
            Input.mousePosition = Vector3.zero;
            Input.acceleration = new Vector3(0, 0, -1);
            PlayerPrefs.DeleteAll();
            GUILayout.pendingClick = null;
        }

        /// <summary>
        /// Destroys every object not kept, then builds the scene; Awake runs once the whole scene
        /// exists.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToList())
                if (!go.transform.root.gameObject.keptOnLoad)
                    DestroyNow(go);
            Application.loadedLevelName = name;
            Console.WriteLine("scene: " + name);
            building = true;
            try
            {
                if (SceneBuilder != null)
                    SceneBuilder(name);
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.ToList())
                AwakeTree(go);
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.elapsed += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
                EnsureStarted(b);
            if (Time.timeScale != 0)
                Run("FixedUpdate");
            Run("Update");
            foreach (Invocation invocation in invocations.ToList())
            {
                if (!invocations.Contains(invocation) || invocation.due > Time.elapsed + 1e-4)
                    continue;
                if (invocation.repeatRate > 0 && !invocation.owner.destroyed)
                    invocation.due += invocation.repeatRate;
                else
                    invocations.Remove(invocation);
                if (!invocation.owner.destroyed)
                    Call(invocation.owner, FindMethod(invocation.owner.GetType(), invocation.name, 0), new object[0]);
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutines.Contains(coroutine))
                    continue;
                if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
                    coroutines.Remove(coroutine);
                else if (coroutine.lastFrame < frame && Time.elapsed + 1e-4 >= coroutine.resumeAt)
                    Step(coroutine);
            }
            GUILayout.rows.Clear();
            Run("OnGUI");
            foreach (Object obj in pendingDestroy.ToList())
                DestroyNow(obj);
            pendingDestroy.Clear();
            Input.EndFrame();
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadScene(level);
            }
        }

        /// <summary>
        /// A touch (the mouse's left button) pressed at a screen point, for the next frame.
        /// </summary>
        public static void Press(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.buttonHeld = Input.buttonDown = true;
        }

        public static void Release(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.buttonHeld = false;
            Input.buttonUp = true;
        }

        /// <summary>
        /// A key held for the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        public static Vector3 Acceleration
        {
            get { return Input.acceleration; }
            set { Input.acceleration = value; }
        }

        /// <summary>
        /// The next OnGUI pass's GUILayout.Button with this text returns true.
        /// </summary>
        public static void Click(string text)
        {
            GUILayout.pendingClick = text;
        }

        /// <summary>
        /// What the last OnGUI pass drew, a row a line.
        /// </summary>
        public static IEnumerable<string> Drawn
        {
            get { return GUILayout.rows.Select(row => string.Join(" | ", row)); }
        }

        /// <summary>
        /// Finds an object by name, inactive ones too, an active one first.
        /// </summary>
        public static GameObject FindAny(string name)
        {
            return objects.Where(go => go.name == name).OrderBy(go => go.activeInHierarchy ? 0 : 1).FirstOrDefault();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Running(MonoBehaviour b)
        {
            return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void Run(string callback)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                EnsureStarted(b);
                MethodInfo method = FindMethod(b.GetType(), callback, 0);
                if (method != null && b.started && Running(b))
                    Call(b, method, new object[0]);
            }
        }

        static void EnsureStarted(MonoBehaviour b)
        {
            if (b.started || !Running(b))
                return;
            b.started = true;
            MethodInfo start = FindMethod(b.GetType(), "Start", 0);
            var routine = start == null ? null : Call(b, start, new object[0]) as IEnumerator;
            if (routine != null)
                b.StartCoroutine(routine);
        }

        /// <summary>
        /// Runs Awake on the object's and its children's behaviours that wait for it, once the
        /// object is active and no scene is being built.
        /// </summary>
        internal static void AwakeTree(GameObject go)
        {
            if (building || !go.activeInHierarchy)
                return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (!b.awoken && !b.destroyed)
                {
                    b.awoken = true;
                    MethodInfo awake = FindMethod(b.GetType(), "Awake", 0);
                    if (awake != null)
                        Call(b, awake, new object[0]);
                }
            foreach (Transform child in go.transform.children.ToList())
                AwakeTree(child.gameObject);
        }

        internal static void Step(Coroutine coroutine)
        {
            coroutine.lastFrame = frame;
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(coroutine);
                return;
            }
            var wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = Time.elapsed + (wait == null ? 0 : wait.seconds);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            var go = obj as GameObject;
            if ((object)go == null)
            {
                var component = (Component)obj;
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            foreach (Transform child in go.transform.children.ToList())
                DestroyNow(child.gameObject);
            go.destroyed = true;
            foreach (Component component in go.components)
                component.destroyed = true;
            objects.Remove(go);
            if (go.transform.parent != null)
                go.transform.parent.children.Remove(go.transform);
        }

        /// <summary>
        /// The method of that name and number of parameters, of any visibility, declared by the
        /// script's class or a class between it and MonoBehaviour.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            string key = type.FullName + "." + name + "/" + parameters;
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
                return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            methods[key] = found;
            return found;
        }

        /// <summary>
        /// An exception in a script is printed, as Unity's console would, and the frame goes on.
        /// </summary>
        internal static object Call(MonoBehaviour b, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        static void Report(Exception e)
        {
            string where = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Console.WriteLine(e.GetType().FullName + ": " + e.Message + " " + where);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int lastFrame;
    }

    sealed class Invocation
    {
        internal MonoBehaviour owner;
        internal string name;
        internal double due;
        internal float repeatRate;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        internal static double elapsed;

        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;

        /// <summary>
        /// Seconds of scaled time since the world began.
        /// </summary>
        public static float time { get { return (float)elapsed; } }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static int targetFrameRate = -1;

        /// <summary>
        /// Loads at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Host.pendingLevel = name;
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Host.HasQuit = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("url: " + url);
        }
    }

    public static class Screen
    {
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
        public static int sleepTimeout = -2;
    }

    public enum KeyCode { Space = 32, Escape = 27, F = 102 }

    public static class Input
    {
        internal static bool buttonHeld;
        internal static bool buttonDown;
        internal static bool buttonUp;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// The device's reading; a phone held flat reads (0, 0, -1).
        /// </summary>
        public static Vector3 acceleration { get; internal set; } = new Vector3(0, 0, -1);

        public static bool compensateSensors { get; set; }

        public static bool GetMouseButton(int button) { return button == 0 && buttonHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }
        public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetButton(string buttonName) { return buttonName == "Jump" && GetKey(KeyCode.Space); }
        public static bool GetButtonDown(string buttonName) { return buttonName == "Jump" && GetKeyDown(KeyCode.Space); }

        public static void ResetInputAxes()
        {
            buttonHeld = false;
            EndFrame();
        }

        internal static void EndFrame()
        {
            buttonDown = buttonUp = false;
            keysDown.Clear();
        }
    }

    public static class iPhoneInput
    {
        public static Vector3 acceleration { get { return Input.acceleration; } }
    }

    /// <summary>
    /// In memory. A key keeps the type it was set with; a Get of another type, or of a missing or
    /// null key, returns the default.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { return Get<int>(key, 0); }
        public static string GetString(string key) { return Get<string>(key, ""); }
        public static void DeleteAll() { values.Clear(); }

        static T Get<T>(string key, T fallback)
        {
            object value;
            return key != null && values.TryGetValue(key, out value) && value is T ? (T)value : fallback;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message == null ? "Null" : message.ToString());
        }

        /// <summary>
        /// Unity draws this line in the editor's scene view only; a console has no such view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
    }
}
