// Stand-in for the Unity engine (UnityEngine), which cannot be had here. It holds only the members
// that the game's scripts call, and Engine, its own frame loop, which the start (stubs/Player.cs)
// drives: thirty frames a second, run only when a command runs them. The levels are the blank
// placeholders of stubs/scenes.txt. Each event is printed as one line, "[seconds] text".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        internal virtual bool Alive => !destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => a is null || !a.Alive ? b is null || !b.Alive : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The object goes at the end of the frame; until then it is still found.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is null))
            {
                Engine.doomed.Add(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target is Component component ? component.gameObject : (GameObject)target).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string name;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// The types that [RequireComponent] names come first, when the object lacks them.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.type) == null)
                {
                    AddComponent(required.type);
                }
            }
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        internal Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>
        /// Calls the method of that name, of any access, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToList())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, Engine.AnyInstance, null, Type.EmptyTypes, null);
                if (method != null && component.Alive)
                {
                    Engine.Call(() => method.Invoke(component, null));
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool Alive => !destroyed && gameObject.Alive;

        public Transform transform => gameObject.transform;

        public string name => gameObject.name;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Engine.AnyInstance, null, Type.EmptyTypes, null).Invoke(this, null));
        }

        /// <summary>
        /// Runs at once up to the first yield; the rest runs with the frames, while this behaviour
        /// lives.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(new Engine.Routine { owner = this, routine = routine });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>
    /// Position is the parent's position plus the local one; a parent's rotation and scale are not
    /// applied.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// Setting it keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Log("sound " + name + " plays");
        }

        public void Stop()
        {
            isPlaying = false;
            Engine.Log("sound " + name + " stops");
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Log("particles " + name + " play");
        }
    }

    /// <summary>
    /// Nothing is drawn; the bounds are centred on the position and as large as the scale.
    /// </summary>
    public class Renderer : Component
    {
        public Bounds bounds
        {
            get
            {
                Vector3 centre = transform.position, scale = transform.localScale;
                var half = new Vector3(scale.x / 2, scale.y / 2, scale.z / 2);
                return new Bounds { min = centre - half, max = centre + half };
            }
        }
    }

    public struct Bounds
    {
        public Vector3 min, max;
    }

    public class BoxCollider : Behaviour
    {
    }

    /// <summary>
    /// No physics runs; the setting is only kept.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool useGravity;
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();

        /// <summary>
        /// The pointer is given in world units, so a screen point is already the world point.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static KeyCode? held;

        /// <summary>
        /// The host holds a key for one frame only: the frame it goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return held == key;
        }
    }

    public static class Cursor
    {
        public static bool visible;
    }

    /// <summary>
    /// The levels are the blocks of stubs/scenes.txt, numbered in the order they stand.
    /// </summary>
    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name)
        {
            LoadLevel(Engine.levels.IndexOf(name));
        }

        /// <summary>
        /// The level loads at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Engine.requested = Engine.levels[index];
        }

        public static void OpenURL(string url)
        {
            Engine.Log("open " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Log(message?.ToString());
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    /// <summary>
    /// The stand-in's own frame loop, not Unity's API. Each frame: Start once for each enabled
    /// behaviour that has not started, the pointer's events, Update on enabled behaviours,
    /// coroutines, tweens, then destroys, then a requested level load.
    /// </summary>
    public static class Engine
    {
        public const int FramesPerSecond = 30;
        internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<string> levels = new List<string>();
        static readonly Dictionary<string, List<string>> blocks = ReadScenes();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static string requested;
        static TextWriter output = Console.Out;

        public static int Frames { get; private set; }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public int resumeFrame;
        }

        public static void Log(string text)
        {
            output.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:0.00}] {1}", (float)Frames / FramesPerSecond, text));
        }

        /// <summary>
        /// An exception that game code throws is printed, and the frame goes on, as in Unity.
        /// </summary>
        internal static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                {
                    e = e.InnerException;
                }
                Log(e.GetType().Name + ": " + e.Message);
            }
        }

        /// <summary>
        /// Drops every object, then loads the level at time 0.
        /// </summary>
        public static void Start(string level, TextWriter writer)
        {
            output = writer;
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            Frames = 0;
            Input.mousePosition = new Vector3(0, 0, 0);
            Application.LoadLevel(level);
            Load();
        }

        public static void Frame(Action input = null)
        {
            Frames++;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started && b.enabled))
            {
                behaviour.started = true;
                Invoke(behaviour, "Start");
            }
            input?.Invoke();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.enabled))
            {
                Invoke(behaviour, "Update");
            }
            foreach (Routine routine in routines.ToList())
            {
                if (routine.owner == null)
                {
                    routines.Remove(routine);
                }
                else if (Frames >= routine.resumeFrame)
                {
                    Step(routine);
                }
            }
            DG.Tweening.DOTween.Tick();
            foreach (Object obj in doomed)
            {
                obj.destroyed = true;
                if (obj is Component component)
                {
                    component.gameObject.components.Remove(component);
                }
                else
                {
                    objects.Remove((GameObject)obj);
                }
            }
            doomed.Clear();
            if (requested != null)
            {
                Load();
            }
        }

        internal static void Step(Routine routine)
        {
            bool running = false;
            Call(() => running = routine.routine.MoveNext());
            routines.Remove(routine);
            if (running)
            {
                var wait = routine.routine.Current as WaitForSeconds;
                routine.resumeFrame = Frames + (wait == null ? 1 : Math.Max(1, (int)Math.Ceiling(wait.seconds * FramesPerSecond - 0.001)));
                routines.Add(routine);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        static void Invoke(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, AnyInstance, null, Type.EmptyTypes, null);
            if (method != null && behaviour.Alive)
            {
                Call(() => method.Invoke(behaviour, null));
            }
        }

        static void Load()
        {
            string level = requested;
            requested = null;
            foreach (GameObject obj in objects.Where(o => !o.kept).ToList())
            {
                obj.destroyed = true;
                objects.Remove(obj);
            }
            Application.loadedLevel = levels.IndexOf(level);
            var buttons = new List<(tk2dButton button, string target)>();
            Build(level, buttons);
            foreach (var (button, target) in buttons)
            {
                button.targetObject = GameObject.Find(target.Split('.')[0]);
                button.messageName = target.Split('.')[1];
            }
            Log("loaded " + level);
        }

        /// <summary>
        /// A line: NAME or PARENT/NAME, X Y (local to the parent), an optional scale W H, then the
        /// components: TYPE, !TYPE (starts disabled), tk2dSprite=SPRITE, tk2dButton=OBJECT.message.
        /// A line +BLOCK places the lines of block [+BLOCK].
        /// </summary>
        static void Build(string block, List<(tk2dButton, string)> buttons)
        {
            foreach (string line in blocks[block])
            {
                if (line.StartsWith("+"))
                {
                    Build(line, buttons);
                    continue;
                }
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                string[] path = words[0].Split('/');
                var obj = new GameObject(path[path.Length - 1]);
                if (path.Length > 1)
                {
                    obj.transform.parent = GameObject.Find(path[0]).transform;
                }
                obj.transform.localPosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                int first = 3;
                if (words.Length > 4 && float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out float width))
                {
                    obj.transform.localScale = new Vector3(width, Number(words[4]), 1);
                    first = 5;
                }
                foreach (string word in words.Skip(first))
                {
                    string[] parts = word.TrimStart('!').Split('=');
                    Component component = obj.AddComponent(typeof(Engine).Assembly.GetTypes().First(t => t.Name == parts[0]));
                    if (word.StartsWith("!"))
                    {
                        ((Behaviour)component).enabled = false;
                    }
                    if (component is tk2dSprite sprite && parts.Length > 1)
                    {
                        sprite.SetSprite(parts[1]);
                    }
                    if (component is tk2dButton button)
                    {
                        buttons.Add((button, parts[1]));
                    }
                }
            }
        }

        public static float Number(string text)
        {
            return float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        static Dictionary<string, List<string>> ReadScenes()
        {
            var result = new Dictionary<string, List<string>>();
            List<string> block = null;
            using (var reader = new StreamReader(typeof(Engine).Assembly.GetManifestResourceStream("scenes.txt")))
            {
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    line = line.Trim();
                    if (line == "" || line.StartsWith("#"))
                    {
                        continue;
                    }
                    if (line.StartsWith("["))
                    {
                        string name = line.Trim('[', ']');
                        result[name] = block = new List<string>();
                        if (!name.StartsWith("+"))
                        {
                            levels.Add(name);
                        }
                    }
                    else
                    {
                        block.Add(line);
                    }
                }
            }
            return result;
        }
    }
}

// Named by the scripts' using directives; nothing in them is used.
namespace UnityEngine.UI
{
}

namespace UnityEngine.SceneManagement
{
}
