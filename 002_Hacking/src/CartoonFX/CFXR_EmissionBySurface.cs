/*
 * Sizes particle emission by the emitter's world size, so larger emitters spawn more particles;
 * density stays public but is hidden in the inspector.
 */
using UnityEngine;

namespace CartoonFX {
    [RequireComponent(typeof(UnityEngine.ParticleSystem))]
    public class CFXR_EmissionBySurface : MonoBehaviour
    {
        public bool active = true;
        public float particlesPerUnit = 1;
        [Tooltip("This is to avoid slowdowns in the Editor if the value gets too high")]
        public float maxEmissionRate = 100;

        [HideInInspector]
        public float density = 0;

        // The emission rate follows the emitter's surface (its scale on x and y), capped by
        // maxEmissionRate.
        void Update()
        {
            if (!active)
                return;

            Vector3 scale = transform.lossyScale;
            // Abs keeps a mirrored, negative scale from producing a negative rate; e.g. a scale of
            // 3 by -2 at 1.5 per unit gives 9.
            density = Mathf.Abs(scale.x * scale.y) * particlesPerUnit;
            ParticleSystem.EmissionModule emission = GetComponent<ParticleSystem>().emission;
            // EmissionModule is a struct that writes through to its particle system, so setting
            // the local copy takes effect.
            emission.rateOverTime = Mathf.Min(density, maxEmissionRate);
        }
    }
}
