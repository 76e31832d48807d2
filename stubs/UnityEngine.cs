// Stand-in for the Unity engine, not a rebuild of it: only the members the game's scripts call, plus
// Engine, with which the start lays out scenes, runs frames and prints what screen and speakers show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    /// <summary>
    /// Only E exists in this stub, while Unity's KeyCode names every key.
    /// </summary>
    public enum KeyCode { E }

    public enum CursorLockMode { None, Locked, Confined }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16,
        FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform => GetComponent<Transform>();

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        /// <summary>
        /// Unlike Unity, a change of state here also prints a shown or hidden line, which the start
        /// and tests read.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                Engine.Print(name + (value ? " shown" : " hidden"));
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
    }

    public class Transform : Component
    {
        private System.Numerics.Vector3 place;
        public System.Numerics.Quaternion rotation;

        // Moving the player's body takes it out of the trigger it stood in.
        public System.Numerics.Vector3 position
        {
            get => place;
            set
            {
                place = value;
                if (tag == "Player")
                {
                    Engine.Walk(gameObject, null);
                }
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            var method = GetType().GetMethod(methodName, Engine.Any, null, Type.EmptyTypes, null);
            if (method == null)
            {
                Engine.Print($"error: Trying to Invoke method: {GetType().Name}.{methodName} couldn't be called.");
                return;
            }
            Engine.invokes.Add((Engine.time + time, () => method.Invoke(this, null)));
        }
    }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Play and Stop here only print a line, where Unity starts or stops the clip's sound.
        /// </summary>
        public void Play() => Engine.Print(gameObject.name + " plays");
        public void Stop() => Engine.Print(gameObject.name + " stops");
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// SetBool here only prints the parameter and value, while Unity's Animator also drives its
        /// state machine from it.
        /// </summary>
        public void SetBool(string name, bool value) => Engine.Print($"{gameObject.name} animator {name} = {value}");
    }

    public static class Input
    {
        // The key that is down in this frame; the start holds one key for one frame.
        public static KeyCode? pressed;

        public static bool GetKey(KeyCode key) => pressed == key;
        /// <summary>
        /// GetKeyDown is the same test as GetKey here. In Unity it is true only in the frame the
        /// key goes down, which matches here only because the start holds a key for a single frame.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => pressed == key;
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    /// <summary>The engine's loop: the loaded scene's objects, pending Invokes, frames and the lines shown.</summary>
    public static class Engine
    {
        public const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public const double FrameSeconds = 0.1;
        public static double time;
        public static TextWriter output = Console.Out;
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<(double due, Action call)> invokes = new List<(double, Action)>();
        internal static string pendingScene;
        private static bool loading;
        private static GameObject triggerEntered;

        public static void Print(string line)
        {
            if (!loading)
            {
                output.WriteLine($"[{time,5:0.0}] {line}");
            }
        }

        public static void Begin(TextWriter writer, string scene)
        {
            output = writer;
            time = 0;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            Load(scene);
        }

        private static void Load(string scene)
        {
            objects.Clear();
            invokes.Clear();
            triggerEntered = null;
            loading = true;
            scenes[scene]();
            loading = false;
            Print("scene " + scene + " loaded");
        }

        /// <summary>One frame: Start where due, then the player's move (a step or a click), Update, Invokes, a scene load.</summary>
        public static void Frame(Action move = null)
        {
            time += FrameSeconds;
            var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components)
                .OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            move?.Invoke();
            foreach (var behaviour in behaviours)
            {
                Send(behaviour, "Update");
            }
            foreach (var due in invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                due.call();
            }
            if (pendingScene != null)
            {
                var scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        /// <summary>The player's body leaves the trigger it stood in and enters the given one (or none).</summary>
        public static void Walk(GameObject player, GameObject trigger)
        {
            var left = triggerEntered;
            triggerEntered = trigger;
            if (left != null && left.activeSelf)
            {
                SendAll(left, "OnTriggerExit", player.GetComponent<Collider>());
            }
            if (trigger != null)
            {
                SendAll(trigger, "OnTriggerEnter", player.GetComponent<Collider>());
            }
        }

        private static void SendAll(GameObject target, string message, params object[] arguments)
        {
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, message, arguments);
            }
        }

        private static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            behaviour.GetType().GetMethod(message, Any)?.Invoke(behaviour, arguments);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            if (Engine.scenes.ContainsKey(sceneName))
            {
                Engine.pendingScene = sceneName;
            }
            else
            {
                Engine.Print($"error: Scene '{sceneName}' couldn't be loaded: it is not in the build.");
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        // The inspector's OnClick: the one handler the button was given.
        public Action onClick;
    }
}
