// Stand-in for the UnityEngine members that the game's scripts call; Unity is the host and is not rebuilt.
// Objects live in one scene list that the host fills and steps a frame at a time (MonoBehaviour.Frame).
// There is no drawing, physics or sound: all art and sound are blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed, kept;

    internal virtual bool gone => destroyed;

    // A destroyed object compares equal to null, as in Unity.
    public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.gone) && (b is null || b.gone);
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static GameObject Instantiate(GameObject original) => original.Clone();

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = original.Clone();
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    public static void Destroy(Object obj)
    {
        // This takes effect at once and removes the object from the scene list, whereas Unity
        // destroys only after the current Update loop.
        if (obj is GameObject g) GameObject.scene.Remove(g);
        if (obj is Component c) c.gameObject.components.Remove(c);
        if (!(obj is null)) obj.destroyed = true;
    }

    public static void DontDestroyOnLoad(Object obj) => obj.kept = true;
}

public class GameObject : Object
{
    public static readonly List<GameObject> scene = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();
    public Transform transform;
    public bool active = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public void SetActive(bool value) => active = value;

    public static GameObject Find(string name) => scene.FirstOrDefault(g => g.active && g.name == name);

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

    Component Attach(Component c)
    {
        c.gameObject = this;
        components.Add(c);
        (c as MonoBehaviour)?.Send("Awake");
        return c;
    }

    public void SendMessage(string method, params object[] args)
    {
        // A message that no behaviour has a method for is dropped silently here, whereas Unity's
        // SendMessage by default logs an error when nothing receives it.
        if (active) foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) b.Send(method, args);
    }

    internal GameObject Clone()
    {
        GameObject copy = new GameObject(name + "(Clone)") { active = active };
        copy.components.Clear();
        foreach (Component c in components) copy.Attach(c.Copy());
        copy.transform = (Transform)copy.components[0];
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public new string name => gameObject.name;
    internal override bool gone => destroyed || gameObject.destroyed;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    internal Component Copy() => (Component)MemberwiseClone();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
    bool started;

    // One frame: Start before a behaviour's first Update, Update on every active one, then the due invokes and coroutines.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (GameObject g in GameObject.scene.ToArray())
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
                if (g.active && b.enabled && b != null)
                {
                    if (!b.started) { b.started = true; b.Send("Start"); }
                    if (b != null) b.Send("Update");
                }
        foreach (var r in routines.ToArray())
            if (r.owner == null || r.at <= Time.time)
            {
                routines.Remove(r);
                if (r.owner != null) Step(r.owner, r.routine);
            }
        Input.up.Clear();
    }

    static void Step(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext()) routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
    }

    internal object Send(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);

    public void Invoke(string method, float time) => StartCoroutine(After(time, method));

    IEnumerator After(float time, string method)
    {
        yield return new WaitForSeconds(time);
        Send(method);
    }

    public void StartCoroutine(string method) => StartCoroutine((IEnumerator)Send(method));

    public void StartCoroutine(IEnumerator routine) => Step(this, routine);

    public static void print(object message) => Console.WriteLine(message);
}

public class WaitForSeconds
{
    public float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    /// <summary>
    /// localPosition is the same as position here, since there are no parents; in Unity it is
    /// relative to the parent.
    /// </summary>
    public Vector3 localPosition { get => position; set => position = value; }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3(0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Quaternion
{
    public float x, y, z, w;
    public static Quaternion identity => new Quaternion { w = 1 };

    // Degrees about z, then x, then y, as Unity turns them.
    public static Quaternion Euler(float x, float y, float z)
    {
        double h = Math.PI / 360, cx = Math.Cos(x * h), sx = Math.Sin(x * h), cy = Math.Cos(y * h), sy = Math.Sin(y * h), cz = Math.Cos(z * h), sz = Math.Sin(z * h);
        return new Quaternion
        {
            x = (float)(cy * sx * cz + sy * cx * sz), y = (float)(sy * cx * cz - cy * sx * sz),
            z = (float)(cy * cx * sz - sy * sx * cz), w = (float)(cy * cx * cz + sy * sx * sz)
        };
    }
}

public struct Color
{
    public static readonly Color black;
}

public static class Mathf
{
    public static float Round(float f) => (float)Math.Round(f);
    public static float Floor(float f) => (float)Math.Floor(f);
}

public static class Random
{
    static readonly System.Random random = new System.Random();
    public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;
    /// <summary>
    /// This gives a point in a cube from -0.5 to 0.5 on each axis, unlike Unity, which gives a
    /// point inside a sphere of radius 1.
    /// </summary>
    public static Vector3 insideUnitSphere => new Vector3(Half(), Half(), Half());
    static float Half() => (float)random.NextDouble() - 0.5f;
}

public static class Time
{
    public static float deltaTime, time;
}

public static class PlayerPrefs
{
    public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();
    public static int GetInt(string key) => (int)saved.GetValueOrDefault(key, 0);
    public static void SetInt(string key, int value) => saved[key] = value;
    public static string GetString(string key) => (string)saved.GetValueOrDefault(key, "");
    public static void SetString(string key, string value) => saved[key] = value;
}

public static class Resources
{
    static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    public static void Register(string path, GameObject prefab)
    {
        GameObject.scene.Remove(prefab);
        prefabs[path] = prefab;
    }

    public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

    // A prefab that the host registered, else a blank placeholder named by the path's last part.
    public static Object Load(string path, Type type)
    {
        string name = path.Substring(path.LastIndexOf('/') + 1);
        if (type == typeof(GameObject))
        {
            if (!prefabs.ContainsKey(path)) Register(path, new GameObject(name));
            return prefabs[path];
        }
        Object asset = (Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }
}

public class Sprite : Object { }

public class SpriteRenderer : Component
{
    public Sprite sprite;
}

public class AudioClip : Object { }

public class AudioSource : Behaviour
{
    /// <summary>
    /// This only prints the clip's name, whereas Unity plays it from a temporary object at that
    /// point.
    /// </summary>
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip.name);
}

public class Collider2D : Behaviour { }

public class BoxCollider2D : Collider2D { }

public class PolygonCollider2D : Collider2D { }

public class Rigidbody2D : Component
{
    public float gravityScale = 1;
    public Vector2 velocity;
}

public enum RuntimePlatform { Android }

public static class Application
{
    public static RuntimePlatform platform = RuntimePlatform.Android;
    public static string[] levels;
    public static Action<string> build;
    public static bool quit;

    // Destroys what is not kept, has the host build the scene, then tells every object its index.
    public static void LoadLevel(string name)
    {
        Console.WriteLine("scene " + name);
        foreach (GameObject g in GameObject.scene.ToArray()) if (!g.kept) Object.Destroy(g);
        // The scene is rebuilt during this call, whereas Unity completes the switch only in the
        // next frame.
        build(name);
        foreach (GameObject g in GameObject.scene.ToArray()) g.SendMessage("OnLevelWasLoaded", Array.IndexOf(levels, name));
    }

    public static void OpenURL(string url) => Console.WriteLine("open " + url);

    public static void Quit()
    {
        Console.WriteLine("quit");
        quit = true;
    }
}

public enum KeyCode { Escape }

public static class Input
{
    public static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
    public static bool GetKeyUp(KeyCode key) => up.Contains(key);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
