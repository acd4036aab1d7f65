// A plain stand-in for the Unity engine, not Unity itself: only the members that the game's
// scripts call, and the frame loop and input that a host needs to build a scene in code and run it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class HideInInspector : Attribute
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    /// <summary>
    /// The host sets the axes and presses the buttons; a press is seen only in the frame after it.
    /// </summary>
    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly HashSet<string> down = new HashSet<string>();

        public static float GetAxis(string name)
        {
            // An axis that was never set gives 0 here; Unity throws an ArgumentException for an
            // axis not set up in its input manager.
            return axes.TryGetValue(name, out float v) ? v : 0;
        }

        public static bool GetButtonDown(string name)
        {
            return down.Contains(name);
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = Math.Clamp(value, -1f, 1f);
        }

        public static void PressButton(string name)
        {
            down.Add(name);
        }

        internal static void Reset(bool axesToo)
        {
            down.Clear();
            if (axesToo) {
                axes.Clear();
            }
        }
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // This only queues a MonoBehaviour for the frame loop; Unity's AddComponent also calls
            // Awake and OnEnable at once.
            T c = new T();
            c.gameObject = this;
            if (c is MonoBehaviour b) {
                Engine.behaviours.Add(b);
            }
            return c;
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Light : Behaviour
    {
    }

    public class Material
    {
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class AudioClip
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public int playCount;

        public void Play()
        {
            // Play only counts calls here; Unity's Play starts the clip playing.
            playCount++;
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool v) && v;
        }
    }

    /// <summary>
    /// The frame loop: Start, FixedUpdate and Update are sent as Unity sends them, to the most
    /// derived class that declares a method of that name, in the order the behaviours were added.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            // Every listed behaviour gets its messages whether or not it is enabled or its
            // GameObject is active, unlike Unity, which skips disabled behaviours and inactive
            // objects.
            foreach (MonoBehaviour b in behaviours.ToArray()) {
                if (!b.started) {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (string message in new[] { "FixedUpdate", "Update" }) {
                foreach (MonoBehaviour b in behaviours.ToArray()) {
                    Send(b, message);
                }
            }
            Input.Reset(false);
        }

        public static void Clear()
        {
            behaviours.Clear();
            Input.Reset(true);
        }

        private static void Send(MonoBehaviour b, string message)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                | BindingFlags.DeclaredOnly;
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
                MethodInfo m = t.GetMethod(message, flags, Type.EmptyTypes);
                if (m != null) {
                    m.Invoke(b, null);
                    return;
                }
            }
        }
    }
}
