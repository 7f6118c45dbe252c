// A plain stand-in for the Unity engine, which cannot run here: only the members that the game's
// scripts call, and the frame loop and scene list (Engine) that the start program and the tests
// drive in the engine's place. It renders nothing, has no physics and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position, eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];

        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);

        public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
    }

    public class GameObject
    {
        internal readonly List<Component> components = new List<Component>();

        public string name;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        // As in Unity, a behaviour added to an active object is enabled at once.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy) Engine.Call(component, "OnEnable");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var component in components.ToArray()) Engine.Call(component, value ? "OnEnable" : "OnDisable");
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);

        public static void print(object message) => Debug.Log(message);
    }

    public class Camera : Component { }

    public class AudioClip { }

    // There is no sound device here: Play only records that the source played.
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1;
        // Scaled game time: it stands still while timeScale is 0.
        public static float time { get; internal set; }
    }

    // The player's log goes to standard error, apart from what a program prints.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }

        public static void LoadLevel(string name) => LoadLevel(Engine.scenes.FindIndex(scene => scene.name == name));

        // The loaded scene's objects and coroutines are dropped; static fields and timeScale stay.
        public static void LoadLevel(int index)
        {
            Engine.objects.Clear();
            Engine.routines.Clear();
            loadedLevel = index;
            Engine.scenes[index].build();
        }
    }

    // What the Unity player does: the scenes in build order, and the frame loop, run by the caller.
    public static class Engine
    {
        // One frame is this many seconds of game time at timeScale 1.
        const float FrameTime = 1f / 60;

        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(IEnumerator routine, int frame, float until)> routines = new List<(IEnumerator, int, float)>();
        static int frame;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        // Forgets the scenes, objects, coroutines, game time and PlayerPrefs, and sets timeScale to 1.
        public static void Reset()
        {
            scenes.Clear();
            objects.Clear();
            routines.Clear();
            PlayerPrefs.values.Clear();
            Time.timeScale = 1;
            Time.time = 0;
        }

        // Start before a behaviour's first Update, then Update on the active objects, then the
        // coroutines whose wait is over.
        public static void Frame()
        {
            frame++;
            Time.time += Time.timeScale * FrameTime;
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in live.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in live) Call(behaviour, "Update");
            foreach (var waiting in routines.ToArray())
            {
                if (waiting.frame >= frame || Time.time < waiting.until) continue;
                routines.Remove(waiting);
                Resume(waiting.routine);
            }
        }

        // Runs a coroutine to its next yield: a WaitForSeconds waits that much game time, any
        // other value one frame.
        internal static void Resume(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            float wait = routine.Current is WaitForSeconds seconds ? seconds.seconds : 0;
            routines.Add((routine, frame, Time.time + wait));
        }

        // Unity finds Start, Update, OnEnable and OnDisable by name, private ones too.
        internal static void Call(Component component, string method) =>
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(component, null);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
