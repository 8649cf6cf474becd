/*
 * Makes its RectTransform match the preferred size of a TextMeshPro text. It resizes once at the
 * end of the frame after each enable, and again whenever Refresh is called directly.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class TMPContentResizer : MonoBehaviour
{
    public TextMeshProUGUI textTMP;

    void OnEnable()
    {
        // OnEnable runs on every enable, not only the first, so the box is resized each time it
        // reappears.
        StartCoroutine(UpdateDelay());
    }

    IEnumerator UpdateDelay()
    {
        // Waiting for the end of the frame lets the text mesh update before its preferred size is
        // measured.
        yield return new WaitForEndOfFrame();
        Refresh();
    }

    // The box takes the size of its text.
    public void Refresh()
    {
        ((RectTransform)transform).sizeDelta = textTMP.GetPreferredValues();
    }
}
