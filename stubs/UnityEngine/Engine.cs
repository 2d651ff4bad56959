// Stand-in of Unity's engine: the player loop that the host runs frame by frame,
// time, input, the application and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's part, no Unity API: scene builders by name, one frame at a time, the quit flag.
    public static class Engine
    {
        public const double frameTime = 0.02;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static bool quit;
        internal static List<Transform> roots = new List<Transform>();
        internal static List<Object> doomed = new List<Object>();
        internal static List<(MonoBehaviour target, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        internal static double time, fixedTime;
        internal static bool building;
        internal static string activeScene = "", sceneToLoad;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void PressKey(KeyCode key) => keysPressed.Add(key);

        // The active objects, parents before their children.
        public static IEnumerable<GameObject> All() => roots.ToList().SelectMany(Tree);

        static IEnumerable<GameObject> Tree(Transform transform)
        {
            if (!transform.gameObject.active || transform.gameObject.destroyed) return Enumerable.Empty<GameObject>();
            return transform.children.ToList().SelectMany(Tree).Prepend(transform.gameObject);
        }

        public static void Frame()
        {
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            if (sceneToLoad != null) LoadScene();
            // Each frame advances a fixed 0.02 s times timeScale, whatever real time passed. Unity
            // instead measures deltaTime from the real length of the frame.
            Time.deltaTime = (float)(frameTime * Time.timeScale);
            time += Time.deltaTime;
            List<MonoBehaviour> behaviours = All().SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.started && behaviour.isActiveAndEnabled))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            for (; fixedTime + frameTime <= time + 1e-6; fixedTime += frameTime) Send(behaviours, "FixedUpdate");
            Send(behaviours, "Update");
            Send(behaviours.Where(behaviour => behaviour.GetComponent<Animator>() is Animator animator && animator.enabled), "OnAnimatorIK");
            foreach (var call in invokes.Where(call => call.time <= time).ToList())
            {
                invokes.Remove(call);
                if (call.target) call.target.Send(call.method);
            }
            invokes.RemoveAll(call => !call.target);
            foreach (Object obj in doomed)
            {
                obj.destroyed = true;
                if (obj is GameObject gameObject)
                {
                    (gameObject.transform.parent == null ? roots : gameObject.transform.parent.children).Remove(gameObject.transform);
                    gameObject.Discard();
                }
                else ((Component)obj).gameObject.components.Remove((Component)obj);
            }
            doomed.Clear();
        }

        static void Send(IEnumerable<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.started && behaviour.isActiveAndEnabled) behaviour.Send(message);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            return method;
        }

        static void LoadScene()
        {
            foreach (Transform root in roots.Where(root => !root.gameObject.kept).ToList())
            {
                roots.Remove(root);
                root.gameObject.Discard();
            }
            activeScene = sceneToLoad;
            sceneToLoad = null;
            int first = roots.Count;
            building = true;
            scenes[activeScene]();
            building = false;
            foreach (Transform root in roots.Skip(first).ToList()) root.gameObject.Activate();
        }

        // A fresh start for the tests: no objects, no time, the PlayerPrefs file read again.
        public static void Reset()
        {
            roots.ForEach(root => root.gameObject.Discard());
            roots.Clear();
            doomed.Clear();
            invokes.Clear();
            keysPressed.Clear();
            time = fixedTime = 0;
            Time.timeScale = AudioListener.volume = 1;
            quit = false;
            activeScene = "";
            sceneToLoad = null;
            PlayerPrefs.Reload();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time => (float)Engine.time;
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// Only Escape exists here, whereas Unity's KeyCode has every key, with Escape also 27.
    /// </summary>
    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;

        // The browser's stand-in: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // A scene loads at the start of the next frame.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
