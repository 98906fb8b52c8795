// Stand-in for the Unity engine (not Unity's code): objects, components, the transform tree,
// coroutines and the frame loop, with only what the game's scripts call. Engine is for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        static bool IsNull(Object o) {
            return (object)o == null || o.destroyed;
        }
        public static bool operator ==(Object a, Object b) {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }
        public override bool Equals(object o) {
            return o is Object && this == (Object)o;
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        internal Object MemberwiseCloneOf() {
            return (Object)MemberwiseClone();
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            // The rotation argument is ignored and the copy gets angle 0, and only a GameObject
            // can be copied; Unity applies the given rotation and also clones components.
            return Engine.Copy((GameObject)original, position);
        }
        public static void Destroy(Object obj, float t = 0) {
            Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        public static T[] FindObjectsOfType<T>() {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object {
        public Transform transform;
        public bool activeSelf { get; private set; }
        internal List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }
        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value) {
            // Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
            // behaviours.
            activeSelf = value;
        }
        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            // Unity runs Awake inside AddComponent on an active object. Here, before the first
            // Engine.Frame, the call waits for that frame, and on an object outside the scene,
            // such as a prefab, it waits for Copy.
            if (Engine.running && Engine.objects.Contains(this)) Engine.Awake(c);
            return c;
        }
        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }
        public T GetComponentInChildren<T>() {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }
        /// <summary>
        /// The object called on is always searched; a child whose own flag is off is skipped with
        /// its children unless includeInactive is set.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
            IEnumerable<T> found = components.OfType<T>();
            foreach (Transform child in transform.children) {
                if (includeInactive || child.gameObject.activeSelf) found = found.Concat(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            }
            return found.ToArray();
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform {
            get { return gameObject.transform; }
        }
        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) {
            Engine.Coroutine c = new Engine.Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            c.Step();
        }
        public void StopCoroutine(IEnumerator routine) {
            Engine.coroutines.RemoveAll(c => c.routine == routine);
        }
    }

    public class WaitForSeconds {
        internal float seconds;
        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime {
        internal float seconds;
        public WaitForSecondsRealtime(float seconds) {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// 2D transform: a local position and a local angle about z, relative to the parent.
    /// </summary>
    public class Transform : Component {
        Vector3 localPosition;
        float localAngle;
        Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);

        float Angle {
            get { return (parentT == null ? 0 : parentT.Angle) + localAngle; }
        }
        public Vector3 position {
            get {
                if (parentT == null) return localPosition;
                Vector3 p = parentT.position;
                double a = parentT.Angle * Math.PI / 180;
                // The parent's scale is not applied to the child's offset here, unlike Unity.
                return new Vector3(p.x + (float)(Math.Cos(a) * localPosition.x - Math.Sin(a) * localPosition.y),
                    p.y + (float)(Math.Sin(a) * localPosition.x + Math.Cos(a) * localPosition.y), p.z + localPosition.z);
            }
            set {
                if (parentT == null) { localPosition = value; return; }
                Vector3 d = value - parentT.position;
                double a = -parentT.Angle * Math.PI / 180;
                localPosition = new Vector3((float)(Math.Cos(a) * d.x - Math.Sin(a) * d.y), (float)(Math.Sin(a) * d.x + Math.Cos(a) * d.y), d.z);
            }
        }
        public Vector3 eulerAngles {
            get { return new Vector3(0, 0, ((Angle % 360) + 360) % 360); }
            set { localAngle = value.z - (parentT == null ? 0 : parentT.Angle); }
        }
        public Vector3 forward {
            get { return Vector3.forward; }
        }
        public void Rotate(Vector3 eulers) {
            localAngle += eulers.z;
        }
        /// <summary>
        /// Setting the parent keeps the world position and angle.
        /// </summary>
        public Transform parent {
            get { return parentT; }
            set {
                Vector3 p = position;
                float a = Angle;
                if (parentT != null) parentT.children.Remove(this);
                parentT = value;
                if (value != null) value.children.Add(this);
                position = p;
                eulerAngles = new Vector3(0, 0, a);
            }
        }
    }

    /// <summary>
    /// The host's side of the stand-in: scene objects, the frame loop, pending destroys and touches.
    /// </summary>
    public static class Engine {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static bool running;
        internal static int frame;
        static Dictionary<string, Action<MonoBehaviour>> calls = new Dictionary<string, Action<MonoBehaviour>>();
        public static List<Touch> touches = new List<Touch>();

        /// <summary>
        /// Empties the scene and the clocks; PlayerPrefs are kept in prefsFile, Random is seeded.
        /// </summary>
        public static void Reset(string prefsFile, int seed) {
            objects.Clear(); coroutines.Clear(); destroys.Clear(); touches.Clear();
            running = false; frame = 0;
            Time.time = Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
            Screen.sleepTimeout = 0;
            PlayerPrefs.Load(prefsFile);
            Random.generator = new System.Random(seed);
        }

        /// <summary>
        /// Takes the object and its children out of the scene: a prefab, for Instantiate only.
        /// </summary>
        public static void Prefab(GameObject go) {
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
        }

        static IEnumerable<MonoBehaviour> Behaviours() {
            return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }

        static bool Live(MonoBehaviour b) {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Calls the behaviour's own Awake, Start or Update, found by name as the engine does.
        /// </summary>
        static void Call(MonoBehaviour b, string method) {
            string key = b.GetType().FullName + "." + method;
            Action<MonoBehaviour> call;
            if (!calls.TryGetValue(key, out call)) {
                MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                calls[key] = call = m == null ? null : (Action<MonoBehaviour>)(o => {
                    try { m.Invoke(o, null); }
                    catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                });
            }
            if (call != null) call(b);
        }

        internal static void Awake(Component c) {
            if (c is MonoBehaviour) Call((MonoBehaviour)c, "Awake");
        }

        /// <summary>
        /// One frame of dt seconds: clocks, the first frame's Awakes, pending Starts, Updates,
        /// coroutines whose wait is over, then due destroys.
        /// </summary>
        public static void Frame(float dt) {
            frame++;
            Time.realtimeSinceStartup += dt;
            Time.deltaTime = Time.smoothDeltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            if (!running) {
                running = true;
                foreach (MonoBehaviour b in Behaviours()) Awake(b);
            }
            foreach (MonoBehaviour b in Behaviours()) {
                if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
            }
            foreach (MonoBehaviour b in Behaviours()) {
                if (b.started && Live(b)) Call(b, "Update");
            }
            foreach (Coroutine c in coroutines.ToList()) {
                if (coroutines.Contains(c) && c.Due()) c.Step();
            }
            List<KeyValuePair<Object, float>> due = destroys.Where(d => d.Value <= Time.time).ToList();
            destroys.RemoveAll(d => d.Value <= Time.time);
            foreach (KeyValuePair<Object, float> d in due) DestroyNow(d.Key);
        }

        static void DestroyNow(Object o) {
            GameObject g = o as GameObject;
            o.destroyed = true;
            if ((object)g == null) {
                ((Component)o).gameObject.components.Remove((Component)o);
                return;
            }
            foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
            foreach (Component c in g.components) c.destroyed = true;
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            objects.Remove(g);
        }

        /// <summary>
        /// Instantiate: a deep copy of the tree, with references into the tree pointing at the copies,
        /// put in the scene at the given position; its Awakes run at once.
        /// </summary>
        internal static GameObject Copy(GameObject original, Vector3 position) {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            foreach (Object o in map.Values.ToList()) {
                for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType) {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        Object v = f.GetValue(o) as Object;
                        if ((object)v != null && map.ContainsKey(v)) f.SetValue(o, map[v]);
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.eulerAngles = Vector3.zero;
            if (running) {
                foreach (MonoBehaviour b in copy.GetComponentsInChildren<MonoBehaviour>(true)) Awake(b);
            }
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map) {
            GameObject copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.position = original.transform.position;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components) {
                if (c is Transform) continue;
                Component k = (Component)c.MemberwiseCloneOf();
                if (k is MonoBehaviour) ((MonoBehaviour)k).started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in original.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        internal class Coroutine {
            internal MonoBehaviour owner;
            internal IEnumerator routine;
            int afterFrame;
            float until;
            bool realtime;

            internal bool Due() {
                return frame > afterFrame && (realtime ? Time.realtimeSinceStartup : Time.time) >= until;
            }
            /// <summary>
            /// Runs the routine up to its next yield; it ends with its object or when stopped.
            /// </summary>
            internal void Step() {
                // A routine here ends only when its owner is destroyed or the routine is stopped;
                // Unity also stops it when the owner's GameObject is deactivated.
                if (owner == null || !routine.MoveNext()) { coroutines.Remove(this); return; }
                afterFrame = frame;
                object w = routine.Current;
                realtime = w is WaitForSecondsRealtime;
                // Any other yielded value, a nested IEnumerator included, waits one frame here,
                // while Unity runs a yielded IEnumerator as a nested routine first.
                until = realtime ? Time.realtimeSinceStartup + ((WaitForSecondsRealtime)w).seconds
                    : Time.time + (w is WaitForSeconds ? ((WaitForSeconds)w).seconds : 0);
            }
        }
    }
}
