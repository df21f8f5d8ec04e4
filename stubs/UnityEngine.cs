// Stand-in for the Unity engine: only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Only a new empty GameObject named with "(Clone)" is made here; Unity copies the original's
    /// components and children.
    /// </summary>
    public static Object Instantiate(Object original) => new GameObject(original.name + "(Clone)");

    public static T FindObjectOfType<T>() where T : Component =>
        GameObject.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
}

public class GameObject : Object
{
    public static readonly List<GameObject> scene = new();
    readonly List<Component> components = new();
    public bool activeSelf = true;

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
    }

    public static GameObject Find(string name) => scene.Find(g => g.activeSelf && g.name == name);

    // Showing a hidden object starts its scripts.
    public void SetActive(bool value)
    {
        // Start runs again on every reactivation here, whereas Unity calls each script's Start
        // only once.
        if (value && !activeSelf)
        {
            activeSelf = true;
            SendMessage("Start");
        }
        activeSelf = value;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        Call(component, "Awake", null);
        return component;
    }

    // Calls the method, private ones too, on each script that has it.
    public void SendMessage(string methodName, object value = null) =>
        components.ToList().ForEach(c => Call(c, methodName, value));

    internal static void Call(Component target, string methodName, object value)
    {
        MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class Component : Object
{
    public GameObject gameObject;
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public void Invoke(string methodName, float time) => Time.invokes.Add((Time.time + time, () => GameObject.Call(this, methodName, null)));

    public static void print(object message) => Debug.Log(message);
}

public class AudioSource : Behaviour
{
    public bool isPlaying;

    public void Play() => isPlaying = true;

    public void Stop() => isPlaying = false;
}

public class Rigidbody : Component
{
}

public class HingeJoint : Component
{
    public Rigidbody connectedBody;
}

public static class Time
{
    public static float timeScale = 1;
    internal static float time;
    internal static List<(float due, Action call)> invokes = new();

    // One frame: scaled time moves on and the Invokes that fall due run.
    public static void Step(float seconds)
    {
        time += seconds * timeScale;
        foreach (var invoke in invokes.Where(i => i.due <= time).ToList())
        {
            invokes.Remove(invoke);
            invoke.call();
        }
    }
}

// Kept in a file, so that the values outlast a run.
public static class PlayerPrefs
{
    const string file = "PlayerPrefs.json";
    static Dictionary<string, int> values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(file)) : new();

    public static int GetInt(string key, int defaultValue = 0) => values.GetValueOrDefault(key, defaultValue);

    public static void SetInt(string key, int value)
    {
        values[key] = value;
        File.WriteAllText(file, JsonSerializer.Serialize(values));
    }

    public static void DeleteAll()
    {
        values.Clear();
        File.Delete(file);
    }
}

/// <summary>
/// Load returns an object even for a path with no asset, where Unity returns null.
/// </summary>
public static class Resources
{
    // Each prefab loads as a blank placeholder.
    public static Object Load(string path) => new Object { name = path };
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static bool quit;

    public static void OpenURL(string url) => Console.WriteLine("open " + url);

    /// <summary>
    /// Sets a flag that Host.Main polls instead of ending the process as Unity does.
    /// </summary>
    public static void Quit()
    {
        Console.WriteLine("the game quits");
        quit = true;
    }
}
