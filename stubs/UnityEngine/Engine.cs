// Stand-in for the Unity engine's saved prefs, settings, audio, textures, terrain, renderers and
// cameras, not the engine itself: there is no sound or graphics device, so each keeps what it was
// given for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Kept in memory for the run; a missing key reads as 0 or "".
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }
    }

    public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel = QualityLevel.Fantastic;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// The clips played, last one last.
        /// </summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    /// <summary>
    /// Coordinates out of range wrap around, as in the engine's default repeat mode.
    /// </summary>
    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            pixels[Index(x, y)] = color;
        }

        public Color GetPixel(int x, int y)
        {
            return pixels[Index(x, y)];
        }

        public Color[] GetPixels()
        {
            return (Color[])pixels.Clone();
        }

        int Index(int x, int y)
        {
            return (y % height + height) % height * width + (x % width + width) % width;
        }
    }

    public class Terrain : Component
    {
        public TerrainData terrainData;
    }

    public class TerrainData : Object
    {
        /// <summary>
        /// Heights in world units, [y, x], given by the host.
        /// </summary>
        public float[,] heights;

        /// <summary>
        /// Interpolates the grid bilinearly at x and y from 0 to 1.
        /// </summary>
        public float GetInterpolatedHeight(float x, float y)
        {
            int rows = heights.GetLength(0), columns = heights.GetLength(1);
            float fx = Math.Clamp(x, 0, 1) * (columns - 1), fy = Math.Clamp(y, 0, 1) * (rows - 1);
            int x0 = (int)fx, y0 = (int)fy;
            int x1 = Math.Min(x0 + 1, columns - 1), y1 = Math.Min(y0 + 1, rows - 1);
            float tx = fx - x0, ty = fy - y0;
            float near = heights[y0, x0] + (heights[y0, x1] - heights[y0, x0]) * tx;
            float far = heights[y1, x0] + (heights[y1, x1] - heights[y1, x0]) * tx;
            return near + (far - near) * ty;
        }
    }

    public class Material : Object
    {
        public int renderQueue = 2000;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    /// <summary>
    /// Its size is the screen's.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// The scene's first camera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in GameObject.scene)
                {
                    Camera camera = gameObject.GetComponent<Camera>();
                    if (camera != null) return camera;
                }
                return null;
            }
        }

        public float pixelWidth { get { return Screen.width; } }
        public float pixelHeight { get { return Screen.height; } }
    }
}
