// Stand-in for TextMeshPro (no registry serves it): texts keep what is set on them, and
// ForceMeshUpdate fills the character and vertex-colour info that scripts read and write.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    [Flags] public enum TMP_VertexDataUpdateFlags { Colors32 = 16 }

    public struct TMP_CharacterInfo
    {
        public int vertexIndex, materialReferenceIndex;
        public bool isVisible;
    }

    public struct TMP_MeshInfo
    {
        public Color32[] colors32;
    }

    public class TMP_TextInfo
    {
        public int characterCount;
        public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
        public TMP_MeshInfo[] meshInfo = { new TMP_MeshInfo { colors32 = new Color32[0] } };
    }

    public class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = "";
        public float fontSize = 36;
        [NonSerialized] TMP_TextInfo info;

        public virtual string text { get => m_text; set { m_text = value ?? ""; info = null; } }
        public TMP_TextInfo textInfo { get { if (info == null) ForceMeshUpdate(); return info; } }

        /// <summary>The text without its rich-text tags (a tag name starts with a letter or #), as shown.</summary>
        public string GetParsedText() => Regex.Replace(m_text, "</?[a-zA-Z#][^<>]*>", "");

        public void ForceMeshUpdate()
        {
            string shown = GetParsedText();
            var i = new TMP_TextInfo { characterCount = shown.Length, characterInfo = new TMP_CharacterInfo[shown.Length] };
            int vertex = 0;
            for (int k = 0; k < shown.Length; k++)
            {
                bool visible = !char.IsWhiteSpace(shown[k]);
                i.characterInfo[k] = new TMP_CharacterInfo { vertexIndex = visible ? vertex : 0, isVisible = visible };
                if (visible) vertex += 4;
            }
            var colors = new Color32[vertex];
            for (int k = 0; k < vertex; k++) colors[k] = color;
            i.meshInfo = new[] { new TMP_MeshInfo { colors32 = colors } };
            info = i;
        }
        public void UpdateVertexData(TMP_VertexDataUpdateFlags flags) { }

        /// <summary>Size of the shown text at a fixed advance per character and line.</summary>
        public Vector2 GetPreferredValues()
        {
            var lines = GetParsedText().Split('\n');
            int widest = 0;
            foreach (var l in lines) widest = Math.Max(widest, l.Length);
            return new Vector2(widest * fontSize * 0.5f, lines.Length * fontSize * 1.2f);
        }
    }

    public class TextMeshProUGUI : TMP_Text { }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMeshPro : TMP_Text { }
}
