/*
 * Holds one mini-game's progress: a three-digit star string, its parsed star list, and a level
 * offset taken from CityController's star totals. CityController.LoadData calls InitState with the
 * digits. StartBehavior then configures the three phase objects, and CheckUnlock sets their
 * unlockAtCommon. MiniGamePanel later reads fases and estrellasLista to draw the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MiniGame : MonoBehaviour
{
    [Header("Enlaces")]
    public GameObject CityController;

    [Space(5), Header("Estado")]
    public string estrellasCadena;
    public List<int> estrellasLista;
    public int totalActualStars;

    [Header("Tipo")]
    public bool futbol;
    public bool cocina;
    public bool hack;

    [Space(5), Header("Launcher")]
    public string buildingName;

    [Header("Fases")]
    public List<GameObject> fases;
    public int initLvl;
    public int miniGamePackID;

    /// <summary>
    /// Phase ids 0 to 2 map to the star list; any other id gives 0.
    /// </summary>
    public int GetNumOfStarsByFase(int idMiniGameFase)
    {
        int result = 0;
        switch(idMiniGameFase)
        {
            case 0:
                result = estrellasLista[0];
                break;
            case 1:
                result = estrellasLista[1];
                break;
            case 2:
                result = estrellasLista[2];
                break;
        }
        return result;
    }

    public void StartBehavior()
    {
        //al llamar esta funcion se cargan los datos de los juegos en la lista de fases
        for (int p=0; p<3; p++)
        {
            // CheckUnlock runs after this loop and sets unlockAtCommon for all three phases again,
            // so its values are the ones that remain.
            fases[p].GetComponent<MiniGameFase>().unlockAtCommon = fases[p].GetComponent<MiniGameFase>().unlockAt + 21 * initLvl;
            // Each digit gives its own value; GetNumericValue returns -1 for a character that is
            // not a digit.
            fases[p].GetComponent<MiniGameFase>().state = (int)char.GetNumericValue(estrellasCadena[p]);

            // Thresholds are running star sums: with stars [2, 1, 0], phase 0 unlocks at 0, phase
            // 1 at 2 and phase 2 at 3.
            fases[0].GetComponent<MiniGameFase>().unlockAt = 0;
            fases[1].GetComponent<MiniGameFase>().unlockAt = estrellasLista[0];
            fases[2].GetComponent<MiniGameFase>().unlockAt = estrellasLista[0]+estrellasLista[1];

            fases[0].GetComponent<MiniGameFase>().unlockAtCommon = fases[0].GetComponent<MiniGameFase>().unlockAt + 23 * initLvl;
            fases[1].GetComponent<MiniGameFase>().unlockAtCommon = fases[1].GetComponent<MiniGameFase>().unlockAt + 23 * initLvl;
            fases[2].GetComponent<MiniGameFase>().unlockAtCommon = fases[2].GetComponent<MiniGameFase>().unlockAt + 23 * initLvl;

            fases[p].GetComponent<MiniGameFase>().ConfigureFase(futbol, cocina, hack, p);
        }
        CheckUnlock();
    }

    //AQUI ES DONDE HAY QUE PASAR EL LEVEL CORRESPONFIENTE DE CADA JUEGO
    public void InitState(string state)
    {
        // state needs at least three digit characters, and estrellasLista at least three slots.
        estrellasCadena = state;
        estrellasLista[0] = int.Parse(state[0].ToString());
        estrellasLista[1] = int.Parse(state[1].ToString());
        estrellasLista[2] = int.Parse(state[2].ToString());

        // Only hack mini-games take hackEstrellas; every other one, futbol included, takes
        // cocinaEstrellas.
        switch(hack)
        {
            case true:
                initLvl = CityController.GetComponent<CityController>().hackEstrellas;
                break;
            case false:
                initLvl = CityController.GetComponent<CityController>().cocinaEstrellas;
                break;
        }
        // The pack id follows the first flag set, checked in the order futbol, cocina, hack; with
        // no flag set it keeps its value.
        if(futbol == true)
        {
            miniGamePackID = 0;
        }
        else if(cocina == true)
        {
            miniGamePackID = 1;
        }
        else if(hack == true)
        {
            miniGamePackID = 2;
        }
    }

    /// <summary>
    /// count is the number of leading nonzero digits and stops at the first 0: "210" gives 2, "021"
    /// gives 0.
    /// </summary>
    public void CheckUnlock()
    {
        int count = 0;
        for (int i=0;i<3;i++)
        {
            if(estrellasCadena[i].ToString()=="0")
            {
                break;
            }
            else
            {
                count++;
            }

        }

        // If all three phases have stars or initLvl is positive, every threshold rises by 20 per
        // level, so initLvl 1 turns 0, 2, 3 into 20, 22, 23. Otherwise the plain running sums are
        // used.
        if(count==3||initLvl>0)
        {
            fases[0].GetComponent<MiniGameFase>().unlockAtCommon = fases[0].GetComponent<MiniGameFase>().unlockAt + 20 * initLvl;
            fases[1].GetComponent<MiniGameFase>().unlockAtCommon = fases[1].GetComponent<MiniGameFase>().unlockAt + 20 * initLvl;
            fases[2].GetComponent<MiniGameFase>().unlockAtCommon = fases[2].GetComponent<MiniGameFase>().unlockAt + 20 * initLvl;
        }
        else
        {
            fases[0].GetComponent<MiniGameFase>().unlockAtCommon = fases[0].GetComponent<MiniGameFase>().unlockAt;
            fases[1].GetComponent<MiniGameFase>().unlockAtCommon = fases[1].GetComponent<MiniGameFase>().unlockAt;
            fases[2].GetComponent<MiniGameFase>().unlockAtCommon = fases[2].GetComponent<MiniGameFase>().unlockAt;
        }
    }

    /// <summary>
    /// Removing the highlight gives futbol the default material and the other types the special
    /// outline.
    /// </summary>
    public void OulineMiniGameController(bool state)
    {
        if(state)
        {
            GetComponent<SpriteRenderer>().material = CityController.GetComponent<CityController>().spriteMaterialOutlineWork;
        }
        else
        {
            if(futbol)
            {
                GetComponent<SpriteRenderer>().material = CityController.GetComponent<CityController>().spriteMaterialDefault;
            }
            else
            {
                GetComponent<SpriteRenderer>().material = CityController.GetComponent<CityController>().spriteMaterialOutlineSpecial;
            }
        }
    }
}
