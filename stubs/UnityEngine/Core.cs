// Stand-in for the Unity engine (UnityEngine): PlayerPrefs in memory, Debug to the console,
// Application, Screen, Input, Resources (reading src/Resources; prefabs from PrefabData), assets and
// the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static bool isDebugBuild = true;
        public static readonly List<string> errors = new List<string>();

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            errors.Add(message + "");
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            LogError(exception);
        }
    }

    public enum RuntimePlatform { OSXEditor, IPhonePlayer, LinuxPlayer }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate = -1;
        public static readonly List<string> openedUrls = new List<string>();

        public static bool isEditor
        {
            get { return false; }
        }

        /// <summary>
        /// Unlike Unity, which opens the URL in the device's browser or matching app, this only
        /// records it in openedUrls.
        /// </summary>
        public static void OpenURL(string url)
        {
            openedUrls.Add(url);
        }
    }

    public static class Screen
    {
        public static int width = 720, height = 1280;
    }

    public static class Handheld
    {
        public static int vibrations;

        public static void Vibrate()
        {
            vibrations++;
        }
    }

    public enum KeyCode { None, Escape, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12 }

    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        /// <summary>
        /// A key counts as down for as long as the host keeps it in keysDown, not only for the one
        /// frame in which it was pressed as in Unity.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }
    }

    public class TextAsset : Object
    {
        public string text;

        public TextAsset()
        {
        }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type type)
        {
            string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
            string file = Directory.Exists(dir) ? Array.Find(Directory.GetFiles(dir), f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
            if (file == null) return null;
            if (type == typeof(TextAsset) || type == typeof(Object)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            if (type == typeof(GameObject) && file.EndsWith(".json")) return PrefabData.Load(file, Path.GetFileName(path));
            // Any other type gives a new, empty instance named after the file, with none of the
            // file's contents, where Unity would load the asset's data.
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture == null ? "" : texture.name };
        }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public byte[] data;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Unlike Unity, the bytes are not decoded: width and height keep the values given to the
        /// constructor, and any non-empty array counts as success.
        /// </summary>
        public bool LoadImage(byte[] bytes)
        {
            data = bytes;
            return bytes != null && bytes.Length > 0;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureScale = Vector2.one, mainTextureOffset;
        public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material(Material source)
        {
            color = source.color;
            mainTexture = source.mainTexture;
            mainTextureScale = source.mainTextureScale;
            mainTextureOffset = source.mainTextureOffset;
            foreach (var c in source.colors) colors[c.Key] = c.Value;
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        public Material()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class HideInInspector : Attribute
    {
    }

    public class PropertyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : PropertyAttribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }
}
