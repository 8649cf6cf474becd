/*
 * A particle-text component that Unity pairs with a ParticleSystem, since RequireComponent adds
 * one when this is attached without it. It exposes an isDynamic switch and an UpdateText entry
 * point whose six parameters are all optional.
 */
using UnityEngine;
using UnityEngine.Serialization;

#pragma warning disable 0649

namespace CartoonFX
{
    [RequireComponent(typeof(ParticleSystem))]
    public class CFXR_ParticleText : MonoBehaviour
    {
        [Header("Dynamic")]
        [Tooltip("Allow changing the text at runtime with the 'UpdateText' method. If disabled, this script will be excluded from the build.")]
        public bool isDynamic;
        
        public void UpdateText(string newText = null, float? newSize = null, Color? newColor1 = null, Color? newColor2 = null, Color? newBackgroundColor = null, float? newLifetimeMultiplier = null)
        {
        }
    }
}
