// Stand-in for the Unity engine's components and services: camera, screen, input, colliders, the state of
// drawing and sound (nothing is drawn or heard), PlayerPrefs, Resources and Application.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // Orthographic only.
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        float HalfWidth => orthographicSize * Screen.width / Screen.height;

        /// <summary>
        /// Uses only the camera's position and ignores its rotation, as does WorldToScreenPoint,
        /// whereas Unity maps points through the camera's full transform.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (2 * p.x - 1) * HalfWidth, c.y + (2 * p.y - 1) * orthographicSize, c.z + p.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(((p.x - c.x) / HalfWidth + 1) / 2 * Screen.width, ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
        }
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = Vector3.one;
    }

    public class CapsuleCollider : Collider { }

    public struct Bounds
    {
        public Vector3 center, size;
    }

    public class Renderer : Component
    {
        /// <summary>
        /// A box of the transform's position and lossy scale, as if every mesh were a unit cube;
        /// Unity's bounds enclose the actual mesh or sprite.
        /// </summary>
        public Bounds bounds => new Bounds { center = transform.position, size = transform.lossyScale };
    }

    public class Material
    {
        public Vector2 offset;
        public void SetTextureOffset(string name, Vector2 value) => offset = value;
    }

    public class MeshRenderer : Renderer
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Sprite : Object { }

    public class Light : Component
    {
        public float intensity = 1;
        public Color color = new Color(1, 1, 1);
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public float startSpeed = 5;
        float duration = 5;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public MainModule main => new MainModule(this);

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            public float duration { get => system.duration; set => system.duration = value; }
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    // Files under Resources beside the program, found by path whatever their extension.
    public static class Resources
    {
        public static Object Load(string path)
        {
            var full = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
            var folder = Path.GetDirectoryName(full);
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { name = Path.GetFileName(full), text = File.ReadAllText(file) };
        }
        /// <summary>
        /// Every match is read as a TextAsset, so asking for another type, such as Sprite, gives
        /// null here, unlike Unity.
        /// </summary>
        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    public static class Application
    {
        public static string dataPath => System.AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
    }

    // Kept in a file beside the program, so progress lasts from one run to the next.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> prefs;
        static Dictionary<string, string> All => prefs ??= File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => All.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            All.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static void DeleteAll() { All.Clear(); Save(); }

        /// <summary>
        /// Every change rewrites the file at once, whereas Unity writes PlayerPrefs on Save or when
        /// the application quits.
        /// </summary>
        static void Set(string key, string value) { All[key] = value; Save(); }
        static void Save() => File.WriteAllLines(file, All.Select(p => p.Key + "\t" + p.Value));
    }
}
