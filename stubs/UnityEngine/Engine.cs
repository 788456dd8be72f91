// Not a Unity type: the engine stand-in's frame loop, and the few members the host uses to drive
// it (register and load scenes, run one frame, hold a key, tap a point, read what OnGUI drew).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const int FramesPerSecond = 60;

        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<Drawing> drawn = new List<Drawing>();
        public static string scene;
        public static string heldKey;
        public static Vector3? tap;
        public static bool quitRequested;
        internal static string pendingScene;
        internal static int frameCount;
        internal static int levelLoadFrame;

        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public class Drawing
        {
            public string kind;
            public Rect rect;
            public string text;
            public string style;

            public override string ToString()
            {
                return kind + " " + rect + " \"" + text + "\" " + style;
            }
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Destroys every object of the loaded scene and builds the named one now.
        /// </summary>
        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (GameObject gameObject in objects.ToArray())
            {
                Remove(gameObject);
            }
            touching.Clear();
            scene = name;
            levelLoadFrame = frameCount;
            scenes[name]();
        }

        /// <summary>
        /// One frame: Awake and Start for new scripts, Update, coroutines, trigger enters, OnGUI,
        /// then destroyed objects leave and a scene asked for by LoadLevel is built.
        /// </summary>
        public static void RunFrame()
        {
            List<MonoBehaviour> fresh = Live<MonoBehaviour>().FindAll(b => !b.awoken);
            foreach (MonoBehaviour behaviour in fresh)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in fresh)
            {
                Send(behaviour, "Start");
            }
            frameCount++;
            SendAll("Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && Now() >= routine.resumeAt - 1e-9)
                {
                    Resume(routine);
                }
            }
            Triggers();
            drawn.Clear();
            SendAll("OnGUI");
            tap = null;
            foreach (GameObject gameObject in objects.FindAll(o => o.destroyed))
            {
                Remove(gameObject);
            }
            if (pendingScene != null)
            {
                LoadScene(pendingScene);
            }
        }

        internal static void Draw(string kind, Rect rect, string text, GUIStyle style)
        {
            drawn.Add(new Drawing { kind = kind, rect = rect, text = text, style = style.name });
        }

        /// <summary>
        /// Runs the routine to its next WaitForSeconds, and keeps it until that has run out.
        /// </summary>
        internal static void Resume(Routine routine)
        {
            routines.Remove(routine);
            if (routine.body.MoveNext())
            {
                routine.resumeAt = Now() + ((WaitForSeconds)routine.body.Current).seconds;
                routines.Add(routine);
            }
        }

        /// <summary>
        /// The components of type T on the objects not destroyed, in creation order.
        /// </summary>
        internal static List<T> Live<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in objects)
            {
                if (!gameObject.destroyed)
                {
                    found.AddRange(gameObject.components.FindAll(c => c is T).ConvertAll(c => (T)c));
                }
            }
            return found;
        }

        private static double Now()
        {
            return frameCount / (double)FramesPerSecond;
        }

        private static void SendAll(string message)
        {
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
            {
                if (behaviour.awoken)
                {
                    Send(behaviour, message);
                }
            }
        }

        /// <summary>
        /// Calls the script's method of that name, private or not, if it has one.
        /// </summary>
        private static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }

        /// <summary>
        /// OnTriggerEnter on the scripts of both objects, for each pair of colliders, one of them a
        /// trigger, that began to overlap since the last frame.
        /// </summary>
        private static void Triggers()
        {
            List<Collider> colliders = Live<Collider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        Tell(a.gameObject, "OnTriggerEnter", b);
                        Tell(b.gameObject, "OnTriggerEnter", a);
                    }
                }
            }
            touching = now;
        }

        /// <summary>
        /// Sends the message to every script on the object that has woken; as in Unity, a script
        /// that never woke gets no OnDestroy.
        /// </summary>
        private static void Tell(GameObject gameObject, string message, params object[] args)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour behaviour && behaviour.awoken)
                {
                    Send(behaviour, message, args);
                }
            }
        }

        private static void Remove(GameObject gameObject)
        {
            objects.Remove(gameObject);
            routines.RemoveAll(r => r.owner.gameObject == gameObject);
            Tell(gameObject, "OnDestroy");
            gameObject.left = true;
        }
    }
}
