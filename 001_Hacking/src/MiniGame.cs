/*
 * Represents a pack of mini-game stages, one per child object, whose star results arrive as a
 * string. InitState splits that string into estrellasLista and writes each value into the matching
 * MiniGameFase with level number initLvl + i. It then adds the pack's sum to the progression total
 * for its kind. Clicks reach StartBehavior, which asks CityController to open the pack's panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiniGame : MonoBehaviour
{
    public List<int> estrellasLista = new List<int>();
    [Header("Estado")]
    [Space(5)]
    public string estrellasCadena;
    public int totalActualStars;

    [Header("Tipo")]
    public bool futbol;
    public bool cocina;
    public bool hack;

    [Header("Enlaces")]
    public GameObject CityController;

    [Space(5)]
    [Header("Launcher")]
    public string buildingName;

    [Header("Fases")]
    public List<GameObject> fases;
    public int initLvl;
    public int miniGamePackID;

    private Material defaultMaterial;
    private Material outlineWorkMaterial;

    // Start is called before the first frame update
    void Start()
    {
        totalActualStars = 0;
        CityController = this.gameObject.transform.parent.gameObject.transform.parent.gameObject;

        defaultMaterial = CityController.GetComponent<CityController>().spriteMaterialDefault;


        outlineWorkMaterial = CityController.GetComponent<CityController>().spriteMaterialOutlineWork;


        GetFases();
    }

    /// <summary>
    /// Takes a 1-based stage id: an id of 1 reads fases[0].
    /// </summary>
    public int GetNumOfStarsByFase(int idMiniGameFase) 
    {
        return fases[idMiniGameFase-1].GetComponent<MiniGameFase>().state;
    }

    /// <summary>
    /// Appends children in hierarchy order. Start must run before InitState, or the stage loop
    /// there has nothing to configure.
    /// </summary>
    void GetFases() 
    {
        foreach (Transform f in this.transform)
        {
            fases.Add(f.gameObject);
        }
    }

    public void StartBehavior() 
    {
        Debug.Log("Abrir PAck de Mini Juegos nº: " + miniGamePackID);

        InfoStateMiniGame();
    }

    void InfoStateMiniGame() 
    {
        CityController.GetComponent<CityController>().OpenMinigamePanel(this.gameObject);
    }

    /// <summary>
    /// The star list needs at least fases.Count entries; for example, entries 3, 2 and 0 add 5.
    /// totalActualStars is zeroed only in Start, so each call adds onto the previous total. Kinds
    /// are checked cocina, then hack, then futbol, so a pack with several flags counts only toward
    /// the first one.
    /// </summary>
    public void InitState(string state) 
    {
        estrellasCadena = state;
        estrellasLista = MyTools.Tools.StringADigitos(state);

        for (int i = 0; i < fases.Count; i++) 
        {
            fases[i].GetComponent<MiniGameFase>().state = estrellasLista[i];
            fases[i].GetComponent<MiniGameFase>().ConfigureFase(futbol, cocina, hack, initLvl + i);
        }

        foreach (int i in estrellasLista) 
        {
            totalActualStars += i;
        }

        if (cocina)
            StateProgress.actualProgression.cocinaEstrellas += totalActualStars;
        else if(hack)
            StateProgress.actualProgression.hackEstrellas += totalActualStars;
        else if(futbol)
            StateProgress.actualProgression.futbolEstrellas += totalActualStars;
    }

    public void CheckUnlock() 
    {
    }

    public void OulineMiniGameController(bool state) 
    {
        if (state)
            GetComponent<SpriteRenderer>().material = outlineWorkMaterial;
        else
            if (!state)
                GetComponent<SpriteRenderer>().material = defaultMaterial;
    }
}
