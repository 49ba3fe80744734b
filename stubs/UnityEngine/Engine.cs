// Stand-in for the Unity engine (Unity 4 API): the engine's static services, and Engine, the host's
// part that runs the frames of a scene built in code (Unity builds it from scene files).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 here, while in Unity deltaTime outside FixedUpdate is the measured length
        /// of the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Input
    {
        internal static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();

        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 800 by 600 screen, where Unity reports the real window size.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 600; } }
        public static bool showCursor = true;
    }

    public static class GUI
    {
        public static Color color = new Color(1, 1, 1, 1);

        /// <summary>
        /// Only records the call for tests to read, and nothing is drawn.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) { Engine.Drawn.Add((position, image, color)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        internal static string levelToLoad;

        public static string loadedLevelName { get; internal set; } = "";

        public static void LoadLevel(string name) { levelToLoad = name; }
    }

    public static class Physics
    {
        /// <summary>The nearest box of a solid collider of an active object; a box holding origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            // Trigger colliders are skipped, while Unity 4 raycasts hit triggers by default; boxes
            // are axis-aligned, with rotation ignored.
            hitInfo = new RaycastHit();
            direction.Normalize();
            float nearest = distance;
            foreach (GameObject g in Engine.scene)
            {
                Collider c = g.collider;
                if (!g.active || c == null || c.isTrigger)
                {
                    continue;
                }
                Vector3 p = g.transform.position, s = g.transform.lossyScale;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                Slab(origin.x - p.x, direction.x, s.x, ref enter, ref exit);
                Slab(origin.y - p.y, direction.y, s.y, ref enter, ref exit);
                Slab(origin.z - p.z, direction.z, s.z, ref enter, ref exit);
                if (enter >= 0 && enter <= exit && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo.rigidbody = g.rigidbody;
                    hitInfo.transform = g.transform;
                }
            }
            return hitInfo.transform != null;
        }

        static void Slab(float offset, float direction, float size, ref float enter, ref float exit)
        {
            float half = Math.Abs(size) / 2;
            if (direction == 0)
            {
                if (Math.Abs(offset) > half)
                {
                    exit = float.NegativeInfinity;
                }
                return;
            }
            float t1 = (-half - offset) / direction, t2 = (half - offset) / direction;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
        }
    }

    public class WaitForEndOfFrame { }

    /// <summary>
    /// The host's part: runs the frames of the scene in the order Unity does (shared/ENGINE.md).
    /// </summary>
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public bool endOfFrame;
            public int frame;
        }

        /// <summary>What GUI.DrawTexture drew in the last frame.</summary>
        public static readonly List<(Rect rect, Texture texture, Color color)> Drawn = new List<(Rect, Texture, Color)>();

        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static List<Routine> routines = new List<Routine>();
        static List<(Collider, Collider)> contacts = new List<(Collider, Collider)>();
        static int frame;

        public static void Reset()
        {
            UnloadScene();
            Drawn.Clear();
            Input.pressed.Clear();
            Input.down.Clear();
            Time.time = 0;
            GUI.color = new Color(1, 1, 1, 1);
            Application.loadedLevelName = "";
            Application.levelToLoad = null;
        }

        /// <summary>GetButtonDown(button) is true during the next frame only.</summary>
        public static void Press(string button) { Input.pressed.Add(button); }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Input.down = Input.pressed;
            Input.pressed = new HashSet<string>();

            // Start is the only setup message here, while Unity also sends Awake and OnEnable,
            // which never reach scripts here.
            foreach (MonoBehaviour s in Scripts(scene.ToArray()))
            {
                if (!s.started && s.gameObject.active)
                {
                    s.started = true;
                    Send(s, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame, where Unity runs it zero or more times
            // depending on elapsed time.
            SendAll("FixedUpdate");
            Physique();
            SendAll("Update");
            foreach (GameObject g in scene)
            {
                Animation a = g.animation;
                if (g.active && a != null)
                {
                    foreach (AnimationState state in a.states.FindAll(st => st.playing))
                    {
                        // A clip that runs off either end stops and is rewound, as in Unity.
                        state.time += state.speed * Time.deltaTime;
                        state.playing = state.time >= 0 && state.time <= state.length;
                        state.time = state.playing ? state.time : 0;
                    }
                }
            }
            foreach (Routine r in routines.FindAll(r => !r.endOfFrame && r.frame < frame))
            {
                Resume(r);
            }
            Drawn.Clear();
            // OnGUI is called once per frame, while Unity calls it for each GUI event, at least
            // layout and repaint.
            SendAll("OnGUI");

            foreach (Routine r in routines.FindAll(r => r.endOfFrame))
            {
                Resume(r);
            }
            // Only a destroyed GameObject is unloaded; a Component given to Destroy is just
            // dropped from the list, whereas Unity removes it from its object.
            foreach (KeyValuePair<Object, float> d in destroys.FindAll(d => d.Value <= Time.time + 0.001f))
            {
                destroys.Remove(d);
                GameObject g = d.Key as GameObject;
                if (g != null)
                {
                    Unload(g);
                }
            }
            if (Application.levelToLoad != null)
            {
                Application.loadedLevelName = Application.levelToLoad;
                Application.levelToLoad = null;
                UnloadScene();
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Resume(r);
        }

        internal static MethodInfo Method(MonoBehaviour script, string name)
        {
            return script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        static void Resume(Routine r)
        {
            r.frame = frame;
            if (r.steps.MoveNext())
            {
                r.endOfFrame = r.steps.Current is WaitForEndOfFrame;
            }
            else
            {
                routines.Remove(r);
            }
        }

        /// <summary>Moves the bodies, then sends the trigger messages of the boxes that overlap.</summary>
        static void Physique()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject g in scene.FindAll(o => o.active))
            {
                Rigidbody body = g.rigidbody;
                if (body != null && !body.isKinematic)
                {
                    g.transform.position = g.transform.position + body.velocity * Time.deltaTime;
                }
                Collider collider = g.collider;
                if (collider != null)
                {
                    colliders.Add(collider);
                }
            }
            List<(Collider, Collider)> now = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    // Unlike Unity, no Rigidbody is required on either box for trigger messages to
                    // be sent.
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && Overlap(colliders[i], colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider, Collider) pair in now)
            {
                Message(pair, contacts.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            foreach ((Collider, Collider) pair in contacts.FindAll(p => !now.Contains(p)))
            {
                Message(pair, "OnTriggerExit");
            }
            contacts = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            Vector3 s = a.transform.lossyScale + b.transform.lossyScale;
            return Math.Abs(d.x) * 2 < Math.Abs(s.x) && Math.Abs(d.y) * 2 < Math.Abs(s.y) && Math.Abs(d.z) * 2 < Math.Abs(s.z);
        }

        /// <summary>Sent to the scripts of both objects; dropped when one is inactive or destroyed.</summary>
        static void Message((Collider a, Collider b) pair, string name)
        {
            GameObject a = pair.a.gameObject, b = pair.b.gameObject;
            if (a == null || b == null || !a.active || !b.active)
            {
                return;
            }
            foreach (MonoBehaviour s in Scripts(a))
            {
                Send(s, name, pair.b);
            }
            foreach (MonoBehaviour s in Scripts(b))
            {
                Send(s, name, pair.a);
            }
        }

        static List<MonoBehaviour> Scripts(params GameObject[] objects)
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject g in objects)
            {
                foreach (Component c in g.components)
                {
                    if (c is MonoBehaviour)
                    {
                        scripts.Add((MonoBehaviour)c);
                    }
                }
            }
            return scripts;
        }

        static void SendAll(string name)
        {
            foreach (MonoBehaviour s in Scripts(scene.ToArray()))
            {
                if (s.started)
                {
                    Send(s, name);
                }
            }
        }

        static void Send(MonoBehaviour s, string name, params object[] args)
        {
            MethodInfo m = Method(s, name);
            if (m != null && s.gameObject.active && !s.destroyed)
            {
                m.Invoke(s, args);
            }
        }

        /// <summary>Destroys one object with its components and their coroutines.</summary>
        static void Unload(GameObject g)
        {
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            scene.Remove(g);
            routines.RemoveAll(r => r.owner.destroyed);
        }

        /// <summary>Empties the scene, as loading a level does.</summary>
        static void UnloadScene()
        {
            foreach (GameObject g in scene.ToArray())
            {
                Unload(g);
            }
            destroys.Clear();
            contacts.Clear();
            Time.timeSinceLevelLoad = 0;
        }
    }
}
