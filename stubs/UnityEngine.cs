// Plain stand-in for the Unity engine: only the members that the game's scripts, the example and the tests call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only deactivates the object at once and ignores t, unlike Unity, which destroys it after
        /// t seconds.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            ((GameObject)obj).SetActive(false);
        }
    }

    public class GameObject : Object
    {
        public static List<GameObject> scene = new List<GameObject>();
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public void SetActive(bool value)
        {
            bool enable = value && !activeSelf;
            activeSelf = value;
            if (enable)
            {
                SendMessage("OnEnable");
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake and OnEnable run here even on an inactive object, unlike Unity, which waits
            // until the object is activated.
            T c = new T { gameObject = this };
            components.Add(c);
            call(c, "Awake", null);
            call(c, "OnEnable", null);
            return c;
        }

        public void SendMessage(string method, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                call(c, method, value == null ? null : new[] { value });
            }
        }

        static void call(Component c, string method, object[] args)
        {
            c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(c, args);
        }

        public static GameObject Find(string name)
        {
            // Finds inactive objects too, unlike Unity, which returns only active ones.
            return scene.Find(g => g.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public new string name => gameObject.name;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            // Runs the whole routine at once, unlike Unity, which resumes it across frames after
            // each yield.
            while (routine.MoveNext())
            {
            }
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        public Vector3 localScale = Vector3.one;
        List<Transform> children = new List<Transform>();

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public static Vector3 zero => new Vector3();
        public static Vector3 one => new Vector3 { x = 1, y = 1, z = 1 };
    }

    public struct Color
    {
        public float r, g, b;
    }

    public class Sprite : Object
    {
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            return values.GetValueOrDefault(key);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;

        public void SetNativeSize()
        {
        }
    }

    public class Text : Component
    {
        public string text;
        public Color color;
    }
}
