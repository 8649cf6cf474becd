// Stand-in for the Unity engine (no registry serves it): renderers, sprites, materials, the
// camera, lights, particles and animators. Nothing is drawn; each keeps what is set on it and
// advances on the simulated clock.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>An image asset. Missing art is a blank placeholder of this type.</summary>
    public class Sprite : Object
    {
        /// <summary>Stand-in: a blank placeholder sprite.</summary>
        public static Sprite Blank(string name) => new Sprite { name = name };
    }

    public class Shader : Object { }

    /// <summary>Nothing reads shader values back, so it keeps only its name.</summary>
    public class Material : Object
    {
        public Material(Shader shader) { }
        public Material(Material source) { name = source.name; }
        public void SetFloat(string n, float v) { }
        public void SetColor(string n, Color v) { }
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
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float aspect => (float)Screen.width / Screen.height;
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

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class RuntimeAnimatorController : Object { }

    /// <summary>Keeps the triggers set on it; no clip is run.</summary>
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public readonly List<string> triggersFired = new List<string>();
        public void SetTrigger(string n) => triggersFired.Add(n);
    }

    /// <summary>Emits on the simulated clock: alive while emitting and while the last particles live.</summary>
    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float v) { constant = v; }
            public static implicit operator MinMaxCurve(float v) => new MinMaxCurve(v);
        }
        public struct EmissionModule
        {
            internal ParticleSystem ps;
            public MinMaxCurve rateOverTime { set => ps.rateOverTime = value.constant; }
        }
        public float duration = 5f, startLifetime = 5f, rateOverTime = 10f;
        public bool loop = true;
        [NonSerialized] bool emitting;
        [NonSerialized] float playedAt, emitAccumulator;
        // The remaining lifetime of each live particle.
        [NonSerialized] List<float> particles = new List<float>();

        public EmissionModule emission => new EmissionModule { ps = this };
        public bool isEmitting => emitting;

        // Each time its object becomes active, the system starts again.
        internal override void EngineAwake() { particles.Clear(); emitting = false; Play(); }
        void Play()
        {
            if (!emitting) { playedAt = Time.time; emitAccumulator = 0; }
            emitting = true;
        }
        public void Stop(bool withChildren)
        {
            emitting = false;
            if (withChildren) foreach (var c in Children()) c.Stop(false);
        }
        public bool IsAlive(bool withChildren) => emitting || particles.Count > 0 || (withChildren && Children().Any(c => c.IsAlive(false)));
        IEnumerable<ParticleSystem> Children() => GetComponentsInChildren<ParticleSystem>(true).Where(p => p != this);

        internal override void EngineUpdate()
        {
            float dt = Time.deltaTime;
            for (int i = particles.Count - 1; i >= 0; i--)
            {
                particles[i] -= dt;
                if (particles[i] <= 0) particles.RemoveAt(i);
            }
            if (!emitting) return;
            if (!loop && Time.time - playedAt >= duration) { Stop(false); return; }
            emitAccumulator += rateOverTime * dt;
            int n = (int)emitAccumulator;
            emitAccumulator -= n;
            for (int k = 0; k < n; k++) particles.Add(startLifetime);
        }
    }

    /// <summary>Only named by a using static in the football panel.</summary>
    public sealed class GraphicsBuffer { }
}
