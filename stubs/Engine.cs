// Stand-in for the game engine (UnityEngine): objects, components, the hierarchy, messages,
// coroutines and the frame loop, small and plain but really computed. Not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    public class Object
    {
        static int nextId;
        int id = ++nextId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }
        public int GetInstanceID() => id;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object ob ? this == ob : o == null && !this;
        public override int GetHashCode() => id;

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (obj) Host.destroys.Add((obj, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // The whole root tree is kept here even when a child makes the call, while Unity
            // applies DontDestroyOnLoad only to root objects and components on them.
            if (go) go.transform.root.gameObject.keep = true;
        }

        public static Object[] FindObjectsOfType(Type type) =>
            Host.Live().SelectMany(g => g.comps).Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray<Object>();

        /// <summary>A deep copy of the object with its children and components, placed in the scene.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Copy(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.rotation = rotation;
            copy.transform.position = position;
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                Relink(c, map);
            foreach (var g in map.Values.OfType<GameObject>()) { g.inScene = true; Host.scene.Add(g); }
            // Only Awake is called on the copies, with no OnEnable, while Unity's Instantiate also
            // sends OnEnable to each enabled script on an active copy.
            foreach (var m in map.Values.OfType<MonoBehaviour>()) if (m.gameObject.active) Host.Call(m, "Awake");
            return map[original];
        }

        static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, false) { tag = src.tag, layer = src.layer, active = src.active };
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.position = src.transform.position;
            g.transform.rotation = src.transform.rotation;
            foreach (var c in src.comps.Where(c => !(c is Transform) && !c.destroyed))
            {
                var k = (Component)c.MemberwiseClone();
                ((Object)k).id = ++nextId;
                k.OnCopy();
                g.comps.Add(k);
                map[c] = k;
            }
            foreach (var child in src.transform.kids.ToList())
                Copy(child.gameObject, map).transform.parent = g.transform;
            return g;
        }

        static void Relink(object o, Dictionary<Object, Object> map)
        {
            for (var t = o.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(o);
                    if (v is Object ov && map.TryGetValue(ov, out var nv)) f.SetValue(o, nv);
                    else if (v is Object[] arr && arr.Any(e => e is object && map.ContainsKey(e)))
                    {
                        var na = (Object[])arr.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na[i] is object && map.TryGetValue(na[i], out var ne)) na[i] = ne;
                        f.SetValue(o, na);
                    }
                }
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal virtual void OnCopy() { }

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public Animation animation => go.animation;
        public AudioSource audio => go.audio;
        public Light light => go.light;
        public Rigidbody rigidbody => go.rigidbody;
        public Collider collider => go.collider;
        public ParticleEmitter particleEmitter => go.particleEmitter;

        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponent<T>() where T : Component => go.GetComponent<T>();
        public Component GetComponent(string type) => go.GetComponent(type);
        public Component GetComponentInChildren(Type type) => go.GetComponentInChildren(type);

        public void SendMessage(string m) => go.SendMessage(m);
        public void SendMessage(string m, float v) => go.SendMessage(m, (object)v);
        public void SendMessage(string m, object v, SendMessageOptions o) => go.SendMessage(m, v, o);
        public void BroadcastMessage(string m) => go.BroadcastMessage(m);
        public void BroadcastMessage(string m, object v) => go.BroadcastMessage(m, v);
        public void SendMessageUpwards(string m) => go.SendMessageUpwards(m);
        public void SendMessageUpwards(string m, object v, SendMessageOptions o) => go.SendMessageUpwards(m, v, o);
        public void SendMessageUpwards(string m, SendMessageOptions o) => go.SendMessageUpwards(m, o);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so turning a script off or on sends no OnDisable or OnEnable,
        /// unlike Unity's enabled property. A disabled script only drops out of the Start, Update,
        /// LateUpdate, OnGUI and gizmo calls that Host makes.
        /// </summary>
        public bool enabled = true;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitFor;
        internal float until;
        internal int frame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal override void OnCopy() => started = false;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(c);
            Host.Advance(c);
            return c;
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null, false);
        public Coroutine StartCoroutine(string methodName, object value) => StartCoroutine(methodName, value, true);
        Coroutine StartCoroutine(string methodName, object value, bool hasValue)
        {
            var m = Host.Method(GetType(), methodName);
            var args = m.GetParameters().Length == 1 && hasValue ? new[] { Host.Convert(value, m.GetParameters()[0].ParameterType) } : null;
            return StartCoroutine((IEnumerator)m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null));
        }

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool inScene, keep;
        readonly Transform own;
        public string tag = "Untagged";
        public int layer;
        /// <summary>
        /// This is a plain field, so changing it sends no OnEnable or OnDisable to the object's
        /// scripts, unlike Unity, whose active setter sends them.
        /// </summary>
        public bool active = true;

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool place)
        {
            this.name = name;
            own = new Transform { go = this };
            comps.Add(own);
            if (place) { inScene = true; Host.scene.Add(this); }
        }

        public Transform transform => own;
        public GameObject gameObject => this;
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Light light => GetComponent<Light>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (var k in own.kids) k.gameObject.SetActiveRecursively(state);
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!GetComponent(r.type)) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type);
            c.go = this;
            comps.Add(c);
            // Only Awake runs here, while Unity also sends OnEnable to a newly added enabled
            // script on an active object.
            if (inScene && active && c is MonoBehaviour m) Host.Call(m, "Awake");
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => comps.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(string type) => comps.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
        public Component GetComponentInChildren(Type type) =>
            active && GetComponent(type) is Component c ? c
            : own.kids.Select(k => k.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c is object);

        /// <summary>By name anywhere, or by path "A/B": a B whose parent is an A. Active objects only.</summary>
        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            return Host.Live().FirstOrDefault(g =>
            {
                var t = g.transform;
                for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                    if (t is null || t.name != parts[i]) return false;
                return true;
            });
        }

        /// <summary>
        /// A tag that no object carries gives null here, even when the tag was never defined, while
        /// Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Host.Live().FirstOrDefault(g => g.tag == tag);

        public void SendMessage(string m) => Host.Send(new[] { this }, m, null, false, true);
        public void SendMessage(string m, object v) => Host.Send(new[] { this }, m, v, true, true);
        public void SendMessage(string m, object v, SendMessageOptions o) => Host.Send(new[] { this }, m, v, true, o == 0);
        public void BroadcastMessage(string m) => Host.Send(Tree(), m, null, false, true);
        public void BroadcastMessage(string m, object v) => Host.Send(Tree(), m, v, true, true);
        public void SendMessageUpwards(string m) => Host.Send(Up(), m, null, false, true);
        public void SendMessageUpwards(string m, object v, SendMessageOptions o) => Host.Send(Up(), m, v, true, o == 0);
        public void SendMessageUpwards(string m, SendMessageOptions o) => Host.Send(Up(), m, null, false, o == 0);

        IEnumerable<GameObject> Tree() => new[] { this }.Concat(own.kids.ToList().SelectMany(k => k.gameObject.Tree()));
        IEnumerable<GameObject> Up() { for (var t = own; t is object; t = t.parent) yield return t.gameObject; }
    }

    public class Transform : Component, IEnumerable
    {
        Transform up;
        internal readonly List<Transform> kids = new List<Transform>();
        Vector3 pos;
        Quaternion rot = Quaternion.identity;

        /// <summary>World position; children move with it.</summary>
        public Vector3 position
        {
            get => pos;
            set { var d = value - pos; pos = value; foreach (var k in kids) k.position += d; }
        }

        /// <summary>World rotation; children turn with it about this position.</summary>
        public Quaternion rotation
        {
            get => rot;
            set
            {
                var d = value * Quaternion.Inverse(rot);
                rot = value;
                foreach (var k in kids) k.Turn(pos, d);
            }
        }

        void Turn(Vector3 pivot, Quaternion d)
        {
            position = pivot + d * (pos - pivot);
            rotation = d * rot;
        }

        public Vector3 eulerAngles { get => rot.eulerAngles; set => rotation = Quaternion.Euler(value); }

        /// <summary>Setting the parent keeps the world pose.</summary>
        public Transform parent
        {
            get => up;
            set { up?.kids.Remove(this); up = value; value?.kids.Add(this); }
        }

        public Transform root => up is null ? this : up.root;
        public int childCount => kids.Count;
        public Transform GetChild(int index) => kids[index];
        public Transform Find(string name)
        {
            var t = this;
            foreach (var part in name.Split('/'))
                if ((t = t?.kids.FirstOrDefault(k => k.name == part)) is null) return null;
            return t;
        }
        public IEnumerator GetEnumerator() => kids.ToList().GetEnumerator();
        public Vector3 TransformDirection(Vector3 direction) => rot * direction;
        public void Translate(float x, float y, float z) => position += rot * new Vector3(x, y, z);
        public void Rotate(float x, float y, float z) => rotation = rot * Quaternion.Euler(x, y, z);
        public void DetachChildren() { foreach (var k in kids.ToList()) k.parent = null; }
    }

    /// <summary>
    /// Host controls of the stand-in: the frame loop, input, clicks, what a frame drew and what
    /// was printed, registered levels, prefabs and a full reset. Used by the example and the tests.
    /// </summary>
    public static class Host
    {
        public const float FrameTime = 0.02f;
        public sealed class Drawn
        {
            public string kind, text;
            public Rect rect;
            public override string ToString() => kind + " \"" + text + "\" " + rect;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        internal static string pendingLevel;
        internal static Vector2? click;
        internal static List<Drawn> drawing = new List<Drawn>();
        internal static int frame;

        /// <summary>What the last frame drew.</summary>
        public static List<Drawn> Draws { get; private set; } = new List<Drawn>();
        /// <summary>Every line printed: logs, sounds, level loads, external calls, URLs.</summary>
        public static readonly List<string> Printed = new List<string>();
        /// <summary>Rays drawn by the last gizmo pass.</summary>
        public static readonly List<(Vector3 from, Vector3 direction, Color color)> Rays = new List<(Vector3, Vector3, Color)>();
        public static Action<string> Output;

        public static void RegisterLevel(string name, Action build) => levels[name] = build;

        public static void Reset()
        {
            foreach (var g in scene.ToList()) Kill(g);
            scene.Clear(); destroys.Clear(); coroutines.Clear(); invokes.Clear(); levels.Clear();
            Draws = new List<Drawn>(); Printed.Clear(); Rays.Clear();
            pendingLevel = null; click = null; frame = 0;
            Time.time = 0; Time.deltaTime = FrameTime;
            Input.Clear(); PlayerPrefs.data.Clear(); PlayerPrefs.file = null;
            Application.loadedLevelName = ""; Screen.lockCursor = false;
            RenderSettings.ambientLight = Color.gray;
            GUI.skin = null; GUI.matrix = Matrix4x4.identity;
            Physics.ignored.Clear(); Physics.touching.Clear();
            Random.rng = new System.Random(1);
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>Takes a built object and its children out of the scene: a prefab to instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.inScene = false;
            scene.Remove(go);
            foreach (var k in go.transform.kids) Prefab(k.gameObject);
            return go;
        }

        public static void Press(string name) => Input.Press(name);
        public static void Release(string name) => Input.Release(name);
        public static void Tap(string name) { Press(name); Step(); Release(name); Step(); }
        /// <summary>A click at a screen point, taken by the first GUI button under it next frame.</summary>
        public static void Click(float x, float y) => click = new Vector2(x, y);
        public static void UsePrefsFile(string path) => PlayerPrefs.Load(path);

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Step();
        }

        /// <summary>One frame: Start, physics, Update, coroutines, Invoke, LateUpdate, OnGUI, then destroys and a level load.</summary>
        public static void Step()
        {
            frame++;
            Time.deltaTime = FrameTime;
            Time.time = (float)(frame * (double)FrameTime);
            for (int pass = 0; pass < 10; pass++)
            {
                var fresh = Scripts().Where(b => !b.started).ToList();
                if (fresh.Count == 0) break;
                foreach (var b in fresh) { b.started = true; Call(b, "Start"); }
            }
            Physics.Step();
            foreach (var b in Scripts().Where(b => b.started)) Call(b, "Update");
            foreach (var c in coroutines.ToList())
            {
                if (c.done) continue;
                if (!c.owner || !c.owner.gameObject.active) { c.done = true; continue; }
                bool ready = c.frame < frame && (c.waitFor is Coroutine w ? w.done : !(c.waitFor is WaitForSeconds) || Time.time >= c.until);
                if (ready) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var inv in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(inv);
                if (inv.owner) Call(inv.owner, inv.method);
            }
            foreach (var b in Scripts().Where(b => b.started)) Call(b, "LateUpdate");
            drawing = new List<Drawn>();
            GUI.matrix = Matrix4x4.identity;
            foreach (var b in Scripts().Where(b => b.started)) Call(b, "OnGUI");
            Draws = drawing;
            click = null;
            foreach (var d in destroys.Where(d => d.at <= Time.time).ToList()) { destroys.Remove(d); Kill(d.obj); }
            if (pendingLevel != null)
            {
                var name = pendingLevel;
                pendingLevel = null;
                foreach (var g in scene.Where(g => g.transform.parent is null && !g.keep).ToList()) Kill(g);
                Application.loadedLevelName = name;
                Print("level: " + name);
                if (levels.TryGetValue(name, out var build)) build();
            }
            Input.EndFrame();
        }

        /// <summary>Calls OnDrawGizmos on every script and OnDrawGizmosSelected on the selected object's scripts.</summary>
        public static void DrawGizmos(GameObject selected)
        {
            Rays.Clear();
            foreach (var b in Scripts())
            {
                Call(b, "OnDrawGizmos");
                if (b.gameObject == selected) Call(b, "OnDrawGizmosSelected");
            }
        }

        public static void Print(string line)
        {
            Printed.Add(line);
            Output?.Invoke(line);
        }

        internal static IEnumerable<GameObject> Live() => scene.Where(g => g.active && !g.destroyed).ToList();
        static List<MonoBehaviour> Scripts() => Live().SelectMany(g => g.comps.OfType<MonoBehaviour>()).Where(b => b.enabled && !b.destroyed).ToList();

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (var k in g.transform.kids.ToList()) Kill(k.gameObject);
                g.transform.parent = null;
                foreach (var c in g.comps) c.destroyed = true;
                scene.Remove(g);
            }
            else if (o is Component c) c.gameObject.comps.Remove(c);
            o.destroyed = true;
        }

        internal static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
                c.waitFor = c.routine.Current;
                c.frame = frame;
                if (c.waitFor is WaitForSeconds w) c.until = Time.time + w.seconds;
            }
            catch (Exception e) { c.done = true; LogException(e); }
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Method(Type t, string name)
        {
            if (!methods.TryGetValue((t, name), out var m))
            {
                for (var k = t; m == null && k != typeof(MonoBehaviour); k = k.BaseType)
                    m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(t, name)] = m;
            }
            return m;
        }

        /// <summary>Calls a script's method by name, as the engine does; a returned IEnumerator runs as a coroutine.</summary>
        internal static bool Call(MonoBehaviour b, string name, object value = null, bool hasValue = false)
        {
            var m = Method(b.GetType(), name);
            if (m == null) return false;
            var ps = m.GetParameters();
            if (ps.Length == 1 && !hasValue)
            {
                Debug.LogError("Failed to call function " + name + " of class " + b.GetType().Name + ": it requires 1 parameter.");
                return true;
            }
            try
            {
                var r = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, ps.Length == 1 ? new[] { Convert(value, ps[0].ParameterType) } : null, null);
                if (r is IEnumerator e) b.StartCoroutine(e);
            }
            catch (Exception e) { LogException(e); }
            return true;
        }

        internal static void Send(IEnumerable<GameObject> targets, string m, object v, bool hasValue, bool require)
        {
            bool any = false;
            foreach (var g in targets.ToList())
                if (g.active && !g.destroyed)
                    foreach (var b in g.comps.OfType<MonoBehaviour>().ToList())
                        any |= Call(b, m, v, hasValue);
            if (!any && require) Debug.LogError("SendMessage " + m + " has no receiver!");
        }

        internal static object Convert(object v, Type t)
        {
            if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(v)) return v;
            if (v is IConvertible && (t.IsPrimitive || t == typeof(string) || t == typeof(decimal)))
                return System.Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
            return v;
        }

        static void LogException(Exception e) => Print("exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
    }
}
