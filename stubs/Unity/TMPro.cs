// Stand-in for TextMeshPro (no registry serves it): texts keep what is set on them, and
// ForceMeshUpdate fills the character and vertex-colour info that scripts read and write.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    [Flags] public enum TMP_VertexDataUpdateFlags { None = 0, Vertices = 1, Uv0 = 2, Uv2 = 4, Uv4 = 8, Colors32 = 16, All = 255 }

    public struct TMP_CharacterInfo
    {
        public char character;
        public int index, vertexIndex, materialReferenceIndex;
        public bool isVisible;
        public Color32 color;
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
        public bool richText = true;
        [NonSerialized] TMP_TextInfo info;

        public virtual string text { get => m_text; set { m_text = value ?? ""; info = null; } }
        public float alpha { get => color.a; set => color.a = value; }
        public TMP_TextInfo textInfo { get { if (info == null) ForceMeshUpdate(); return info; } }

        /// <summary>The text without its rich-text tags (a tag name starts with a letter or #), as shown.</summary>
        public string GetParsedText() => richText ? Regex.Replace(m_text, "</?[a-zA-Z#][^<>]*>", "") : m_text;

        public void ForceMeshUpdate(bool ignoreActiveState = false, bool forceTextReparsing = false)
        {
            string shown = GetParsedText();
            var i = new TMP_TextInfo { characterCount = shown.Length, characterInfo = new TMP_CharacterInfo[shown.Length] };
            int vertex = 0;
            for (int k = 0; k < shown.Length; k++)
            {
                bool visible = !char.IsWhiteSpace(shown[k]);
                i.characterInfo[k] = new TMP_CharacterInfo { character = shown[k], index = k, vertexIndex = visible ? vertex : 0, isVisible = visible, color = color };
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
        public override string ToString() => m_text;
    }

    public class TextMeshProUGUI : TMP_Text { }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMeshPro : TMP_Text
    {
        public int sortingOrder { get => GetComponent<MeshRenderer>().sortingOrder; set => GetComponent<MeshRenderer>().sortingOrder = value; }
        public int sortingLayerID { get => GetComponent<MeshRenderer>().sortingLayerID; set => GetComponent<MeshRenderer>().sortingLayerID = value; }
    }
}
