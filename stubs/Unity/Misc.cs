// Stand-in for the Unity engine (no registry serves it): time, input, the log, the screen,
// layers, scene management, events and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt; time += dt;
        }
        internal static void Reset() { time = deltaTime = 0; frameCount = 0; }
    }

    /// <summary>The player's input; the start sets it from typed commands (stand-in setters).</summary>
    public static class Input
    {
        static readonly bool[] held = new bool[3], down = new bool[3];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButton(int b) => held[b];
        public static bool GetMouseButtonDown(int b) => down[b];
        /// <summary>
        /// An axis that was never set reads as 0, and a set value applies at once, whereas Unity
        /// throws an ArgumentException for an axis that is not set up and smooths keyboard axes.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0f;

        /// <summary>Stand-in: presses or releases a mouse button for the next frame.</summary>
        public static void SetMouseButton(int b, bool pressed)
        {
            if (pressed && !held[b]) down[b] = true;
            held[b] = pressed;
        }
        /// <summary>Stand-in: holds an axis at a value until it is set again.</summary>
        public static void SetAxis(string name, float value) => axes[name] = value;
        internal static void EndFrame() => Array.Clear(down, 0, 3);
        internal static void Reset() { EndFrame(); Array.Clear(held, 0, 3); axes.Clear(); mousePosition = Vector3.zero; }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.LogSink?.Invoke(Str(message));
        public static void LogWarning(object message) => Engine.LogSink?.Invoke("Warning: " + Str(message));
        public static void LogError(object message) { Engine.Errors.Add(Str(message)); Engine.LogSink?.Invoke("Error: " + Str(message)); }
        public static void LogException(Exception e) => LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        static string Str(object m) => m == null ? "Null" : m is float f ? f.ToString(System.Globalization.CultureInfo.InvariantCulture) : m.ToString();
    }

    public static class Gizmos
    {
        /// <summary>
        /// The colour given is dropped and DrawSphere draws nothing, while Unity draws gizmos in
        /// the editor's Scene view.
        /// </summary>
        public static Color color { set { } }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1920 by 1080 in this stub, while Unity reports the size of the
        /// actual game window.
        /// </summary>
        public static int width { get; } = 1920;
        public static int height { get; } = 1080;
        public static bool fullScreen { get; set; }
    }

    [Serializable]
    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>();
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
        /// <summary>Stand-in: a layer of the project's settings (the start declares them).</summary>
        public static void AddLayer(string name, int index) => layers[name] = index;
        public static int NameToLayer(string name) => layers.TryGetValue(name, out var i) ? i : -1;
        public static int GetMask(params string[] names)
        {
            int m = 0;
            foreach (var n in names) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }

    public class ScriptableObject : Object { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute(float h) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        internal SceneData data;
        internal Scene(SceneData d) { data = d; }
        public string name => data?.name;
        public GameObject[] GetRootGameObjects() => data?.roots.ToArray() ?? new GameObject[0];
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene(Engine.ActiveSceneData);
        public static void LoadScene(string name) => LoadScene(name, LoadSceneMode.Single);
        public static void LoadScene(string name, LoadSceneMode mode)
        {
            int i = Engine.buildScenes.FindIndex(s => s.name == name);
            if (i < 0) { Debug.LogError("Scene '" + name + "' is not in the build"); return; }
            Engine.QueueLoad(i);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke()
        {
            foreach (var l in listeners.ToList())
            {
                try { l(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}

namespace UnityEngine.Serialization { internal static class NamespaceHolder { } }
namespace UnityEngine.SocialPlatforms.Impl { internal static class NamespaceHolder { } }
namespace UnityEngine.Playables { internal static class NamespaceHolder { } }
