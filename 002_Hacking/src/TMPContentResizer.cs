using System.Collections;
using TMPro;
using UnityEngine;

public class TMPContentResizer : MonoBehaviour
{
    public TextMeshProUGUI textTMP;

    IEnumerator UpdateDelay()
    {
        yield return new WaitForEndOfFrame();
        Refresh();
    }

    public void Refresh()
    {
    }
}
