// Stand-in for the Unity engine, which cannot run here: only what this game's scripts, its start (example/)
// and its tests call. Time is a simulated clock that the host moves on with Time.Advance; nothing waits in
// real time. Each change a player would see or hear is printed with the clock's time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Debug.Log($"played {clip.name}");
    }

    public class MonoBehaviour : Component
    {
        // Runs the coroutine at once up to its first yield; it goes on when the clock reaches the end of its wait.
        public void StartCoroutine(IEnumerator routine) => Time.Step(this, routine, Time.started++);

        // Stops this behaviour's own coroutines; what Invoke set up still runs.
        public void StopAllCoroutines() => Time.pending.RemoveAll(step => step.owner == this);

        public void Invoke(string methodName, float time) =>
            Time.pending.Add((Time.time + time, Time.started++, null, () => Call(this, methodName)));

        internal static void Call(object target, string methodName) =>
            target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, null);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public static GameObject Find(string name) => all.Find(go => go.activeSelf && go.name == name);

        // inspector sets the public fields as the scene does in Unity, before Awake is called.
        public T AddComponent<T>(Action<T> inspector = null) where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            inspector?.Invoke(component);
            // Awake runs here even when the object is inactive; Unity calls it only once the
            // object is first activated.
            MonoBehaviour.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            // Deactivating leaves the object's coroutines running, unlike Unity, which stops them.
            activeSelf = value;
            if (SceneManagement.SceneManager.loading) return;
            var sprite = GetComponent<SpriteRenderer>()?.sprite;
            Debug.Log($"{(value ? "shown" : "hidden")} {name}{(sprite == null ? "" : $" (sprite {sprite.name})")}");
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine($"{Time.time,7:0.00}s  {message}");
    }

    public static class Time
    {
        internal static readonly List<(float due, int order, MonoBehaviour owner, Action run)> pending =
            new List<(float, int, MonoBehaviour, Action)>();
        internal static int started;

        public static float time { get; private set; }

        internal static void Reset()
        {
            pending.Clear();
            started = 0;
            time = 0;
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine, int order)
        {
            if (!routine.MoveNext()) return;
            // Any other yield resumes in the same Advance at the same time; Unity resumes it on
            // the next frame.
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            pending.Add((time + wait, order, owner, () => Step(owner, routine, order)));
        }

        // Runs every step due within the given seconds (all that is pending when none are given), those due at
        // the same moment in the order in which they were started.
        public static void Advance(float seconds = float.PositiveInfinity)
        {
            float end = time + seconds;
            while (pending.Count > 0)
            {
                var next = pending.OrderBy(step => step.due).ThenBy(step => step.order).First();
                if (next.due > end) break;
                pending.Remove(next);
                time = next.due;
                next.run();
            }
            if (!float.IsInfinity(end)) time = end;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static bool loading;

        // Starts from nothing (no objects, nothing pending, clock at 0), then builds the scene, which the
        // scene file holds in Unity.
        public static void LoadScene(Action build)
        {
            Time.Reset();
            GameObject.all.Clear();
            loading = true;
            build();
            loading = false;
        }
    }
}
