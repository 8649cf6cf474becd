/*
 * Shows one unlock threshold on every label in unlockAtType and copies the given sprites onto
 * imageTypes in matching order. When typesList is shorter, the remaining images keep whatever
 * sprite they already had.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BlockLocker : MonoBehaviour
{
    public List<TextMeshProUGUI> unlockAtType;
    public List<Image> imageTypes;

    public void ConfigureBlockUnlock(int unlockAt, List<Sprite> typesList) 
    {
        for (int i = 0; i < unlockAtType.Count; i++) 
        {
            unlockAtType[i].text = unlockAt.ToString();
        }

        for (int i = 0; i < imageTypes.Count; i++)
        {
            if (i >= typesList.Count) break;
            imageTypes[i].sprite = typesList[i];
        }
    }
}
