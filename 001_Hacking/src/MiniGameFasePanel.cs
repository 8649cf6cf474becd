/*
 * Drives one stage row of the mini-game panel. Configure copies the stage's kind, level, stars and
 * thresholds, and rewires the button to start that level through Transition. It then shows the
 * star sprites and picks the locked or unlocked view by comparing unlockAt with the star total for
 * the stage's kind.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameFasePanel : MonoBehaviour
{
    List<Sprite> starsType = new List<Sprite>();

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
        
        futbol = miniGameFase.futbol;
        cocina = miniGameFase.cocina;
        hacking = miniGameFase.hacking;
        starsType.Clear();
        starsType = stars;

        idMiniGameFase = miniGameFase.idMiniGameFase;

        state = miniGameFase.state;
        unlockAt = miniGameFase.unlockAt;
        unlockAtCommon = miniGameFase.unlockAtCommon;
        unlockAtTMP.text = unlockAt.ToString();

        // Clearing first keeps repeated Configure calls from stacking several launches on the same
        // button.
        btn_fase.onClick.RemoveAllListeners();
        btn_fase.onClick.AddListener(() => LanzarMiniGame());
        
        SetStars();
        SetLockedUnlocked();
    }

    void LanzarMiniGame() 
    {
        Debug.Log("Lanzado!! juego " + idMiniGameFase);

        FindObjectOfType<Transition>().TransitionToBig(idMiniGameFase, futbol, cocina, hacking);
    }

    /// <summary>
    /// state is the star count. Each of the three images shows starsType[2] if earned and
    /// starsType[0] otherwise, so state 2 gives two earned and one empty. Values outside 0 to 3
    /// leave the sprites unchanged.
    /// </summary>
    private void SetStars() 
    {
        if (state == 0)
        {
            stars[0].sprite = starsType[0];
            stars[1].sprite = starsType[0];
            stars[2].sprite = starsType[0];
        }
        else if (state == 1)
        {
            stars[0].sprite = starsType[2];
            stars[1].sprite = starsType[0];
            stars[2].sprite = starsType[0];
        }
        else if (state == 2)
        {
            stars[0].sprite = starsType[2];
            stars[1].sprite = starsType[2];
            stars[2].sprite = starsType[0];
        }
        else if (state == 3)
        {
            stars[0].sprite = starsType[2];
            stars[1].sprite = starsType[2];
            stars[2].sprite = starsType[2];
        }
    }

    /// <summary>
    /// Hides both views, then shows unlocked when the kind's total reaches unlockAt and locked
    /// otherwise, so exactly one ends up active. A stage with no flag set falls through to the
    /// hacking branch. For example, unlockAt 6 with cocinaEstrellas 5 shows locked.
    /// </summary>
    private void SetLockedUnlocked() 
    {
        locked.SetActive(false);
        unlocked.SetActive(false);

        int futbolEstrellas = StateProgress.actualProgression.futbolEstrellas;
        int cocinaEstrellas = StateProgress.actualProgression.cocinaEstrellas;
        int hackEstrellas = StateProgress.actualProgression.hackEstrellas;

        if (futbol)
        {
            if(futbolEstrellas >= unlockAt)
                unlocked.SetActive(true);
        }
        else if (cocina) 
        {
            if (cocinaEstrellas >= unlockAt)
                unlocked.SetActive(true);
        }
        else 
        {
            if (hackEstrellas >= unlockAt)
                unlocked.SetActive(true);
        }

        unlockAtImage.sprite = starsType[2];

        
        if(!unlocked.activeSelf)
            locked.SetActive(true);

    }

   
}
