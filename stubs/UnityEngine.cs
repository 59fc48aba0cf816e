// Stand-in for the Unity engine: the members this project calls, and PlayerLoop for Unity's player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
    private bool destroyed;

    // As in Unity, a destroyed object counts as null.
    public static implicit operator bool(Object o) => o is not null && !o.destroyed;
    public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static T FindObjectOfType<T>() where T : Object => PlayerLoop.Live().OfType<T>().FirstOrDefault();

    /// <summary>
    /// This stub flags the object as destroyed at once, while Unity waits until the end of the
    /// current frame.
    /// </summary>
    public static void Destroy(Object obj) {
        obj.destroyed = true;
        if (obj is GameObject gameObject) gameObject.components.ForEach(Destroy);
    }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }

    /// <summary>
    /// This stub searches only this GameObject's own components, while Unity also searches its
    /// child objects.
    /// </summary>
    public T GetComponentInChildren<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component { }

public class GameObject : Object {
    internal readonly List<Component> components = new();

    public T AddComponent<T>() where T : Component {
        T component = Activator.CreateInstance<T>();
        component.gameObject = this;
        components.Add(component);
        PlayerLoop.components.Add(component);
        PlayerLoop.Call(component, "Awake");
        return component;
    }
}

public static class PlayerLoop {
    internal static readonly List<Component> components = new();
    private static readonly List<IEnumerator> coroutines = new();
    private static readonly HashSet<Component> started = new();

    internal static List<Component> Live() => components.Where(c => c).ToList();

    internal static object Call(Component c, string method) => c.GetType()
        .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);

    // Runs to the first yield; `yield return null` resumes on the next frame.
    internal static void StartCoroutine(IEnumerator routine) {
        if (routine.MoveNext()) coroutines.Add(routine);
    }

    // Destroys every GameObject, freeing each singleton's slot.
    public static void NewScene() {
        components.ForEach(c => Object.Destroy(c.gameObject));
        components.Clear();
        coroutines.Clear();
    }

    // Start once for each new component, Update, then coroutines started before this frame.
    public static void RunFrame(float deltaTime) {
        Time.deltaTime = deltaTime;
        List<IEnumerator> waiting = coroutines.ToList();
        foreach (Component c in Live().Where(started.Add)) {
            if (Call(c, "Start") is IEnumerator routine) StartCoroutine(routine);
        }
        foreach (Component c in Live()) {
            if (c) Call(c, "Update");
        }
        waiting.RemoveAll(routine => routine.MoveNext());
        coroutines.RemoveAll(waiting.Contains);
    }
}

public class ScriptableObject : Object {
    public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
}

public class Sprite { }

public record struct Color(float r, float g, float b);

public record struct GradientColorKey(Color color, float time);

public class Gradient {
    public GradientColorKey[] colorKeys;

    public Color Evaluate(float time) {
        GradientColorKey a = colorKeys.LastOrDefault(k => k.time <= time, colorKeys[0]), b = colorKeys.FirstOrDefault(k => k.time > time, a);
        float t = b.time > a.time ? (time - a.time) / (b.time - a.time) : 0;
        return new(a.color.r + (b.color.r - a.color.r) * t, a.color.g + (b.color.g - a.color.g) * t, a.color.b + (b.color.b - a.color.b) * t);
    }
}

public static class Mathf {
    public static float Abs(float f) => Math.Abs(f);
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Time {
    public static float deltaTime { get; internal set; }
}

public static class Debug {
    public static void Log(object message) => Console.WriteLine(message);
    /// <summary>
    /// This stub writes warnings to the console the same way as plain messages, while Unity logs
    /// them at warning level.
    /// </summary>
    public static void LogWarning(object message) => Log(message);
}

public class SerializeField : Attribute { }

public class TextArea : Attribute { }

public class CreateAssetMenu : Attribute {
    public string fileName, menuName;
    public int order;
}
