/*
 * Loads the player's city once API data arrives, keeps building stages and mini-game star strings
 * in lists indexed by child order, and passes clicks on to the UI. Start waits for ApiController
 * and stops early for teacher responses. Otherwise it imports the progression into the shared
 * StateProgress.actualProgression and must then call InitLists, GetData, LastGameResult and
 * LoadData in that order, because each step reads lists the previous one filled. Buildings call
 * back into SaveDataBuildings, Update_UI and UpdateDatosControl after each stage change. The
 * Resaltar methods forward highlight toggles to every building or mini-game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CityController : MonoBehaviour
{
    [Header("Listas edificios y Minijuegos")]
    public List<GameObject> buildingObjects = new List<GameObject>();
    /// <summary>
    /// Stage per building, in the same order as buildingObjects; LoadData replaces it from
    /// cadenaDatosEfidicios and SaveDataBuildings rebuilds it.
    /// </summary>
    public List<int> BuildingStates = new List<int>();

    [Space(5)]
    public List<GameObject> miniGamesObjects = new List<GameObject>();
    /// <summary>
    /// Star strings per mini-game, indexed like miniGamesObjects: index 0 holds futbol, 1 to 6 hold
    /// cocina0 to cocina5, and 7 to 10 hold hacking0 to hacking3.
    /// </summary>
    public List<string> miniGamesStates = new List<string>();

    /// <summary>
    /// Inspector mirrors of StateProgress values, refreshed by UpdateDatosControl; editing them
    /// does not change the progression.
    /// </summary>
    [Header("Datos Progreso")]
    public int cocinaEstrellas;
    public int hackEstrellas;
    public int futbolEstrellas;
    public int ladrillos;
    public int poblacion;
    public int nivelCiudad;
    

    [Space(5)]
    public string cadenaDatosEfidicios;

    /// <summary>
    /// Totals filled by RecountTotalValues: summed populationValue and stage costs over all
    /// buildings, and counts of special versus ordinary buildings.
    /// </summary>
    [Space(5)]
    [Header("Datos Control")]
    public int totalPopulation;
    public int totalCost;

    public int totalCasas; 
    public int totalMonumentos;

    [Header("Enlaces")]
    [Space(5)]
    public GameObject raycastController;
    public GameObject interactablesContainer;
    public GameObject miniGamesContainer;
    public GameObject cameraMovent;
    public GameObject uiController;

    [Space(5)]
    [Header("Materiales")]

    public Material spriteMaterialDefault;
    public Material spriteMaterialOutlineBuilding;
    public Material spriteMaterialOutlineWork;
    public Material spriteMaterialOutlineSpecial;

    // Start is called before the first frame update
    IEnumerator Start()
    {
        // Pedimos el usuario a la api y cargamos la ciudad con su progreso
        yield return ApiController.Instance.GetData();

        // Un profesor ve las pantallas de sus clases y alumnos
        if (ApiController.dataApi.IsTeacherResponse())
        {
            // The city itself is never loaded on this path, so none of the lists below are filled.
            FindObjectOfType<TeacherControls>().ShowTeacherStudentData(true);
            yield break;
        }

        // A missing activityResult passes null to ImportProgression through the ?. operator.
        StateProgress.actualProgression = Progression.ImportProgression(ApiController.dataApi.activityResult?.logUnity);
        InitLists();
        GetData();
        // Must follow GetData because it edits miniGamesStates. A true result triggers one PutData
        // call after LoadData has applied the merged values.
        bool played = LastGameResult();
        LoadData();

        if (played)
            ApiController.Instance.PutData(true);
    }

    /// <summary>
    /// Lleva a la ciudad el resultado de la última partida: las estrellas de la fase jugada, los
    /// ladrillos y la nota.
    /// </summary>
    bool LastGameResult()
    {
        // When none of the three flags is set, the loaded strings stay as they are and Start makes
        // no upload.
        if (!StageValues.played_Futbol && !StageValues.played_Cocina && !StageValues.played_Hacking)
            return false;

        foreach (GameObject o in miniGamesObjects)
        {
            MiniGame miniGame = o.GetComponent<MiniGame>();
            // Stage offset inside this pack: with initLvl 4 and played_lvl 6, fase is 2, the third
            // entry of the star list.
            int fase = StageValues.played_lvl - miniGame.initLvl;

            // A pack matches only when all three kind flags equal the played flags and the offset
            // falls within its stages, so a level outside every pack changes nothing.
            if (miniGame.futbol == StageValues.played_Futbol && miniGame.cocina == StageValues.played_Cocina && miniGame.hack == StageValues.played_Hacking
                && fase >= 0 && fase < miniGame.fases.Count)
            {
                List<int> estrellas = MyTools.Tools.StringADigitos(miniGamesStates[FindMeMiniGame(o)]);
                // Keeps the best result: a replay with fewer stars than stored leaves the entry as
                // it was.
                estrellas[fase] = Mathf.Max(estrellas[fase], ScenesController.estrellasObtenidas);
                miniGamesStates[FindMeMiniGame(o)] = MyTools.Tools.DigitosAString(estrellas);
            }
        }

        // Writes all eleven strings back in the same fixed order GetData used to add them, so
        // miniGamesStates needs at least eleven entries.
        StateProgress.actualProgression.futbol = miniGamesStates[0];
        StateProgress.actualProgression.cocina0 = miniGamesStates[1];
        StateProgress.actualProgression.cocina1 = miniGamesStates[2];
        StateProgress.actualProgression.cocina2 = miniGamesStates[3];
        StateProgress.actualProgression.cocina3 = miniGamesStates[4];
        StateProgress.actualProgression.cocina4 = miniGamesStates[5];
        StateProgress.actualProgression.cocina5 = miniGamesStates[6];
        StateProgress.actualProgression.hacking0 = miniGamesStates[7];
        StateProgress.actualProgression.hacking1 = miniGamesStates[8];
        StateProgress.actualProgression.hacking2 = miniGamesStates[9];
        StateProgress.actualProgression.hacking3 = miniGamesStates[10];

        StateProgress.actualProgression.ladrillos += ScenesController.ladrillosConseguidos;
        ApiController.SetNota(3, (float)ScenesController.notaObtenida);
        StageValues.RestartValues();
        return true;
    }

    /// <summary>
    /// IndexOf returns -1 for an object not in the list, and callers index other lists with the
    /// result.
    /// </summary>
    public int FindMeBuilding(GameObject building) 
    {
        return buildingObjects.IndexOf(building);
    }

    public int FindMeMiniGame(GameObject miniGame)
    {
        return miniGamesObjects.IndexOf(miniGame);
    }

    /// <summary>
    /// Fills both object lists from the containers' children in hierarchy order, which fixes the
    /// index that every state list is read with. A second call appends the same objects again.
    /// </summary>
    public void InitLists() 
    {
        foreach (Transform d in interactablesContainer.transform)
        {
            buildingObjects.Add(d.gameObject);
        }

        foreach (Transform t in miniGamesContainer.transform)
        {
            miniGamesObjects.Add(t.gameObject);
        }

        RecountTotalValues();

    }

    /// <summary>
    /// Appends the eleven star strings in the fixed order LastGameResult expects, then copies the
    /// saved building string and city level. Entries from the buildings and miniGames collections
    /// are appended after those, so mini-game stars from that collection land after index 10.
    /// LoadData later replaces BuildingStates wholesale.
    /// </summary>
    public void GetData() 
    {
        Debug.Log("GetData");

        miniGamesStates.Add(StateProgress.actualProgression.futbol);

        miniGamesStates.Add(StateProgress.actualProgression.cocina0);
        miniGamesStates.Add(StateProgress.actualProgression.cocina1);
        miniGamesStates.Add(StateProgress.actualProgression.cocina2);
        miniGamesStates.Add(StateProgress.actualProgression.cocina3);
        miniGamesStates.Add(StateProgress.actualProgression.cocina4);
        miniGamesStates.Add(StateProgress.actualProgression.cocina5);

        miniGamesStates.Add(StateProgress.actualProgression.hacking0);
        miniGamesStates.Add(StateProgress.actualProgression.hacking1);
        miniGamesStates.Add(StateProgress.actualProgression.hacking2);
        miniGamesStates.Add(StateProgress.actualProgression.hacking3);

        cadenaDatosEfidicios = StateProgress.actualProgression.cadenaDatosEfidicios;
        nivelCiudad = StateProgress.actualProgression.nivelCiudad;

        Debug.Log("Get DATA Base: " 
            + cocinaEstrellas.ToString() + " - " 
            + hackEstrellas.ToString() + " - " 
            + futbolEstrellas.ToString() + " - "
            + ladrillos.ToString() + " - "
            + poblacion.ToString()
            );

        foreach (Progression.BuildingObj o in StateProgress.actualProgression.buildings) 
        {
            BuildingStates.Add(o.state);
        }

        foreach (Progression.MiniGamesObj o in StateProgress.actualProgression.miniGames)
        {
            miniGamesStates.Add(o.stars);
        }

    }

    public void RecountTotalValues() 
    {
        //Poblacion
        totalMonumentos = 0;
        // All four totals are reset before summing, so repeated calls do not accumulate.
        totalCasas = 0;
        totalPopulation = 0;
        totalCost = 0;

        foreach (GameObject o in buildingObjects)
        {
            totalPopulation += o.GetComponent<Building>().populationValue;
            totalCost += o.GetComponent<Building>().TotalCostValue();

            if (o.GetComponent<Building>().specialBuilding)
                totalMonumentos++;
            else
                totalCasas++;
        }
    }

    public void LoadData() 
    {
        Debug.Log("LoadData");

        // Each MiniGame.InitState adds its own sum to these totals; without this reset, a second
        // load would count every star twice.
        StateProgress.actualProgression.cocinaEstrellas = 0;
        StateProgress.actualProgression.hackEstrellas = 0;
        StateProgress.actualProgression.futbolEstrellas = 0;

        foreach (GameObject o in miniGamesObjects)
        {
            int id = FindMeMiniGame(o);
            // miniGamesStates needs an entry for every mini-game object, matched by child order.
            o.GetComponent<MiniGame>().InitState(miniGamesStates[id]);
        }
        
        // The parsed list needs at least one entry per building, read in buildingObjects order.
        BuildingStates = MyTools.Tools.StringADigitos(cadenaDatosEfidicios);

        foreach (GameObject o in buildingObjects) 
        {
            int id = FindMeBuilding(o);
            o.GetComponent<Building>().InitState(BuildingStates[id]);
        }    

        Update_UI();
        UpdateDatosControl();
    }

    /// <summary>
    /// Only copies into the inspector fields; the values themselves live in
    /// StateProgress.actualProgression.
    /// </summary>
    public void UpdateDatosControl() 
    {
        cocinaEstrellas = StateProgress.actualProgression.cocinaEstrellas;
        hackEstrellas = StateProgress.actualProgression.hackEstrellas;
        futbolEstrellas = StateProgress.actualProgression.futbolEstrellas;

        ladrillos = StateProgress.actualProgression.ladrillos;

        poblacion = StateProgress.actualProgression.poblacion;
    }

    public void Update_UI() 
    {
        uiController.GetComponent<UiController>().UpdateUI(nivelCiudad.ToString());
    }

    /// <summary>
    /// Re-reads actualState from every building in buildingObjects order, so the encoded string
    /// matches the scene regardless of what BuildingStates held before.
    /// </summary>
    public void SaveDataBuildings() 
    {
        BuildingStates.Clear();
        foreach (GameObject o in buildingObjects)
        {
            BuildingStates.Add(o.GetComponent<Building>().actualState);
        }

        StateProgress.actualProgression.cadenaDatosEfidicios = MyTools.Tools.DigitosAString(BuildingStates);
        cadenaDatosEfidicios = StateProgress.actualProgression.cadenaDatosEfidicios;
    }

    public void OpenBuildingPanel(GameObject Building) 
    {
        uiController.GetComponent<UiController>().StartBuildingPanel(Building);
    }

    public void OpenMinigamePanel(GameObject MiniGame)
    {
        Debug.Log("Abrir Gamepanel");
        uiController.GetComponent<UiController>().StartMiniGamePanel(MiniGame);
    }

    public void ResaltarCasas(bool state) 
    {
        foreach (GameObject o in buildingObjects) 
        {
            o.GetComponent<Building>().OutlineHousesController(state);
        }
    }

    public void ResaltarEdificios(bool state)
    {
        foreach (GameObject o in buildingObjects)
        {
            o.GetComponent<Building>().OutlineBuildingsController(state);
        }
    }

    public void ResaltarMiniJuegos(bool state) 
    {
        foreach (GameObject o in miniGamesObjects)
        {
            o.GetComponent<MiniGame>().OulineMiniGameController(state);
        }
    }

    public int CountBuildings() 
    {
        return buildingObjects.Count;
    }

    public int CountMiniGames() 
    {
        return miniGamesObjects.Count;
    }
}
