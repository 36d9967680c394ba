// Stand-in for the engine's services (UnityEngine): time, input, screen, application, saved
// prefs, logs, the immediate GUI (recorded), gizmos, art placeholders, animation, audio and
// lights. Plain and small, but computed. Not the real engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public sealed class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = Host.FrameTime;
    }

    public sealed class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        internal static void Press(string n) { if (held.Add(n)) down.Add(n); }
        internal static void Release(string n) { if (held.Remove(n)) up.Add(n); }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
        internal static void Clear() { held.Clear(); EndFrame(); }
        public static bool GetButton(string n) => held.Contains(n);
        public static bool GetButtonDown(string n) => down.Contains(n);
        public static bool GetButtonUp(string n) => up.Contains(n);
        /// <summary>
        /// Keys and buttons share one set here, so GetKeyDown and GetButtonDown answer the same
        /// name alike; in Unity buttons are virtual names mapped to keys.
        /// </summary>
        public static bool GetKeyDown(string n) => down.Contains(n);
        public static bool GetKeyUp(string n) => up.Contains(n);
    }

    public sealed class Screen
    {
        /// <summary>
        /// A fixed 800 by 600 screen, where Unity reports the real window size.
        /// </summary>
        public static int width => 800;
        public static int height => 600;
        public static bool lockCursor { get; set; }
    }

    public sealed class RenderSettings
    {
        public static Color ambientLight { get; set; } = Color.gray;
    }

    public sealed class Debug
    {
        public static void Log(object message) => Host.Print("log: " + message);
        public static void LogError(object message) => Host.Print("error: " + message);
    }

    public sealed class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>The level is built at the end of the frame, after every object not kept is destroyed.</summary>
        public static void LoadLevel(string name) => Host.pendingLevel = name;
        /// <summary>Stands in for a call into the web page: printed.</summary>
        public static void ExternalCall(string functionName, params object[] args) =>
            Host.Print("external: " + functionName + "(" + string.Join(", ", args) + ")");
        public static void OpenURL(string url) => Host.Print("url: " + url);
    }

    /// <summary>Ints and strings by key, 0 and "" when missing; kept in a file when the host names one.</summary>
    public sealed class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> data = new Dictionary<string, object>();
        internal static string file;

        public static int GetInt(string key) => data.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => data.TryGetValue(key, out var v) && v is string s ? s : "";
        /// <summary>
        /// Each set writes the file at once, while Unity keeps prefs in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        public static void SetInt(string key, int value) { data[key] = value; Save(); }
        public static void SetString(string key, string value) { data[key] = value; Save(); }

        static void Save()
        {
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(data));
        }

        internal static void Load(string path)
        {
            file = path;
            data.Clear();
            if (!File.Exists(path)) return;
            foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)))
                data[kv.Key] = kv.Value.ValueKind == JsonValueKind.Number ? kv.Value.GetInt32() : (object)kv.Value.GetString();
        }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class GUISkin : Object { }
    public class GUIStyle { }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    /// <summary>Records every draw of the frame (kind, text or texture name, rect); a button is true under a host click.</summary>
    public sealed class GUI
    {
        public static GUISkin skin { get; set; }
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        /// <summary>
        /// The rect is recorded as given, with GUI.matrix and the skin not applied, unlike Unity's
        /// drawing.
        /// </summary>
        internal static void Record(string kind, string text, Rect r) => Host.drawing.Add(new Host.Drawn { kind = kind, text = text, rect = r });
        public static void DrawTexture(Rect position, Texture image) => Record("texture", image ? image.name : null, position);
        public static void Box(Rect position, string text) => Record("box", text, position);
        /// <summary>
        /// The style argument is ignored, where Unity draws the box with it.
        /// </summary>
        public static void Box(Rect position, Texture image, GUIStyle style) => Record("box", image ? image.name : null, position);
        public static void Label(Rect position, string text) => Record("label", text, position);

        public static bool Button(Rect position, string text)
        {
            Record("button", text, position);
            if (Host.click is Vector2 p && position.Contains(p)) { Host.click = null; return true; }
            return false;
        }
    }

    public sealed class GUILayout
    {
        static readonly Stack<Rect> areas = new Stack<Rect>();
        public static void BeginArea(Rect screenRect) => areas.Push(screenRect);
        public static void EndArea() => areas.Pop();
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        public static void FlexibleSpace() { }
        /// <summary>
        /// Each layout box records the whole current area, or the full screen, since nothing is
        /// laid out; Unity places controls within the area.
        /// </summary>
        public static void Box(string text) => GUI.Record("box", text, areas.Count > 0 ? areas.Peek() : new Rect(0, 0, Screen.width, Screen.height));
    }

    public sealed class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivot)
        {
            float a = angle * MathF.PI / 180f, c = MathF.Cos(a), s = MathF.Sin(a);
            var r = new Matrix4x4 { m00 = c, m01 = -s, m10 = s, m11 = c, m03 = pivot.x - c * pivot.x + s * pivot.y, m13 = pivot.y - s * pivot.x - c * pivot.y };
            GUI.matrix = r * GUI.matrix;
        }
    }

    public sealed class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawRay(Vector3 from, Vector3 direction) => Host.Rays.Add((from, direction, color));
    }

    public sealed class AnimationState
    {
        internal Animation owner;
        internal bool playing;
        internal float start;
        public string name;
        public AnimationClip clip;
        public WrapMode wrapMode;
        public int layer;
        public float speed = 1f;
        public float length => clip.length;
        internal bool Running => playing && ((wrapMode == WrapMode.Default ? owner.wrapMode : wrapMode) is WrapMode.Loop or WrapMode.PingPong or WrapMode.ClampForever
                                             || (Time.time - start) * speed < length);
    }

    /// <summary>Clips by name with a length; a clip that plays once ends after length / speed.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public WrapMode wrapMode;

        internal override void OnCopy() => states = states.ToDictionary(kv => kv.Key, kv => new AnimationState
        {
            owner = this, name = kv.Key, clip = kv.Value.clip, wrapMode = kv.Value.wrapMode, layer = kv.Value.layer, speed = kv.Value.speed,
        });

        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;
        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { owner = this, name = newName, clip = clip };

        public void Play(string name)
        {
            var s = states[name];
            foreach (var o in states.Values) if (o != s && o.layer == s.layer) o.playing = false;
            if (!s.Running) { s.playing = true; s.start = Time.time; }
        }
        public void CrossFade(string name) => Play(name);
        /// <summary>
        /// No blending: the clip starts at once, where Unity fades it in over fadeLength seconds.
        /// </summary>
        public void CrossFade(string name, float fadeLength) => Play(name);
        public void Stop() { foreach (var s in states.Values) s.playing = false; }
        public void Stop(string name) => states[name].playing = false;
        public void Rewind(string name) => states[name].start = Time.time;
        public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && s.Running;
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        float start;
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;

        public void Play()
        {
            playing = true;
            start = Time.time;
            Host.Print("sound: " + (clip ? clip.name : "none"));
        }
        public void Stop() => playing = false;
        public bool isPlaying => playing && clip && (loop || Time.time - start < clip.length);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) =>
            Host.Print("sound: " + (clip ? clip.name : "none") + " at " + position);
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }
}
