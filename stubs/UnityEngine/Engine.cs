/*
 * Stand-in for the Unity engine, not the engine itself: the smallest frame loop that calls the
 * scripts as the engine does, scene loading, and the static services that the scripts call. The
 * host registers scene builders in Engine.Scenes, sets Print, and drives Frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static Action<string> Print = text => { };
        public static string SceneName;
        public static bool QuitRequested;
        /// <summary>
        /// The object that the mouse button went down on, if any: it gets the mouse callbacks.
        /// </summary>
        public static GameObject Pressed;
        /// <summary>
        /// Set for one frame: the body collides with the nearest active object of this tag.
        /// </summary>
        public static string HitTag;
        /// <summary>
        /// Set for one frame: the IMGUI button with this label is clicked.
        /// </summary>
        public static string GuiLabel;
        internal static string PendingScene;
        internal static readonly List<(GameObject target, float due)> Destroys = new List<(GameObject, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static IEnumerable<GameObject> Active() => Objects.Where(o => o.activeSelf);

        /// <summary>
        /// A new start of the program: no objects, no time passed, no input held.
        /// </summary>
        public static void Reset()
        {
            Objects.Clear();
            Destroys.Clear();
            Input.Reset();
            Time.time = 0;
            Time.timeScale = 1;
            QuitRequested = false;
            PendingScene = HitTag = GuiLabel = null;
            Pressed = null;
        }

        /// <summary>
        /// Removes every object not kept, builds the named scene and wakes its objects.
        /// </summary>
        public static void Load(string scene)
        {
            Objects.RemoveAll(o => !o.Kept);
            SceneName = scene;
            Print("Scene: " + scene);
            Scenes[scene]();
            foreach (GameObject o in Objects.ToArray())
            {
                Wake(o);
            }
        }

        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            foreach (GameObject o in Objects.ToArray())
            {
                Wake(o);
                foreach (Component c in o.components.Where(c => o.activeSelf && !c.Started))
                {
                    c.Started = true;
                    Send(c, "Start");
                }
            }
            SendAll("FixedUpdate");
            foreach (Rigidbody2D body in Active().Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToArray())
            {
                body.velocity = new Vector2(body.velocity.x, body.velocity.y - 9.81f * body.gravityScale * Time.deltaTime);
                body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.deltaTime);
            }
            if (HitTag != null)
            {
                Collide(HitTag);
                HitTag = null;
            }
            if (Pressed != null && Input.GetKeyDown(KeyCode.Mouse0))
            {
                SendTo(Pressed, "OnMouseDown");
            }
            if (Pressed != null && Input.GetKeyUp(KeyCode.Mouse0))
            {
                SendTo(Pressed, "OnMouseUp");
                SendTo(Pressed, "OnMouseUpAsButton");
                Pressed = null;
            }
            SendAll("Update");
            SendAll("OnGUI");
            GuiLabel = null;
            foreach (AudioSource source in Active().SelectMany(o => o.components.OfType<AudioSource>()).Where(s => s.isPlaying))
            {
                source.time += 1 / 60f;
            }
            Input.Reset(true);
            if (PendingScene != null)
            {
                string scene = PendingScene;
                PendingScene = null;
                Load(scene);
            }
            foreach ((GameObject target, float due) in Destroys.Where(d => d.due <= Time.time).ToArray())
            {
                Objects.Remove(target);
                Destroys.Remove((target, due));
            }
        }

        internal static void Wake(GameObject o)
        {
            foreach (Component c in o.components.Where(c => o.activeSelf && !c.Awoken))
            {
                c.Awoken = true;
                Send(c, "Awake");
            }
        }

        static void Collide(string tag)
        {
            GameObject body = Active().FirstOrDefault(o => o.GetComponent<Rigidbody2D>() != null);
            GameObject other = body == null ? null : Active().Where(o => o.tag == tag && o != body)
                .OrderBy(o => Math.Pow(o.transform.position.x - body.transform.position.x, 2) + Math.Pow(o.transform.position.y - body.transform.position.y, 2))
                .FirstOrDefault();
            if (body == null || other == null)
            {
                Print("No collision: no active body or nothing tagged " + tag);
                return;
            }
            SendTo(body, "OnCollisionEnter2D", new Collision2D(other));
            SendTo(other, "OnCollisionEnter2D", new Collision2D(body));
        }

        static void SendAll(string method)
        {
            foreach (GameObject o in Objects.ToArray())
            {
                SendTo(o, method);
            }
        }

        static void SendTo(GameObject o, string method, params object[] args)
        {
            foreach (Component c in o.components)
            {
                Send(c, method, args);
            }
        }

        /// <summary>
        /// Calls the component's method of that name, private or public, as the engine does; none
        /// on inactive objects or disabled behaviours. An exception is printed and the frame goes
        /// on, as in the engine's console.
        /// </summary>
        static void Send(Component c, string method, params object[] args)
        {
            if (!c.gameObject.activeSelf || c is Behaviour b && !b.enabled)
            {
                return;
            }
            Type type = c.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                methods[(type, method)] = info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                info?.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Print("Exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        /// <summary>
        /// The host's side: the key goes down or up in the next frame.
        /// </summary>
        public static void Hold(KeyCode key, bool value)
        {
            if (value)
            {
                held.Add(key);
                down.Add(key);
            }
            else
            {
                held.Remove(key);
                up.Add(key);
            }
        }

        internal static void Reset(bool keepHeld = false)
        {
            down.Clear();
            up.Clear();
            if (!keepHeld)
            {
                held.Clear();
            }
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.PendingScene = name;
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
            Engine.Print("Quit");
        }

        public static void OpenURL(string url)
        {
            Engine.Print("OpenURL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print("Log: " + message);
        }

        /// <summary>
        /// Draws nothing: there is no scene view here.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    /// <summary>
    /// Strings kept in a plain file of key=value lines, so a later start reads them back.
    /// </summary>
    public static class PlayerPrefs
    {
        static string filePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> values;

        public static string FilePath
        {
            get => filePath;
            set
            {
                filePath = value;
                values = null;
            }
        }

        public static IReadOnlyDictionary<string, string> Values => Load();

        public static string GetString(string key)
        {
            return Load().TryGetValue(key, out string value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Load()[key] = value;
            File.WriteAllLines(filePath, values.Select(p => p.Key + "=" + p.Value));
        }

        static Dictionary<string, string> Load()
        {
            return values ??= File.Exists(filePath)
                ? File.ReadAllLines(filePath).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Leaves out max.
        /// </summary>
        public static int Range(int min, int max) => random.Next(min, max);

        /// <summary>
        /// Both ends can come out.
        /// </summary>
        public static float Range(float min, float max) => min + (max - min) * (float)(random.Next(int.MaxValue) / (double)(int.MaxValue - 1));
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text) => text == Engine.GuiLabel;
    }
}
