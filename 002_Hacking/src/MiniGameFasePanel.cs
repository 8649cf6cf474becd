/*
 * Draws one phase slot of the mini-game panel from a MiniGameFase, using the sprite list that
 * UiController copies from the mini-game type's star icons. States 0 and 1 show the locked view
 * with the unlock threshold, and states 2 to 4 show the unlocked view with stars[state]. The slot
 * background is chosen by phase index, threshold and type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class MiniGameFasePanel : MonoBehaviour
{
    [Header("Enlaces")]
    [Header("Configurar desbloqueo")]
    public TextMeshProUGUI unlockAtTMP;
    public Image unlockAtImage;
    public int unlockAt;
    public int unlockAtCommon;
    public int state;
    public bool futbol;
    public bool cocina;
    public bool hacking;

    public GameObject locked;
    public GameObject unlocked;
    public List<Image> stars;
    public Button btn_fase;

    public int idMiniGameFase;

    public void Configure(MiniGameFase miniGameFase, List<Sprite> stars)
    {
        // A state outside 0 to 4 leaves both views and the text as they were.
        switch (miniGameFase.state)
        {
            case 0:
                locked.GetComponent<Image>().sprite = stars[0];
                unlockAtTMP.text = "" + miniGameFase.unlockAtCommon + "";
                locked.SetActive(true);
                unlocked.SetActive(false);
                break;
            case 1:
                unlockAtTMP.text = "" + miniGameFase.unlockAtCommon + "";

                // State 1 also sets the unlocked sprite, but the unlocked view stays hidden.
                locked.GetComponent<Image>().sprite = stars[1];
                unlocked.GetComponent<Image>().sprite = stars[0];

                locked.SetActive(true);
                unlocked.SetActive(false);
                break;
            case 2:
                unlocked.GetComponent<Image>().sprite = stars[2];
                locked.SetActive(false);
                unlocked.SetActive(true);
                break;
            case 3:
                unlocked.GetComponent<Image>().sprite = stars[3];
                locked.SetActive(false);
                unlocked.SetActive(true);
                break;
            case 4:
                unlocked.GetComponent<Image>().sprite = stars[4];
                locked.SetActive(false);
                unlocked.SetActive(true);
                break;
        }

        // The copied fields are for display only; nothing here writes back to the MiniGameFase.
        unlockAt=miniGameFase.unlockAt;
        state=miniGameFase.state;
        futbol=miniGameFase.futbol;
        cocina=miniGameFase.cocina;
        hacking=miniGameFase.hacking;

        unlockAtCommon = miniGameFase.unlockAtCommon;

        idMiniGameFase = miniGameFase.idMiniGameFase;

        // Background: index 5 for phase 0, a type-specific index for later phases with a positive
        // threshold, and index 6 otherwise. The list must reach index 8 for a futbol phase.
        if(miniGameFase.idMiniGameFase==0)//si es la primera fase
        {
            gameObject.GetComponent<Image>().sprite = stars[5];
        }
        else if (miniGameFase.idMiniGameFase > 0 && miniGameFase.unlockAtCommon>0)
        {
            //futbol
            if(futbol)
            {
                gameObject.GetComponent<Image>().sprite = stars[8];
            }

            //cocina
            if (cocina)
            {
                gameObject.GetComponent<Image>().sprite = stars[7];
            }

            //hack
            if (hacking)
            {
                // If several flags are set, the later check wins, so hacking overrides cocina and
                // futbol.
                gameObject.GetComponent<Image>().sprite = stars[6];
            }
        }
        else if (miniGameFase.idMiniGameFase > 0)//si es la segunda fase
        {
            gameObject.GetComponent<Image>().sprite = stars[6];
        }
    }
}
