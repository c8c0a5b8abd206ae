// Stand-in for the Unity engine: the loaded scene, its frame loop, input, time and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The stand-in's own handle for the host: the loaded scene's objects, the scene builders and one
    /// frame at a time.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        public static Action<string> log = Console.WriteLine;
        public static int loaded = -1;
        internal static int? toLoad;
        private static bool building;
        private static int frame;
        private static List<(MonoBehaviour owner, IEnumerator routine, int due)> waiting = new List<(MonoBehaviour, IEnumerator, int)>();
        private static List<(MonoBehaviour owner, string method, int due)> invokes = new List<(MonoBehaviour, string, int)>();

        public static IEnumerable<GameObject> Active()
        {
            return scene.Where(o => o.activeInHierarchy).ToList();
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on every behaviour of the object, as Unity
        /// sends its messages.
        /// </summary>
        public static void Send(GameObject target, string method, params object[] args)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                Call(behaviour, method, args);
            }
        }

        /// <summary>
        /// One frame: Start, one FixedUpdate step, Update, due coroutines and Invoke calls, then a
        /// requested scene load.
        /// </summary>
        public static void Frame()
        {
            Input.NextFrame();
            Each(b => !b.started, b => { b.started = true; Call(b, "Start"); });
            Each(b => true, b => Call(b, "FixedUpdate"));
            foreach (Rigidbody2D body in Active().Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null))
            {
                body.position += body.velocity * Time.fixedDeltaTime;
            }
            Each(b => true, b => Call(b, "Update"));
            foreach (var wait in waiting.Where(w => w.due <= frame).ToList())
            {
                waiting.Remove(wait);
                Resume(wait.owner, wait.routine);
            }
            foreach (var invoke in invokes.Where(i => i.due <= frame).ToList())
            {
                invokes.Remove(invoke);
                Call(invoke.owner, invoke.method);
            }
            frame++;
            if (toLoad != null)
            {
                Load(toLoad.Value);
            }
        }

        /// <summary>
        /// Forgets the scene, the pending work and the input, for a new run in the same process.
        /// </summary>
        public static void Reset()
        {
            scene.Clear();
            waiting.Clear();
            invokes.Clear();
            toLoad = null;
            loaded = -1;
            Input.Reset();
        }

        internal static void AwakeActive()
        {
            if (building == false)
            {
                Each(b => !b.awoken, b => { b.awoken = true; Call(b, "Awake"); });
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                waiting.Add((owner, routine, frame + Frames(wait == null ? 0f : wait.seconds)));
            }
        }

        internal static void Later(MonoBehaviour owner, string method, float time)
        {
            invokes.Add((owner, method, frame + Frames(time)));
        }

        private static int Frames(float seconds)
        {
            return Math.Max(1, (int)Math.Round(seconds / Time.fixedDeltaTime));
        }

        private static void Each(Func<MonoBehaviour, bool> which, Action<MonoBehaviour> act)
        {
            foreach (MonoBehaviour behaviour in Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (behaviour.gameObject.activeInHierarchy && which(behaviour))
                {
                    act(behaviour);
                }
            }
        }

        private static void Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                info?.Invoke(behaviour, info.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                log($"exception in {behaviour.GetType().Name}.{method}: {e.InnerException}");
            }
        }

        private static void Load(int index)
        {
            toLoad = null;
            if (builders.ContainsKey(index) == false)
            {
                log($"no scene {index} in the build; the scene stays");
                return;
            }
            scene.Clear();
            waiting.Clear();
            invokes.Clear();
            building = true;
            builders[index]();
            building = false;
            loaded = index;
            log($"scene {index}");
            AwakeActive();
        }
    }

    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode
    {
        Escape = 27,
        E = 101
    }

    public static class Input
    {
        private static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        private static HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static bool clicked;
        private static bool mouseDown;

        /// <summary>
        /// Read-only in Unity; here the host puts the pointer.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        /// <summary>
        /// The host's press: the key is down for the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// The host's left click: the button is down for the next frame.
        /// </summary>
        public static void Click()
        {
            clicked = true;
        }

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
            mouseDown = clicked;
            clicked = false;
        }

        internal static void Reset()
        {
            pressed.Clear();
            down.Clear();
            clicked = mouseDown = false;
            mousePosition = new Vector3();
            InputSystem.InputAction.values.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame, as in Unity.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.toLoad = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly string actionName;
        private bool enabled;

        public InputAction(string name)
        {
            actionName = name;
        }

        /// <summary>
        /// The host's device: the value that every action of this name reads from now on.
        /// </summary>
        public static void Write(string name, object value)
        {
            values[name] = value;
        }

        public void Enable()
        {
            enabled = true;
        }

        public void Disable()
        {
            enabled = false;
        }

        public TValue ReadValue<TValue>() where TValue : struct
        {
            if (enabled && values.TryGetValue(actionName, out object value))
            {
                return (TValue)value;
            }
            return default;
        }
    }
}
