/*
 * Fills the mini-game pack panel. It copies the star sprites, then walks the pack's stages
 * alongside the row panels, labels each row with its level counting up from initLvl, and
 * configures it. For each stage it also shows or hides one of three lock blocks, chosen by level
 * range, depending on whether all three kinds' star totals reach that stage's unlockAtCommon.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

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
        MiniGame references = miniGame.GetComponent<MiniGame>();

        int actualLvl = references.initLvl;

        Debug.Log("Configurar fases");
        Debug.Log("MiniGame: " + miniGame.name);

        spritesListStars.Clear();
        spritesListStars.AddRange(stars);

        int futbolEstrellas = StateProgress.actualProgression.futbolEstrellas;
        int cocinaEstrellas = StateProgress.actualProgression.cocinaEstrellas;
        int hackEstrellas = StateProgress.actualProgression.hackEstrellas;

        // Runs for the shorter of the two UI lists; references.fases needs at least as many
        // entries.
        for (int i = 0; i < Mathf.Min(lvlList.Count, listFases.Count); i++) 
        { 
            // Level 11 is labelled Nivell Final instead of showing its number.
            if(actualLvl == 11)
                lvlList[i].text = "Nivell Final";
            else
                lvlList[i].text = "Nivell " + actualLvl;

            MiniGameFase tempFase = references.fases[i].GetComponent<MiniGameFase>();

            

            // Every kind must reach unlockAtCommon. With unlockAtCommon 4 and totals 5, 3 and 6,
            // the cocina total fails and the block stays visible, showing 4.
            if (tempFase.unlockAtCommon <= futbolEstrellas && 
                tempFase.unlockAtCommon <= cocinaEstrellas && 
                tempFase.unlockAtCommon <= hackEstrellas )
            {
                // Levels up to 3 use unlockedBlock2, levels 4 to 7 use unlockedBlock3, and levels
                // 8 to 11 use unlockedBlockFinal; higher levels touch no block. Several stages
                // share one block, so the last stage in a range decides its final visibility.
                if (actualLvl <= 3)
                    unlockedBlock2.SetActive(false);

                else if (actualLvl <= 7)
                    unlockedBlock3.SetActive(false);

                else if(actualLvl <= 11)   
                    unlockedBlockFinal.SetActive(false);

            }
            else 
            {
                if (actualLvl <= 3) 
                {
                    unlockedBlock2.SetActive(true);
                    ConfigureBlockFases(tempFase.unlockAtCommon, unlockedBlock2, UIController);
                }
                    

                else if (actualLvl <= 7)
                {
                    unlockedBlock3.SetActive(true);
                    ConfigureBlockFases(tempFase.unlockAtCommon, unlockedBlock3, UIController);
                }
                    

                else if (actualLvl <= 11) 
                {
                    unlockedBlockFinal.SetActive(true);
                    ConfigureBlockFases(tempFase.unlockAtCommon, unlockedBlockFinal, UIController);
                } 
            }
            Debug.Log("faseTemp " + tempFase.idMiniGameFase);

            listFases[i].GetComponent<MiniGameFasePanel>().Configure(tempFase, stars);
            actualLvl++;
        }
    }

    /// <summary>
    /// Builds the sprites in futbol, cocina, hacking order from index 2 of each UiController list,
    /// and BlockLocker assigns them to its images in that order.
    /// </summary>
    void ConfigureBlockFases(int unlockAt, GameObject blockLocker, UiController UIController) 
    {
        List<Sprite> _spritesListStars = new List<Sprite> 
        {
            UIController.futbolSpr[2],
            UIController.cocinaSpr[2],
            UIController.hackingSpr[2]
        };

        blockLocker.GetComponent<BlockLocker>().ConfigureBlockUnlock(unlockAt, _spritesListStars);
    }
}
