// Stand-in for the Unity engine (no registry serves it): renderers, sprites, materials, the
// camera, lights, particles, animators and audio. Nothing is drawn or played; each keeps what is
// set on it and advances on the simulated clock.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { public int width = 100, height = 100; }
    public class Texture2D : Texture
    {
        public Texture2D(int w, int h) { width = w; height = h; }
    }

    /// <summary>An image asset. Missing art is a blank placeholder of this type.</summary>
    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public float pixelsPerUnit = 100f;
        public Vector2 pivot;
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) =>
            new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture?.name ?? "" };
        /// <summary>Stand-in: a blank placeholder sprite of the given size in world units.</summary>
        public static Sprite Blank(string name, float width = 1, float height = 1) =>
            new Sprite { name = name, rect = new Rect(0, 0, width * 100, height * 100), pivot = new Vector2(0.5f, 0.5f) };
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source) { shader = source.shader; name = source.name; foreach (var p in source.props) props[p.Key] = p.Value; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetFloat(string n, float v) => props[n] = v;
        public float GetFloat(string n) => props.TryGetValue(n, out var v) && v is float f ? f : 0f;
        public void SetInt(string n, int v) => props[n] = (float)v;
        public int GetInt(string n) => (int)GetFloat(n);
        public void SetColor(string n, Color v) => props[n] = v;
        public Color GetColor(string n) => props.TryGetValue(n, out var v) && v is Color c ? c : Color.white;
        public bool HasProperty(string n) => props.ContainsKey(n);
    }

    public static class SortingLayer
    {
        static readonly List<string> names = new List<string> { "Default" };
        public static int NameToID(string name) { int i = names.IndexOf(name); if (i < 0) { names.Add(name); i = names.Count - 1; } return i; }
        public static string IDToName(int id) => id >= 0 && id < names.Count ? names[id] : "";
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        public int sortingLayerID;
        public int sortingOrder;
        public Material material
        {
            get { if (sharedMaterial != null && !ownsMaterial) { sharedMaterial = new Material(sharedMaterial); ownsMaterial = true; } return sharedMaterial; }
            set { sharedMaterial = value; ownsMaterial = false; }
        }
        bool ownsMaterial;
        public Material[] materials { get => new[] { material }; set => material = value.FirstOrDefault(); }
        public string sortingLayerName { get => SortingLayer.IDToName(sortingLayerID); set => sortingLayerID = SortingLayer.NameToID(value); }
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
        public Vector2 size = Vector2.one;
        public override Bounds bounds
        {
            get
            {
                var s = sprite != null ? sprite.bounds.size : Vector3.zero;
                return new Bounds(transform.position, Vector3.Scale(s, transform.lossyScale));
            }
        }
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f, farClipPlane = 1000f;
        public Color backgroundColor;
        public float aspect => (float)Screen.width / Screen.height;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public static Camera main => Engine.AllGameObjects(false).Where(g => g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            float h = orthographicSize, w = h * aspect;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * w, c.y + (p.y / Screen.height * 2 - 1) * h, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            float h = orthographicSize, w = h * aspect;
            return new Vector3(((p.x - c.x) / w + 1) / 2 * Screen.width, ((p.y - c.y) / h + 1) / 2 * Screen.height, p.z - c.z);
        }
    }

    public enum LightType { Spot, Directional, Point }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public float range = 10f;
        public Color color = Color.white;
        public LightType type = LightType.Point;
    }

    public class RuntimeAnimatorController : Object { }

    /// <summary>Keeps its parameters and the last state played; no clip is run.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;
        public string currentState { get; private set; }
        public readonly List<string> triggersFired = new List<string>();
        public void SetBool(string n, bool v) => parameters[n] = v;
        public bool GetBool(string n) => parameters.TryGetValue(n, out var v) && v is bool b && b;
        public void SetInteger(string n, int v) => parameters[n] = v;
        public int GetInteger(string n) => parameters.TryGetValue(n, out var v) && v is int i ? i : 0;
        public void SetFloat(string n, float v) => parameters[n] = v;
        public float GetFloat(string n) => parameters.TryGetValue(n, out var v) && v is float f ? f : 0f;
        public void SetTrigger(string n) { parameters[n] = true; triggersFired.Add(n); currentState = n; }
        public void ResetTrigger(string n) => parameters.Remove(n);
        public void Play(string state) => currentState = state;
        public void Play(string state, int layer) => currentState = state;
    }

    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }

    /// <summary>Emits on the simulated clock: alive while emitting and while the last particles live.</summary>
    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float v) { constant = v; }
            public static implicit operator MinMaxCurve(float v) => new MinMaxCurve(v);
        }
        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color c) { color = c; }
            public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c);
        }
        public struct MainModule
        {
            internal ParticleSystem ps;
            public float duration { get => ps.duration; set => ps.duration = value; }
            public bool loop { get => ps.loop; set => ps.loop = value; }
            public MinMaxCurve startLifetime { get => ps.startLifetime; set => ps.startLifetime = value.constant; }
            public MinMaxCurve startSize { get => ps.startSize; set => ps.startSize = value.constant; }
            public MinMaxGradient startColor { get => ps.startColor; set => ps.startColor = value.color; }
            public bool playOnAwake { get => ps.playOnAwake; set => ps.playOnAwake = value; }
            public int maxParticles { get => ps.maxParticles; set => ps.maxParticles = value; }
        }
        public struct EmissionModule
        {
            internal ParticleSystem ps;
            public bool enabled { get => ps.emissionEnabled; set => ps.emissionEnabled = value; }
            public MinMaxCurve rateOverTime { get => ps.rateOverTime; set => ps.rateOverTime = value.constant; }
            public float rateOverTimeMultiplier { get => ps.rateOverTime; set => ps.rateOverTime = value; }
        }
        public struct Particle
        {
            public Vector3 position, velocity;
            public Color32 startColor;
            public float startSize, remainingLifetime, startLifetime;
        }

        public float duration = 5f, startLifetime = 5f, startSize = 1f, rateOverTime = 10f;
        public Color startColor = Color.white;
        public bool loop = true, playOnAwake = true, emissionEnabled = true;
        public int maxParticles = 1000;
        [NonSerialized] bool emitting, paused;
        [NonSerialized] float playedAt, stoppedAt = float.NegativeInfinity, emitAccumulator;
        [NonSerialized] internal List<Particle> particles = new List<Particle>();

        public MainModule main => new MainModule { ps = this };
        public EmissionModule emission => new EmissionModule { ps = this };
        public bool isPlaying => emitting && !paused;
        public bool isEmitting => emitting;
        public bool isStopped => !emitting && particles.Count == 0;
        public bool isPaused => paused;
        public int particleCount => particles.Count;
        public float time => emitting ? Time.time - playedAt : 0f;

        // Each time its object becomes active, a system that plays on awake starts again.
        internal override void EngineAwake() { if (playOnAwake) { Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear); Play(); } }
        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            if (!emitting) { playedAt = Time.time; emitAccumulator = 0; }
            emitting = true; paused = false;
            if (withChildren) foreach (var c in Children()) c.Play(false);
        }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren, ParticleSystemStopBehavior b = ParticleSystemStopBehavior.StopEmitting)
        {
            if (emitting) stoppedAt = Time.time;
            emitting = false;
            if (b == ParticleSystemStopBehavior.StopEmittingAndClear) particles.Clear();
            if (withChildren) foreach (var c in Children()) c.Stop(false, b);
        }
        public void Pause(bool withChildren = true) { paused = true; }
        public void Clear(bool withChildren = true) => particles.Clear();
        public void Emit(int count)
        {
            for (int i = 0; i < count && particles.Count < maxParticles; i++)
                particles.Add(new Particle { position = transform.position, startColor = startColor, startSize = startSize, startLifetime = startLifetime, remainingLifetime = startLifetime });
        }
        public bool IsAlive() => IsAlive(true);
        public bool IsAlive(bool withChildren) => emitting || particles.Count > 0 || (withChildren && Children().Any(c => c.IsAlive(false)));
        public int GetParticles(Particle[] into) { int n = Math.Min(into.Length, particles.Count); particles.CopyTo(0, into, 0, n); return n; }
        public void SetParticles(Particle[] from, int size) { particles.Clear(); particles.AddRange(from.Take(size)); }
        IEnumerable<ParticleSystem> Children() => GetComponentsInChildren<ParticleSystem>(true).Where(p => p != this);

        internal override void EngineUpdate()
        {
            if (paused) return;
            float dt = Time.deltaTime;
            for (int i = particles.Count - 1; i >= 0; i--)
            {
                var p = particles[i];
                p.remainingLifetime -= dt;
                p.position += p.velocity * dt;
                if (p.remainingLifetime <= 0) particles.RemoveAt(i); else particles[i] = p;
            }
            if (!emitting) return;
            if (!loop && Time.time - playedAt >= duration) { Stop(false); return; }
            if (!emissionEnabled) return;
            emitAccumulator += rateOverTime * dt;
            int n = (int)emitAccumulator;
            emitAccumulator -= n;
            Emit(n);
        }
    }

    public class AudioClip : Object { public float length = 1f; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, playOnAwake = true, mute;
        [NonSerialized] float endsAt = float.NegativeInfinity;
        [NonSerialized] bool playing;
        public bool isPlaying => playing && (loop || Time.time < endsAt);
        internal override void EngineAwake() { if (playOnAwake && clip != null) Play(); }
        public void Play() { playing = true; endsAt = Time.time + (clip?.length ?? 0); }
        public void Stop() => playing = false;
        public void Pause() => playing = false;
        public void PlayOneShot(AudioClip c, float v = 1f) { }
    }

    /// <summary>Only named by a using static in the football panel.</summary>
    public sealed class GraphicsBuffer { }
}
