// A stand-in for the Unity engine, not the engine: what the scripts of src/ call, and the frame loop that an engine
// runs (Engine, driven by the host). Nothing is drawn or heard; a collider is a cube of size 1, with no rotation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    public static GameObject Instantiate(GameObject original) => Instantiate(original, original.transform.position, Quaternion.identity);
    // Fields that referred to the prefab or its parts refer to the copy.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.transform.position = position;
        var map = new Dictionary<object, object> { [original] = copy };
        foreach (var c in original.components) copy.components.Add((Component)(map[c] = c.Copy()));
        foreach (var c in copy.components)
            foreach (var f in c.GetType().GetFields(Engine.Any))
                if (f.GetValue(c) is { } value && map.TryGetValue(value, out var to)) f.SetValue(c, to);
        return copy;
    }
    public static void Destroy(GameObject obj) => obj?.gone = true;
    public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf = true;
    internal bool kept, gone;
    public readonly Transform transform = new();
    public readonly List<Component> components = new();
    // A prefab is kept out of the scene: it neither updates nor collides.
    public GameObject(string name, bool prefab = false)
    {
        this.name = name;
        if (!prefab) Engine.scene.Add(this);
    }
    // The host's side, as the editor: puts components on the object.
    public GameObject With(params Component[] parts)
    {
        foreach (var c in parts) { c.gameObject = this; components.Add(c); }
        return this;
    }
    /// <summary>
    /// The transform is not in the components list, so GetComponent&lt;Transform&gt;() gives null
    /// in this stub, unlike Unity, which returns the object's transform.
    /// </summary>
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Only the flag changes here, while Unity also sends OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    /// <summary>
    /// A method that no component has is skipped silently here, while Unity's SendMessage logs an
    /// error when nothing receives it.
    /// </summary>
    public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value);
    /// <summary>
    /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component Copy() => (Component)MemberwiseClone();
}
public class Behaviour : Component { }
public class MonoBehaviour : Behaviour
{
    internal bool started;
    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.clock + time));
}
public class Transform : Component
{
    public Vector3 position;
    public void Translate(Vector3 translation) => position = new(position.x + translation.x, position.y + translation.y, position.z + translation.z);
}
public class Animator : Behaviour
{
    public readonly Dictionary<string, object> values = new();
    public void SetBool(string name, bool value) => values[name] = value;
    public void SetFloat(string name, float value) => values[name] = value;
}
public class AudioSource : Behaviour { }
public class Collider : Component { }

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 back => new(0, 0, -1);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}
public struct Quaternion { public static Quaternion identity => new(); }
public enum KeyCode { Space, Return }

public static class Time
{
    public static float deltaTime, timeScale = 1;
    public static float time => (float)Engine.clock;
    public static float timeSinceLevelLoad => (float)(Engine.clock - Engine.since);
}
public static class Random
{
    public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
}
public static class Input
{
    public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains((key, true));
    public static bool GetKeyUp(KeyCode key) => Engine.keys.Contains((key, false));
}
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class Application { public static void Quit() => Engine.quit = true; }

// The engine's own part, which the host drives: scenes by build index, frames, keys.
public static class Engine
{
    public const double Step = 0.02;
    public static readonly List<GameObject> scene = new();
    public static int loaded;
    public static bool quit;
    internal static double clock, since;
    internal static int? load;
    internal static readonly List<(MonoBehaviour b, string method, double at)> invokes = new();
    internal static readonly HashSet<(KeyCode, bool)> keys = new();
    internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    static readonly Dictionary<int, Action> builders = new();
    static HashSet<(GameObject, GameObject)> touching = new();
    static long steps;

    public static void Register(int buildIndex, Action build) => builders[buildIndex] = build;

    // Loads the first scene as the program starts: time 0, time scale 1 and nothing else in the world.
    public static void Begin(int buildIndex)
    {
        clock = since = steps = 0;
        Time.timeScale = 1;
        quit = false;
        scene.Clear(); invokes.Clear(); touching.Clear();
        builders[loaded = buildIndex]();
    }

    // Pressed (down) or released: seen by Input in the next frame only.
    public static void Key(KeyCode key, bool down) => keys.Add((key, down));

    public static void Frame(double seconds)
    {
        clock += seconds * Time.timeScale;
        while (Time.timeScale > 0 && (steps + 1) * Step <= clock + 1e-6)
        {
            steps++;
            Time.deltaTime = (float)Step;
            Broadcast("FixedUpdate");
            Triggers();
        }
        foreach (var i in invokes.Where(i => i.at <= clock + 1e-6).ToList())
        {
            invokes.Remove(i);
            if (i.b.gameObject.activeSelf && scene.Contains(i.b.gameObject)) Call(i.b, i.method);
        }
        Time.deltaTime = (float)(seconds * Time.timeScale);
        Broadcast("Update");
        scene.RemoveAll(o => o.gone);
        keys.Clear();
        if (load is int next)
        {
            load = null;
            scene.RemoveAll(o => !o.kept);
            since = clock;
            builders[loaded = next]();
        }
    }

    // Calls a message by name, whatever its access, after the behaviour's Start.
    public static void Call(MonoBehaviour b, string method, params object[] args)
    {
        // Awake and OnEnable are never called in this stub, unlike Unity.
        if (!b.started) { b.started = true; Call(b, "Start"); }
        b.GetType().GetMethod(method, Any)?.Invoke(b, args);
    }

    internal static void Send(GameObject o, string method, params object[] args)
    {
        foreach (var b in o.components.OfType<MonoBehaviour>()) Call(b, method, args);
    }

    static void Broadcast(string message)
    {
        foreach (var o in scene.ToList()) if (o.activeSelf) Send(o, message);
    }

    // OnTriggerEnter on both objects when two active colliders begin to overlap.
    static void Triggers()
    {
        // Any two active colliders trigger each other here, while Unity also needs a Rigidbody on
        // one of them and a collider marked as a trigger. This stub never sends OnTriggerStay or
        // OnTriggerExit.
        var bodies = scene.Where(o => o.activeSelf && o.GetComponent<Collider>() != null).ToList();
        var now = new HashSet<(GameObject, GameObject)>();
        foreach (var a in bodies)
            foreach (var b in bodies.SkipWhile(b => b != a).Skip(1))
                if (Overlap(a.transform.position, b.transform.position) && now.Add((a, b)) && !touching.Contains((a, b)))
                {
                    Send(a, "OnTriggerEnter", b.GetComponent<Collider>());
                    Send(b, "OnTriggerEnter", a.GetComponent<Collider>());
                }
        touching = now;
    }

    static bool Overlap(Vector3 p, Vector3 q) => Math.Abs(p.x - q.x) < 1 && Math.Abs(p.y - q.y) < 1 && Math.Abs(p.z - q.z) < 1;
}
