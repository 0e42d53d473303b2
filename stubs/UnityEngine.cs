// Plain stand-in for the Unity engine: only the members that src/ calls, and a small frame loop
// (Engine) that the start drives. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static void Destroy(Object target)
    {
        target.destroyed = true;
        if (target is GameObject gameObject) gameObject.components.ForEach(c => c.destroyed = true);
    }

    // A destroyed object equals null, as in the engine.
    public static bool operator ==(Object a, Object b) =>
        ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
    public static bool operator !=(Object a, Object b) => !(a == b);
}

public class ScriptableObject : Object
{
    public static T CreateInstance<T>() where T : ScriptableObject, new() => new();
}

public class Sprite : Object { }

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    internal bool Live => !destroyed && gameObject.activeSelf;
}

public class MonoBehaviour : Component
{
    internal bool awake;

    // Messages are found by name, private ones too.
    internal void Send(string message, params object[] args) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
}

public class GameObject : Object
{
    public string tag;
    public Transform transform = new();
    public bool activeSelf = true;
    internal List<Component> components = new();

    public GameObject() => Engine.objects.Add(this);

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject FindGameObjectWithTag(string tag) =>
        Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeSelf);
}

public class Transform { public Vector2 position; }

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
    public static float Distance(Vector2 a, Vector2 b) => float.Hypot(a.x - b.x, a.y - b.y);
    public override string ToString() => $"({x}, {y})";
}

// The renderer is not rebuilt: gizmos draw nothing.
public struct Color { public static Color yellow; }

public static class Gizmos
{
    public static Color color;
    public static void DrawWireSphere(Vector2 center, float radius) { }
}

public class Rigidbody2D : Component { public Vector2 linearVelocity; }

// A circle of radius 0.5; triggers see the others come in.
public class Collider2D : Component { public bool isTrigger; }

public enum KeyCode { Return, Escape }

// The start sets the axes held and the keys pressed this frame.
public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<KeyCode> keys = new();
    public static float GetAxis(string axis) => axes.GetValueOrDefault(axis);
    public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
}

public static class Application
{
    public static bool hasQuit;
    public static void Quit() => hasQuit = true;
}

public class WaitForSeconds(float seconds) { public float seconds = seconds; }

public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }

public class HeaderAttribute(string header) : Attribute { }

public class TextAreaAttribute(int minLines, int maxLines) : Attribute { }

// The frame loop, with the scenes by name, the current scene's objects and the coroutines.
public static class Engine
{
    public static Dictionary<string, Action> scenes = new();
    public static string scene, pending;
    static float time;
    internal static List<GameObject> objects = new();
    static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    static List<T> Live<T>() where T : Component =>
        objects.SelectMany(o => o.components).OfType<T>().Where(c => c.Live).ToList();

    // Destroys the scene's objects, not the assets, and makes the named scene.
    public static void Load(string name)
    {
        objects.ForEach(Object.Destroy);
        objects.Clear();
        touching.Clear();
        scene = name;
        pending = null;
        scenes[name]();
        Wake();
    }

    // Awake, then Start, once each, before a behaviour's first update.
    static void Wake()
    {
        var fresh = Live<MonoBehaviour>().Where(b => !b.awake).ToList();
        fresh.ForEach(b => { b.awake = true; b.Send("Awake"); });
        fresh.Where(b => b.Live).ToList().ForEach(b => b.Send("Start"));
    }

    static void SendAll(string message) => Live<MonoBehaviour>().ForEach(b => { if (b.Live) b.Send(message); });

    public static void Tick(float deltaTime)
    {
        Wake();
        SendAll("FixedUpdate");
        foreach (var body in Live<Rigidbody2D>())
            body.transform.position += body.linearVelocity * deltaTime;
        var colliders = Live<Collider2D>();
        foreach (var body in colliders.Where(c => !c.isTrigger))
            foreach (var trigger in colliders.Where(c => c.isTrigger))
            {
                if (Vector2.Distance(body.transform.position, trigger.transform.position) > 1)
                    touching.Remove((body, trigger));
                else if (touching.Add((body, trigger)))
                    foreach (var behaviour in trigger.gameObject.components.OfType<MonoBehaviour>())
                        behaviour.Send("OnTriggerEnter2D", body);
            }
        SendAll("Update");
        time += deltaTime;
        foreach (var waiting in routines.Where(r => time >= r.at).ToList())
        {
            routines.Remove(waiting);
            if (waiting.owner.Live) Resume(waiting.owner, waiting.routine);
        }
        Input.keys.Clear();
        if (pending != null) Load(pending);
    }

    // Runs a coroutine to its next yield; after a WaitForSeconds, it goes on that much later.
    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add((owner, routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
    }
}
