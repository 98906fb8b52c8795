// Stand-in for the Unity engine (not Unity's code): renderers, sound, particles, animator, camera,
// 2D physics, UI and the audio mixer, as plain state the host can read. Nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Shader : Object {
        public static Shader Find(string name) {
            return new Shader { name = name };
        }
    }

    public class Material : Object {
        public Shader shader;
        Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value) {
            colors[name] = value;
        }
        public Color GetColor(string name) {
            Color c;
            return colors.TryGetValue(name, out c) ? c : Color.black;
        }
    }

    public class Renderer : Behaviour {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer {
    }

    public class LineRenderer : Renderer {
        public Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) {
            positions[index] = position;
        }
    }

    public class ParticleSystem : Component {
        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
        }
        public void Stop() {
            isPlaying = false;
        }
    }

    public class AudioSource : Behaviour {
        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
        }
        public void Stop() {
            isPlaying = false;
        }
    }

    public class Animator : Behaviour {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) {
            bools[name] = value;
        }
        public bool GetBool(string name) {
            bool v;
            return bools.TryGetValue(name, out v) && v;
        }
    }

    public class Camera : Behaviour {
        public static Camera main {
            // This takes the first camera on any active object, with no tag or enabled check;
            // Unity's Camera.main gives the first enabled camera tagged MainCamera.
            get { Camera[] c = FindObjectsOfType<Camera>(); return c.Length > 0 ? c[0] : null; }
        }
        /// <summary>
        /// Screen and world share one plane here.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) {
            return position;
        }
    }

    public class Collider2D : Behaviour {
    }

    public class CircleCollider2D : Collider2D {
        public float radius = 0.5f;
    }

    public struct RaycastHit2D {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D {
        /// <summary>
        /// The nearest enabled circle on the ray among active scene objects; the radius scales with
        /// the collider's transform.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
            RaycastHit2D hit = new RaycastHit2D();
            float len = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            float best = float.MaxValue;
            if (len == 0) return hit;
            float dx = direction.x / len, dy = direction.y / len;
            foreach (CircleCollider2D c in Object.FindObjectsOfType<CircleCollider2D>()) {
                Vector2 s = c.transform.position;
                // Only the collider's own x scale counts here, with no parent scale or offset;
                // Unity scales the radius by the larger of the world x and y scales.
                float r = c.radius * Math.Abs(c.transform.localScale.x);
                float ox = origin.x - s.x, oy = origin.y - s.y;
                float b = ox * dx + oy * dy, cc = ox * ox + oy * oy - r * r, disc = b * b - cc;
                if (!c.enabled || disc < 0) continue;
                float t = cc <= 0 ? 0 : -b - (float)Math.Sqrt(disc);
                if (t < 0 || t >= best) continue;
                best = t;
                hit.collider = c;
                hit.point = new Vector2(origin.x + dx * t, origin.y + dy * t);
            }
            return hit;
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text;
        public Color color = Color.white;
    }

    public class Image : Behaviour {
        public Color color = Color.white;
    }
}

namespace UnityEngine.Audio {
    /// <summary>
    /// Exposed mixer parameters, in dB.
    /// </summary>
    public class AudioMixer : Object {
        Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value) {
            values[name] = value;
            return true;
        }
        public bool GetFloat(string name, out float value) {
            return values.TryGetValue(name, out value);
        }
    }
}

namespace UnityEngine.SceneManagement {
}
