// Stand-in for the Unity engine, not Unity: the members that the scripts in src/ call, and what a
// host needs to build a scene and run frames. No rendering, no physics but triggers, no clips.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
    /// <summary>
    /// Only a null check here; Unity's operator also gives false for a destroyed object.
    /// </summary>
    public static implicit operator bool(Object o) {
        return !ReferenceEquals(o, null);
    }

    public static T FindObjectOfType<T>() where T : Object {
        return Components<T>(true).FirstOrDefault();
    }

    internal static List<T> Components<T>(bool activeOnly) {
        return GameObject.all.Where(o => o.activeSelf || !activeOnly).SelectMany(o => o.components).OfType<T>().ToList();
    }
}

public class GameObject : Object {
    internal static readonly List<GameObject> all = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();
    public string tag = "Untagged";
    public Vector3 position;
    public bool activeSelf { get; private set; } = true;

    public GameObject() {
        all.Add(this);
    }

    /// <summary>
    /// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's behaviours.
    /// </summary>
    public void SetActive(bool value) {
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new() {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() {
        return components.OfType<T>().FirstOrDefault();
    }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }

    public T GetComponent<T>() {
        return gameObject.GetComponent<T>();
    }

    public bool CompareTag(string tag) {
        return gameObject.tag == tag;
    }
}

public class MonoBehaviour : Component {
    internal bool started;

    internal void Send(string message, params object[] args) {
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}

// A trigger: the circle of this radius around its object.
public class Collider : Component {
    public float radius = 0.5f;
}

public class CharacterController : Component {
    private List<Collider> inside = new List<Collider>();

    /// <summary>
    /// No collision and no return value here; Unity's Move is stopped by colliders and returns
    /// CollisionFlags.
    /// </summary>
    public void Move(Vector3 motion) {
        Vector3 p = gameObject.position = gameObject.position + motion;
        List<Collider> was = inside;
        inside = Components<Collider>(true).Where(c => Math.Pow(c.gameObject.position.x - p.x, 2) + Math.Pow(c.gameObject.position.z - p.z, 2) < c.radius * c.radius).ToList();
        Tell("OnTriggerExit", was.Except(inside));
        Tell("OnTriggerEnter", inside.Except(was));
    }

    private void Tell(string message, IEnumerable<Collider> colliders) {
        foreach (Collider other in colliders) {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>()) {
                behaviour.Send(message, other);
            }
        }
    }
}

// The state is named after the last trigger.
public class Animator : Component {
    private string lastTrigger;

    public void SetTrigger(string name) {
        lastTrigger = name;
    }

    /// <summary>
    /// layerIndex is ignored here, unlike Unity, which reads the state of that layer.
    /// </summary>
    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
        return new AnimatorStateInfo { state = lastTrigger };
    }
}

public struct AnimatorStateInfo {
    internal string state;

    public bool IsName(string name) {
        return name == state;
    }
}

public struct Vector3 {
    public static readonly Vector3 forward = new Vector3(0, 0, 1);
    public static readonly Vector3 right = new Vector3(1, 0, 0);
    public float x, y, z;

    public Vector3(float x, float y, float z) {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator *(Vector3 v, float f) {
        return new Vector3(v.x * f, v.y * f, v.z * f);
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }
}

public enum KeyCode { Return, Escape, Space, E, R }

public static class Input {
    public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

    public static float GetAxis(string axisName) {
        return axes.GetValueOrDefault(axisName);
    }

    public static bool GetKeyDown(KeyCode key) {
        return keysDown.Contains(key);
    }
}

public static class Time {
    public static float deltaTime;
}

public static class Random {
    public static float Range(float min, float max) {
        // max is never returned here, while Unity's float Range can return it.
        return min + (float)System.Random.Shared.NextDouble() * (max - min);
    }
}

public static class Mathf {
    public static float Floor(float f) {
        return (float)Math.Floor(f);
    }
}

public static class Application {
    public static event Action quitting;

    /// <summary>
    /// Only raises quitting and keeps the process running; a built Unity player also exits.
    /// </summary>
    public static void Quit() {
        quitting?.Invoke();
    }
}

// Not Unity's: the host's frame step. A behaviour starts in the first frame that begins with its
// object active.
public static class Engine {
    public static void Frame(float deltaTime) {
        SceneManagement.SceneManager.LoadPending();
        Time.deltaTime = deltaTime;
        List<MonoBehaviour> behaviours = Object.Components<MonoBehaviour>(false);
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && b.gameObject.activeSelf)) {
            behaviour.started = true;
            behaviour.Send("Start");
        }
        foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && b.gameObject.activeSelf)) {
            behaviour.Send("Update");
        }
        Input.keysDown.Clear();
    }
}
