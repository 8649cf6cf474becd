/*
 * Fills the mini-game panel: each of the three phase slots is configured from the matching phase
 * of the mini-game, and extra blocks are shown according to its star counts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class MiniGamePanel : MonoBehaviour
{
    [Header("Datos del mini juego")]
    public List<Sprite> spritesListStars;

    [Header("Partes de la UI mini juego")]
    public Button btn_cerrar;
    public TextMeshProUGUI buildingName;
    public Image img_edificioMG;
    public GameObject unlockedBlock2;
    public GameObject unlockedBlock3;
    public GameObject unlockedBlockFinal;
    public List<GameObject> listFases;
    public List<TextMeshProUGUI> lvlList;

    public void ConfigureFases(GameObject miniGame, List<Sprite> stars, UiController UIController)
    {
        for (int i = 0; i < 3; i++)//3 fases
        {
            listFases[i].GetComponent<MiniGameFasePanel>().Configure(miniGame.GetComponent<MiniGame>().fases[i].GetComponent<MiniGameFase>(), stars);
        }

        // Block 2 needs stars in phase 0, block 3 needs stars in phase 1, and the final block
        // needs 12 stars in total. Example: stars [3, 0, 0] show block 2 only.
        if(miniGame.GetComponent<MiniGame>().estrellasLista[0]>0)
        {
            unlockedBlock2.SetActive(true);
        }
        else
        {
            unlockedBlock2.SetActive(false);
        }

        if (miniGame.GetComponent<MiniGame>().estrellasLista[1]>0)
        {
            unlockedBlock3.SetActive(true);
        }
        else
        {
            unlockedBlock3.SetActive(false);
        }

        if (miniGame.GetComponent<MiniGame>().totalActualStars >= 12)
        {
            unlockedBlockFinal.SetActive(true);
        }
        else
        {
            unlockedBlockFinal.SetActive(false);
        }
    }
}
