// Stand-in for Unity's static services: Debug, Application, Time, Input, Screen, LayerMask, Resources, RenderSettings,
// and the inspector attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                // Unity builds this path from the company and product names; here it comes from
                // GAME_DATA_DIR or the local application data folder, and the folder is created on
                // every read.
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Catlandia");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string version
        {
            get { return (Assembly.GetEntryAssembly() ?? typeof(Application).Assembly).GetName().Version.ToString(); }
        }

        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Every frame lasts exactly 0.02 seconds here, whereas Unity's deltaTime is the measured
        /// length of the previous frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
    }

    public static class Input
    {
        internal static bool buttonDown;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only the left button (0) can ever be down here; Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && buttonDown; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080, whereas Unity reports the real size of the window or display.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public struct LayerMask
    {
        // Unity's built-in layers, then the project's own.
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "LayerTransition", "Jumping", "MinimapIcons", "Minimap Over Fog", "Level1", "Level2", "Level3", "Level4",
            "Walls", "Walls1" };

        public static int NameToLayer(string layerName) { return Array.IndexOf(layers, layerName); }

        public static string LayerToName(int layer) { return layer >= 0 && layer < layers.Length ? layers[layer] : ""; }
    }

    public static class RenderSettings
    {
        public static Color ambientLight = new Color(1, 1, 1);
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            Object found = Engine.LoadAsset(path);
            if (found != null) return found;
            // A missing sprite or sound under these folders gives a placeholder here, whereas
            // Unity returns null.
            if (path.StartsWith("Sprites/")) return Load<Sprite>(path);
            if (path.StartsWith("Sound/")) return Load<AudioClip>(path);
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            Object found = Engine.LoadAsset(path);
            if (found is GameObject go && typeof(Component).IsAssignableFrom(typeof(T))) return go.GetComponent<T>();
            if (found != null || !(typeof(T) == typeof(Sprite) || typeof(T) == typeof(AudioClip))) return found as T;
            Engine.Art(Path.GetDirectoryName(path), Path.GetFileName(path));
            return (T)(typeof(T) == typeof(Sprite) ? Engine.LoadAsset(path) : new AudioClip { name = Path.GetFileName(path) });
        }

        public static Object[] LoadAll(string path) { return Engine.LoadAllAssets(path); }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            return Engine.LoadAllAssets(path).Where(systemTypeInstance.IsInstanceOfType).ToArray();
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Engine.LoadAllAssets(path).OfType<T>().ToArray();
        }

        public static void UnloadUnusedAssets() { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }
}
