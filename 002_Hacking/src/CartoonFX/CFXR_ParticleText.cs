using UnityEngine;
using UnityEngine.Serialization;

#pragma warning disable 0649

namespace CartoonFX
{
    /// <summary>
    /// Unity adds a ParticleSystem when this component is added and blocks removing it while this
    /// component remains.
    /// </summary>
    [RequireComponent(typeof(ParticleSystem))]
    public class CFXR_ParticleText : MonoBehaviour
    {
        [Header("Dynamic")]
        [Tooltip("Allow changing the text at runtime with the 'UpdateText' method. If disabled, this script will be excluded from the build.")]
        public bool isDynamic;

        public CFXR_ParticleTextFontAsset font;
        public string text = "";
        public float size = 1f;
        public Color color1 = Color.white;
        public Color color2 = Color.white;
        public Color backgroundColor = new Color(0, 0, 0, 0);
        public float lifetimeMultiplier = 1f;

        // The text shows each time the effect plays.
        void OnEnable()
        {
            GenerateText();
        }

        /// <summary>
        /// Every parameter has a default, and the nullable types let callers leave out any value:
        /// what is left out keeps its value.
        /// </summary>
        public void UpdateText(string newText = null, float? newSize = null, Color? newColor1 = null, Color? newColor2 = null, Color? newBackgroundColor = null, float? newLifetimeMultiplier = null)
        {
            if (!isDynamic)
                return;

            text = newText ?? text;
            size = newSize ?? size;
            color1 = newColor1 ?? color1;
            color2 = newColor2 ?? color2;
            backgroundColor = newBackgroundColor ?? backgroundColor;
            lifetimeMultiplier = newLifetimeMultiplier ?? lifetimeMultiplier;
            GenerateText();
        }

        /// <summary>
        /// Each letter of the font becomes one particle, coloured from color1 to color2 along the
        /// text; a visible background colour adds one particle behind.
        /// </summary>
        void GenerateText()
        {
            if (!font.IsValid())
                return;

            string letters = font.letterCase == CFXR_ParticleTextFontAsset.LetterCase.Upper ? text.ToUpper()
                : font.letterCase == CFXR_ParticleTextFontAsset.LetterCase.Lower ? text.ToLower() : text;

            ParticleSystem ps = GetComponent<ParticleSystem>();
            float lifetime = ps.main.startLifetime.constant * lifetimeMultiplier;
            var particles = new System.Collections.Generic.List<ParticleSystem.Particle>();
            float x = 0;
            for (int i = 0; i < letters.Length; i++)
            {
                int index = font.CharSequence.IndexOf(letters[i]);
                if (index < 0)
                {
                    x += size;
                    continue;
                }
                CFXR_ParticleTextFontAsset.Kerning kerning = font.CharKerningOffsets != null && font.CharKerningOffsets.Length > 0 ? font.CharKerningOffsets[index] : null;
                x += (kerning?.pre ?? 0) * size;
                particles.Add(new ParticleSystem.Particle
                {
                    position = transform.position + new Vector3(x, 0, 0),
                    startColor = Color.Lerp(color1, color2, letters.Length > 1 ? i / (letters.Length - 1f) : 0),
                    startSize = size,
                    startLifetime = lifetime,
                    remainingLifetime = lifetime
                });
                x += size + (kerning?.post ?? 0) * size;
            }
            if (backgroundColor.a > 0)
            {
                particles.Insert(0, new ParticleSystem.Particle
                {
                    position = transform.position + new Vector3((x - size) / 2, 0, 0),
                    startColor = backgroundColor,
                    startSize = x,
                    startLifetime = lifetime,
                    remainingLifetime = lifetime
                });
            }
            ps.SetParticles(particles.ToArray(), particles.Count);
        }
    }
}
