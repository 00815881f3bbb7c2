/*
 * Stand-in for the Unity engine, not the engine itself: only the members that this project calls,
 * so that its scripts build and run in plain .NET. Live objects form one scene, AddComponent runs
 * a component's Awake as the engine does, PlayerPrefs are kept in a file beside the program,
 * Resources.Load reads Resources/<path>.xml beside it, and Social keeps the scores it was given.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        private bool m_bDestroyed = false;

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> listFound = new List<Object>();
            // Only components are searched, so asking for GameObject finds nothing, unlike Unity,
            // which returns GameObjects too.
            foreach (GameObject go in GameObject.s_listScene)
                foreach (Component component in go.m_listComponent)
                    if (component && type.IsInstanceOfType(component))
                        listFound.Add(component);
            return listFound.ToArray();
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] arrFound = FindObjectsOfType(type);
            return 0 < arrFound.Length ? arrFound[0] : null;
        }

        // Loading a scene destroys nothing here, so every object already outlives it.
        public static void DontDestroyOnLoad(Object target) { }

        public static void Destroy(Object obj)
        {
            // Takes effect at once, whereas Unity finishes a destruction only after the current
            // frame.
            obj.m_bDestroyed = true;
            if (obj is GameObject go)
            {
                GameObject.s_listScene.Remove(go);
                // Objects parented under this one stay in the scene, unlike Unity, which destroys
                // the whole hierarchy.
                foreach (Component component in go.m_listComponent)
                    component.m_bDestroyed = true;
            }
        }

        // As in the engine, a destroyed object tests false and compares equal to null.
        public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && !obj.m_bDestroyed; }
        public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> s_listScene = new List<GameObject>();
        internal List<Component> m_listComponent = new List<Component>();
        public string name;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            s_listScene.Add(this);
            transform = AddComponent(typeof(Transform)) as Transform;
        }

        public Component AddComponent(Type type)
        {
            // The component is registered on its object before its Awake runs, as in the engine.
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            m_listComponent.Add(component);
            MethodInfo awake = type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (awake != null)
                awake.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            return component;
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        private T GetComponent<T>() where T : Component
        {
            foreach (Component component in m_listComponent)
                if (component is T found)
                    return found;
            return null;
        }

        // The object's own components first, then those of every object under it.
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> listFound = new List<T>();
            foreach (Component component in m_listComponent)
                if (component is T found)
                    listFound.Add(found);
            foreach (Transform child in transform.m_listChild)
                listFound.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return listFound.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        internal List<Transform> m_listChild = new List<Transform>();
        private Transform m_parent;

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                if (m_parent)
                    m_parent.m_listChild.Remove(this);
                m_parent = value;
                if (value)
                    value.m_listChild.Add(this);
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            // Only .xml files beside the program are found; Unity loads assets of any supported
            // kind from the project's Resources folders.
            string strFile = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
            if (!File.Exists(strFile))
                return null;
            return new TextAsset { text = File.ReadAllText(strFile) };
        }

        public static void UnloadUnusedAssets() { }
    }

    public static class PlayerPrefs
    {
        private static readonly string s_strFile = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        private static Dictionary<string, string> s_dicPrefs = File.Exists(s_strFile)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(s_strFile))
            : new Dictionary<string, string>();

        public static bool HasKey(string key) { return s_dicPrefs.ContainsKey(key); }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return s_dicPrefs.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            s_dicPrefs[key] = value;
            // The file is rewritten on every change; Unity writes to disk on PlayerPrefs.Save or
            // on quit.
            File.WriteAllText(s_strFile, JsonSerializer.Serialize(s_dicPrefs));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            // All values are kept as text, so a numeric string reads as an int; Unity keeps types
            // apart, giving the default across types.
            return int.TryParse(GetString(key), out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            float value;
            return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static void SetFloat(string key, float value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static void DeleteAll()
        {
            s_dicPrefs.Clear();
            File.Delete(s_strFile);
        }
    }

    public static class Random
    {
        private static System.Random s_random = new System.Random();

        // The upper bound is excluded.
        public static int Range(int min, int max) { return s_random.Next(min, max); }

        /// <summary>
        /// max is never returned, while Unity's float Range includes it.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Component
    {
        public bool loop;
        public bool isPlaying;

        /// <summary>
        /// isPlaying turns true with no clip set; in Unity it is read-only and stays false while
        /// nothing plays.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AsyncOperation
    {
        public bool isDone = true;
    }

    public static class Application
    {
        public static string loadedLevelName = string.Empty;

        public static void LoadLevel(string name)
        {
            // Only the name is kept; no object is destroyed, unlike Unity, which removes those not
            // marked DontDestroyOnLoad.
            loadedLevelName = name;
            Debug.Log("Scene loaded: " + name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return new AsyncOperation();
        }
    }

    // Leaderboards: keeps the last score reported to each board.
    public static class Social
    {
        public static Dictionary<string, long> reportedScores = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            reportedScores[board] = score;
            Debug.Log("Leaderboard " + board + ": " + score);
            if (callback != null)
                callback(true);
        }
    }
}
