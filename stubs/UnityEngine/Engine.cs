/*
 * Stand-in for the rest of the game engine's API (UnityEngine) that the scripts call: time, input
 * fed by the host, the application and its folders, resources as blank placeholders, logging,
 * yield instructions, local-file WWW, and the animation, audio, renderer, collider and camera
 * components, which keep their state and draw or play nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode { None, A, Space, Escape }

    public enum TouchPhase { Began, Moved }
    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        /// <summary>The host presses a key; scripts see it as down during the next frame.</summary>
        public static void Press(KeyCode key) { pending.Add(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
        internal static void StartFrame() { down.Clear(); down.UnionWith(pending); pending.Clear(); }
        internal static void Clear() { pending.Clear(); down.Clear(); }
    }

    public enum EventType { MouseDown, MouseUp, MouseDrag, Layout, Repaint }
    /// <summary>The GUI event being handled; with no GUI pass here there is none (Layout).</summary>
    public class Event
    {
        public static Event current { get; } = new Event();
        public EventType type = EventType.Layout;
        public Vector2 mousePosition;
    }

    public static class Screen
    {
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
    }

    public enum RuntimePlatform { IPhonePlayer, Android }

    public static class Application
    {
        /// <summary>Where the game keeps its data; the host sets it.</summary>
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-data");
        public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static RuntimePlatform platform { get { return RuntimePlatform.IPhonePlayer; } }
        public static void LoadLevel(string name) { Player.RequestScene(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return Player.RequestScene(name); }
        public static void Quit() { Player.QuitRequested = true; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
        /// <summary>Missing art: a blank placeholder prefab named after its path.</summary>
        public static Object Load(string path)
        {
            if (!loaded.TryGetValue(path, out GameObject prefab))
                loaded[path] = prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false) { placeholder = true };
            return prefab;
        }
        public static Object Load(string path, Type type) { return Load(path); }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    /// <summary>Reads local files only, at once.</summary>
    public class WWW
    {
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public string text { get { return bytes == null ? null : System.Text.Encoding.UTF8.GetString(bytes); } }
        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            try { bytes = File.ReadAllBytes(path); }
            catch (Exception e) { error = e.Message; }
        }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public enum WrapMode { Default, Once, Loop, PingPong, Clamp }
    public class AnimationClip : Object { public float length = Animation.ClipLength; }
    public class AnimationState
    {
        public float speed = 1f, time;
        public WrapMode wrapMode;
        public float length { get { return Animation.ClipLength; } }
    }

    /// <summary>Plays nothing: Play marks a named clip as playing for its length in game time.</summary>
    public class Animation : Behaviour
    {
        public const float ClipLength = 1f;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        float endTime;
        public AnimationClip clip = new AnimationClip();
        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
                return s;
            }
        }
        public bool Play(string name)
        {
            AnimationState s = this[name];
            playing = name;
            s.time = 0;
            endTime = Time.time + s.length / (s.speed <= 0 ? 1 : s.speed);
            return true;
        }
        public bool isPlaying { get { return playing != null && Time.time < endTime; } }
        public bool IsPlaying(string name) { return isPlaying && playing == name; }
    }

    public class AudioClip : Object { public float length = 1f; }
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip = new AudioClip();
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Renderer : Component { public bool enabled = true; }
    public class Shader : Object { }
    public struct Color { public float r, g, b, a; }
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        /// <summary>Perspective projection onto the screen: pixels, and the depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float f = (float)(Screen.height / 2.0 / Math.Tan(fieldOfView * Math.PI / 360));
            return new Vector3(Screen.width / 2f + f * v.x / v.z, Screen.height / 2f + f * v.y / v.z, v.z);
        }
    }
    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { }
}
