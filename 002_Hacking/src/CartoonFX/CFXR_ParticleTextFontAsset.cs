/*
 * A ScriptableObject font asset that stores a character sequence, a letter-case mode, a sprite
 * array and per-character Kerning entries with pre and post offsets. As written, IsValid returns
 * false for every asset.
 */
using UnityEngine;

namespace CartoonFX
{
    public class CFXR_ParticleTextFontAsset : ScriptableObject
    {
        public string CharSequence;

        public LetterCase letterCase = LetterCase.Both;

        public Sprite[] CharSprites;

        public Kerning[] CharKerningOffsets;

        public enum LetterCase
        {
            Both,
            Upper,
            Lower
        }

        [System.Serializable]
        public class Kerning
        {
            public string name;
            public float pre;
            public float post;
        }


        public bool IsValid()
        {
            return false;
        }
    }
}
