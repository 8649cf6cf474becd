/*
 * Fills a lock badge: the same unlock number goes into all three texts, and the first three
 * sprites of typesList go into the three images.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BlockLocker : MonoBehaviour
{
    public List<TextMeshProUGUI> unlockAtType;
    public List<Image> imageTypes;

    public void ConfigureBlockUnlock(int unlockAt, List<Sprite> typesList)
    {
        // Both lists and typesList need at least three entries.
        unlockAtType[0].text = "" + unlockAt + "";
        unlockAtType[1].text = "" + unlockAt + "";
        unlockAtType[2].text = "" + unlockAt + "";

        imageTypes[0].sprite = typesList[0];
        imageTypes[1].sprite = typesList[1];
        imageTypes[2].sprite = typesList[2];
    }
}
