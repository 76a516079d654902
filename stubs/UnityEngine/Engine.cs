// A plain stand-in for the Unity engine: the frame loop that a host drives, time, input and scenes.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // The current scene's live objects, in the order they joined it.
        public static readonly List<GameObject> objects = new List<GameObject>();
        // The objects that Destroy took out of the scene at the end of the last frame.
        public static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static float time;
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // Empties the scene and the engine's state, for a host that starts over.
        public static void Reset()
        {
            objects.Clear();
            destroyed.Clear();
            touching.Clear();
            time = 0f;
            Input.axes.Clear();
            Input.keysDown.Clear();
            GUI.labels.Clear();
            Application.quitRequested = false;
            SceneManager.active = 0;
            SceneManager.pending = -1;
        }

        // Runs one frame; objects that join the scene during it take part from the next frame on.
        public static void Frame()
        {
            time += Time.deltaTime;
            List<GameObject> live = new List<GameObject>(objects);
            foreach (GameObject go in live)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour script && !script.started)
                    {
                        script.started = true;
                        Call(script, "Start");
                    }
                }
            }
            Send(live, "FixedUpdate");
            foreach (GameObject go in live)
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    go.transform.position.x += body.velocity.x * Time.deltaTime;
                    go.transform.position.y += body.velocity.y * Time.deltaTime;
                }
            }
            Triggers(live);
            Send(live, "Update");
            GUI.labels.Clear();
            Send(live, "OnGUI");

            destroyed.Clear();
            destroyed.AddRange(objects.FindAll(o => o.destroyAt <= time));
            objects.RemoveAll(destroyed.Contains);
            Input.keysDown.Clear();
            if (SceneManager.pending >= 0)
            {
                objects.Clear();
                touching.Clear();
                SceneManager.active = SceneManager.pending;
                SceneManager.pending = -1;
            }
        }

        // Sends enter and exit to both objects of each pair whose boxes start or stop overlapping.
        static void Triggers(List<GameObject> live)
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject go in live)
            {
                Collider2D c = go.GetComponent<Collider2D>();
                if (c != null)
                {
                    colliders.Add(c);
                }
            }
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)
                    {
                        continue;
                    }
                    // Add and Remove are true only where the pair starts or stops overlapping.
                    bool now = a.Overlaps(b);
                    if (now ? touching.Add((a, b)) : touching.Remove((a, b)))
                    {
                        string message = now ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                        Send(a.gameObject, message, b);
                        Send(b.gameObject, message, a);
                    }
                }
            }
        }

        static void Send(List<GameObject> live, string message)
        {
            foreach (GameObject go in live)
            {
                Send(go, message);
            }
        }

        static void Send(GameObject go, string message, params object[] args)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour script)
                {
                    Call(script, message, args);
                }
            }
        }

        // Calls the script's own method of that name, as the engine sends a message; a throw is logged.
        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public enum KeyCode
    {
        E,
        F,
        Space
    }

    public static class Input
    {
        // Set by the host: each axis's value, and the keys pressed for the next frame.
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static bool quitRequested;

        public static void Quit() => quitRequested = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        // Set by the host: the scene names in build order.
        public static string[] scenes = new string[0];
        internal static int active;
        internal static int pending = -1;

        public static void LoadScene(string sceneName) => pending = Array.IndexOf(scenes, sceneName);

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { name = scenes[active], buildIndex = active };
    }
}
