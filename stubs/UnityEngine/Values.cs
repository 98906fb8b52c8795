// Stand-in for the Unity engine (not Unity's code): value types, maths, time, saved prefs, input
// and settings, with only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) {
            float dx = target.x - current.x, dy = target.y - current.y;
            float d = (float)Math.Sqrt(dx * dx + dy * dy);
            if (d <= maxDistanceDelta || d == 0) return target;
            return new Vector2(current.x + dx / d * maxDistanceDelta, current.y + dy / d * maxDistanceDelta);
        }
        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }
        public static implicit operator Vector3(Vector2 v) {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3 {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public static readonly Vector3 forward = new Vector3(0, 0, 1);

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
        public static Vector3 operator *(Vector3 a, float d) {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public struct Quaternion {
        /// <summary>
        /// The identity here is just the default of a struct with no components, whereas Unity's
        /// identity is the rotation (0, 0, 0, 1).
        /// </summary>
        public static readonly Quaternion identity = new Quaternion();
    }

    public struct Color {
        public float r, g, b, a;
        public static readonly Color black = new Color(0, 0, 0), white = new Color(1, 1, 1), red = new Color(1, 0, 0),
            green = new Color(0, 1, 0), blue = new Color(0, 0, 1), cyan = new Color(0, 1, 1),
            yellow = new Color(1, 0.92f, 0.016f), grey = new Color(0.5f, 0.5f, 0.5f);

        public Color(float r, float g, float b, float a = 1) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf {
        public static int FloorToInt(float f) {
            return (int)Math.Floor(f);
        }
        public static int CeilToInt(float f) {
            return (int)Math.Ceiling(f);
        }
        public static float Clamp(float value, float min, float max) {
            return value < min ? min : value > max ? max : value;
        }
        public static float Clamp01(float value) {
            return Clamp(value, 0, 1);
        }
        public static float Abs(float f) {
            return Math.Abs(f);
        }
    }

    public static class Random {
        internal static System.Random generator = new System.Random();

        /// <summary>
        /// max is excluded.
        /// </summary>
        public static int Range(int min, int max) {
            return max <= min ? min : generator.Next(min, max);
        }
        /// <summary>
        /// Both ends are included.
        /// </summary>
        public static float Range(float min, float max) {
            return min + (float)(generator.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
        }
    }

    /// <summary>
    /// Scaled time (time, deltaTime) and unscaled real time, advanced by Engine.Frame.
    /// </summary>
    public static class Time {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen {
        /// <summary>
        /// A value set here is only stored, whereas in Unity it controls whether the device's
        /// screen dims.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class SleepTimeout {
        public const int NeverSleep = -1;
    }

    public static class QualitySettings {
        public static int vSyncCount;
    }

    /// <summary>
    /// This stub drops the header text and the range limits, whereas Unity's attributes keep them
    /// in public fields (header, min and max).
    /// </summary>
    public class HeaderAttribute : Attribute {
        public HeaderAttribute(string header) {
        }
    }

    public class RangeAttribute : Attribute {
        public RangeAttribute(float min, float max) {
        }
    }

    /// <summary>
    /// Saved ints, kept as "key=value" lines in a plain text file.
    /// </summary>
    public static class PlayerPrefs {
        static string file = "playerprefs.txt";
        static Dictionary<string, int> values;

        internal static void Load(string path) {
            file = path ?? file;
            values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('='))
                .ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
        }
        static void Save() {
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
        public static int GetInt(string key) {
            int v;
            return values.TryGetValue(key, out v) ? v : 0;
        }
        /// <summary>
        /// Each SetInt or DeleteAll rewrites the whole file at once, whereas Unity keeps changes in
        /// memory until PlayerPrefs.Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) {
            values[key] = value;
            Save();
        }
        public static void DeleteAll() {
            values.Clear();
            Save();
        }
    }

    public struct Touch {
        public Vector2 position;
    }

    /// <summary>
    /// The touches that the host reports in Engine.touches.
    /// </summary>
    public static class Input {
        public static int touchCount {
            get { return Engine.touches.Count; }
        }
        public static Touch GetTouch(int index) {
            return Engine.touches[index];
        }
    }
}
