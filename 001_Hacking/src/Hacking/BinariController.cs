/*
 * Animates a TextMeshPro block of binary digits. On roughly one frame in a hundred, a random
 * character is replaced by a colour-tagged word or digit run, and the grown string is shown. Each
 * replacement lengthens the working string, and it is reset to the base text once it passes three
 * times the base length.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
public class BinariController : MonoBehaviour
{
    private TextMeshProUGUI textMesh;

    /// <summary>
    /// Upper bound for the per-frame roll in Update; raising it makes replacements rarer.
    /// </summary>
    private int probabilty = 2000;

    /// <summary>
    /// These pieces are concatenated into "&lt;color=#hex&gt;word&lt;/color&gt;" rich-text tags
    /// that TextMeshPro renders.
    /// </summary>
    private string richCodeStart = "<color=";
    private string richColorDarkRed = "#6E252D>";
    private string richColorMediumGreen = "#22B24C>";
    private string richColorLightGreen = "#B5E62D>";
    private string richColorLightRed = "#FF222A>";
    private string richCodeEnd = "</color>";

    private string binariCode = "010101100101010101010101010010101010101010101010101010010101010101010101011000001011100000111111010100101010010101010000000011111100000111010101010101010100111000001111110101001010100101010100001111";
    /// <summary>
    /// Working copy that grows with each insertion and is what gets displayed; it starts equal to
    /// binariCode.
    /// </summary>
    private string binariCodeTemp = "010101100101010101010101010010101010101010101010101010010101010101010101011000001011100000111111010100101010010101010000000011111100000111010101010101010100111000001111110101001010100101010100001111";

    public Color darkGreen;
    public Color mediumGreen;
    public Color lightGreen;

    private int tempRandom;

    private void Start()
    {
        // Start runs before the first Update, so textMesh is set before any replacement writes to
        // it.
        textMesh = GetComponent<TextMeshProUGUI>();
    }

    private void Update()
    {
        tempRandom = Random.Range(0, probabilty);

        // The int overload of Range excludes the maximum, so only 1981 to 1999 pass: 19 of 2000,
        // about once every 105 frames.
        if (tempRandom > probabilty-20)
        {
            UpdateRandomCharacterColor(binariCodeTemp);
        }
    }

    private void UpdateRandomCharacterColor(string _text)
    {
        char zero = '0';
        char one = '1';

        // The reset happens before an index is picked, so the string never grows past about three
        // base lengths plus one insertion.
        if(binariCodeTemp.Length > binariCode.Length*3)
        {
            binariCodeTemp = binariCode;
        }

        // The index can land inside text inserted earlier. Digits there are replaced too, which
        // nests tags, and other characters match no branch below.
        int randomCharacter = Random.Range(0, binariCodeTemp.Length);

        // Branches are tested in order. At index 35, a '0' gives ERROR and a '1' gives ENCRYPTED.
        // A '0' at index 3 gets the light green digit run instead.
        if (binariCodeTemp[randomCharacter] == zero && randomCharacter%5==0)
        {
            binariCodeTemp = binariCodeTemp.Remove(randomCharacter, 1).Insert(randomCharacter, richCodeStart + richColorDarkRed + "ERROR" + richCodeEnd);
        } else if (binariCodeTemp[randomCharacter] == one && randomCharacter % 7 == 0)
        {
            binariCodeTemp = binariCodeTemp.Remove(randomCharacter, 1).Insert(randomCharacter, richCodeStart + richColorLightRed + "ENCRYPTED" + richCodeEnd);
        }

        else if (binariCodeTemp[randomCharacter] == zero)
        {
            binariCodeTemp = binariCodeTemp.Remove(randomCharacter, 1).Insert(randomCharacter, richCodeStart + richColorLightGreen + "001000110" + richCodeEnd);
        }
        else if (binariCodeTemp[randomCharacter] == one)
        {
            binariCodeTemp = binariCodeTemp.Remove(randomCharacter, 1).Insert(randomCharacter, richCodeStart + richColorMediumGreen + "1001110001" + richCodeEnd);
        }

        textMesh.text = binariCodeTemp;
    }

    /// <summary>
    /// Wraps one random character of the currently displayed text in a red colour tag, reading the
    /// text back from the mesh.
    /// </summary>
    private void UpdateRandomCharacterColor()
    {
        string text = textMesh.text;

        int randomCharacter = Random.Range(0, text.Length);
        Color32 rojo = Color.red;

        string temp = string.Format("<color=#{0}>{1}</color>", ColorUtility.ToHtmlStringRGB(rojo), text[randomCharacter]);

        text = text.Remove(randomCharacter, 1).Insert(randomCharacter, temp);

        textMesh.text = text;
    }
}
}
