/*
 * Owns the city's shared state: star counts, bricks, population, and the digit string
 * cadenaDatosEfidicios that encodes building states and mini-game stars. GetData fills that string
 * from the last API response or from a default, and LoadData parses it into the scene's Building
 * and MiniGame objects and totals. RecountTotalValues writes current building states back into the
 * string, rebuilds ladrillos and reloads. SaveDataBuildings rebuilds the string from the scene
 * when the building panel closes. Each state is one character, so string positions line up with
 * list indexes, and InitLists must size the state lists before LoadData writes into them by index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CityController : MonoBehaviour
{
    [Header("Datos Progreso")]
    public int cocinaEstrellas;
    public int hackEstrellas;
    public int futbolEstrellas;

    /// <summary>
    /// Bricks. UpdateBuilding spends them, and RecountTotalValues rebuilds them as the cost of
    /// every phase already built.
    /// </summary>
    public int ladrillos;
    public int poblacion;
    public int nivelCiudad;

    [Space(5)]
    public string cadenaDatosEfidicios;

    [Space(5), Header("Datos Control")]
    public int totalPopulation;
    public int totalCost;
    public int totalCasas;
    public int totalMonumentos;

    [Space(5), Header("Enlaces")]
    public GameObject raycastController;
    public GameObject interactablesContainer;
    public GameObject miniGamesContainer;
    public GameObject cameraMovent;
    public GameObject uiController;

    [Space(5), Header("Materiales")]
    public Material spriteMaterialDefault;
    public Material spriteMaterialOutlineBuilding;
    public Material spriteMaterialOutlineWork;
    public Material spriteMaterialOutlineSpecial;

    //LISTAS DE EDIFICIOS
    [Header("Listas edificios y Minijuegos")]
    public List<GameObject> buildingObjects;     //para recibir la lista de edificios
    /// <summary>
    /// Parallel to buildingObjects; InitLists fills it and LoadData overwrites it per index.
    /// </summary>
    public List<int> BuildingStates;

    [Space(5)]
    public List<GameObject> miniGamesObjects;
    /// <summary>
    /// Parallel to miniGamesObjects; InitLists fills it and LoadData sets every entry to "000".
    /// </summary>
    public List<string> miniGamesStates;

    /// <summary>
    /// Linear search without an early exit, so with duplicates the last matching index wins;
    /// returns -1 when the object is absent.
    /// </summary>
    public int FindMeBuilding(GameObject building)
    {
        int result=-1;
        for (int i = 0; i < buildingObjects.Count; i++)
        {
            if (building == buildingObjects[i])
            {
                result = i;
            }
        }
        return result;
    }

    /// <summary>
    /// Same search over miniGamesObjects.
    /// </summary>
    public int FindMeMiniGame(GameObject miniGame)
    {
        int result = -1;
        for (int i = 0; i < miniGamesObjects.Count; i++)
        {
            if (miniGame == miniGamesObjects[i])
            {
                result = i;
            }
        }
        return result;
    }

    //inicializa la lista y guarda los edificios antiguos
    public void InitLists()
    {
        // LoadData assigns BuildingStates[i] and miniGamesStates[i] by index, which throws on a
        // list shorter than the object list; these zeros provide the slots.
        for (int i = 0; i < buildingObjects.Count; i++)
        {
            BuildingStates.Add(0);
        }

        for (int i = 0; i < miniGamesObjects.Count; i++)
        {
            miniGamesStates.Add("0");
        }
    }

    //saca los datos de la api y los ordena para utilizarlos en el juego
    public void GetData()
    {
        //EL JSON SOLO EXISTE CUANDO HAY CONEXCION A LA API
        //abrimos sesion
        if (ApiController.connected)//si entra cuando hay juego guardado
        {
            // Nothing here runs unless ApiController.GetData has set connected. With a saved log,
            // level and stars come from the raw GET text through the colon-split parsers, which
            // return "0" when the text is too short.
            if (ApiController.dataApi.activityResult.logUnity != "")
            {
                //recogemos los datos de la api
                nivelCiudad = int.Parse(ApiController.dataApi.GetLevelCity(ApiController.actProgressionTemp));

                futbolEstrellas = int.Parse(ApiController.dataApi.GetFutbolStars(ApiController.actProgressionTemp));
                cocinaEstrellas = int.Parse(ApiController.dataApi.GetCocinaStars(ApiController.actProgressionTemp));
                hackEstrellas = int.Parse(ApiController.dataApi.GetHackingStars(ApiController.actProgressionTemp));

                // The raw GET text becomes the data string that LoadData parses by digit position.
                cadenaDatosEfidicios = ApiController.actProgressionTemp;
                Debug.Log(ApiController.actProgressionTemp);

                //recontamos todo
                LoadData();
                RecountTotalValues();

                //actualizamos la ui
                gameObject.GetComponent<UiController>().UpdateUI(nivelCiudad + "");

                //pasar los datos a la api
                StartCoroutine(ApiController.Instance.CallApi());
            }
            else//sin datos api
            {
                // Default layout used when a session has no saved log; it goes through the same
                // LoadData and RecountTotalValues path.
                cadenaDatosEfidicios = "100000000003500000031016300100000000";

                futbolEstrellas = 30;
                hackEstrellas = 12;
                cocinaEstrellas = 18;

                LoadData();
                RecountTotalValues();

                // With connected cleared, a later GetData call does nothing until
                // ApiController.GetData sets it again; firstConnection marks this session as new.
                ApiController.connected = false;
                ApiController.Instance.firstConnection = true;
            }
        }
    }

    public void RecountTotalValues()
    {
        // Starts from zero so the total counts only what is built now.
        ladrillos = 0;
        gameObject.GetComponent<UiController>().txt_ladrillos.text = "" + 0 + "";

        //recontamos los valores de poblacion y coste
        for (int i = 0; i < buildingObjects.Count; i++)
        {
            // Only states above zero are written back; a building at state 0 keeps whatever digit
            // the string already holds at its position.
            if (buildingObjects[i].GetComponent<Building>().actualState>0)
            {
                // Remove followed by Insert replaces one character. Example: "1000" with building
                // 1 at state 3 becomes "1300".
                cadenaDatosEfidicios = cadenaDatosEfidicios.Remove(i, 1);
                cadenaDatosEfidicios = cadenaDatosEfidicios.Insert(i, "" + buildingObjects[i].GetComponent<Building>().actualState + "");       
            }

            // Adds values[0] up to values[actualState - 1]. Example: state 2 with values [5, 8,
            // 12] adds 13 bricks.
            for (int a = 0; a < buildingObjects[i].GetComponent<Building>().actualState; a++)
            { 
                ladrillos += buildingObjects[i].GetComponent<Building>().values[a];
                gameObject.GetComponent<UiController>().txt_ladrillos.text = "" + ladrillos + "";
            }
        }

        // Reparses the updated string so states and totals match it.
        LoadData();
    }

    //carga todos los datos en los objetos de la escena y en las variables necesarias
    public void LoadData()
    {
        //Zona de crear objetos
        totalPopulation = 0;
        totalCasas = 0;
        totalMonumentos = 0;

        //comprobamos si hay datos de progreso de los edificios
        if (cadenaDatosEfidicios != "")
        {
            //creamos los edificios y cargamos sus datos
            for (int i = 0; i < buildingObjects.Count; i++)
            {
                // Every building is activated, whatever its state.
                buildingObjects[i].SetActive(true);
                // Character i is the state of building i, so the string needs at least
                // buildingObjects.Count digits.
                BuildingStates[i] = int.Parse(cadenaDatosEfidicios[i].ToString());


                // Special buildings and buildings with a population requirement add
                // populationValue once per state above 1, so state 3 adds it twice and counts two
                // houses. Other buildings, with requirement 0, count as monuments and add it once
                // at any state.
                if (buildingObjects[i].GetComponent<Building>().specialBuilding)
                {
                    for (int a = 1; a < BuildingStates[i]; a++)
                    {
                        totalPopulation += buildingObjects[i].GetComponent<Building>().populationValue;
                        totalCasas += 1;
                    }
                }else if(buildingObjects[i].GetComponent<Building>().populationRequirement==0){
                    totalMonumentos += 1;
                    totalPopulation += buildingObjects[i].GetComponent<Building>().populationValue;
                }
                else
                {
                    for (int a = 1; a < BuildingStates[i]; a++)
                    {
                        totalPopulation += buildingObjects[i].GetComponent<Building>().populationValue;
                        totalCasas += 1;
                    }
                }
                // InitState runs before the name checks below, which read the actualState it sets.
                buildingObjects[i].gameObject.GetComponent<Building>().InitState(BuildingStates[i]);

                //objeto custommer 2
                if (buildingObjects[i].GetComponent<Building>().buildingName=="Residencia Alfa" && buildingObjects[i].GetComponent<Building>().actualState == 3)
                {
                    // When "Residencia Alfa" is at state 3, the second-to-last building is
                    // switched on at state 1 and counted as one more house.
                    GameObject extraBuilding;
                    extraBuilding = buildingObjects[buildingObjects.Count-2];
                    extraBuilding.SetActive(true);
                    extraBuilding.GetComponent<Building>().InitState(1);
                    totalPopulation += extraBuilding.GetComponent<Building>().populationValue;
                    totalCasas += 1;
                }

                // These named buildings add populationValue and one house again, on top of the
                // counts above and at any state.
                if (buildingObjects[i].GetComponent<Building>().buildingName == "Vivienda digital")
                {
                    totalPopulation += buildingObjects[i].GetComponent<Building>().populationValue;
                    totalCasas += 1;
                }

                if (buildingObjects[i].GetComponent<Building>().buildingName == "Residencia Beta" + "")
                {
                    totalPopulation += buildingObjects[i].GetComponent<Building>().populationValue;
                    totalCasas += 1;
                }

                if (buildingObjects[i].GetComponent<Building>().buildingName == "Residencia Gamma")
                {
                    totalPopulation += buildingObjects[i].GetComponent<Building>().populationValue;
                    totalCasas += 1;
                }
            }
        }

        for (int i = 0; i < miniGamesObjects.Count; i++)
        {
            // The state string for mini-game i is characters 3i to 3i + 2; for i = 1 that is 3 to
            // 5.
            miniGamesStates[i] = "000";
            miniGamesObjects[i].GetComponent<MiniGame>().InitState(cadenaDatosEfidicios[0+(3*i)].ToString() + cadenaDatosEfidicios[1 + (3 * i)].ToString() + cadenaDatosEfidicios[2 + (3 * i)].ToString());
            // Counters are reset here so repeated loads do not add stars on top of old ones.
            miniGamesObjects[i].GetComponent<MiniGame>().totalActualStars = 0;
            miniGamesObjects[i].GetComponent<MiniGame>().estrellasLista = new List<int>() { 0, 0, 0 };
            // Star digits start after the first Count*3 characters. With 3 mini-games that is
            // position 9, and mini-game i reads its three digits from 9 + 3i.
            for (int a=0;a < 3; a++)
            {
                // A digit d above zero counts as d stars; a zero leaves the slot at 0.
                if (int.Parse(cadenaDatosEfidicios[miniGamesObjects.Count * 3 + 3 * i + a].ToString())>0){
                    miniGamesObjects[i].GetComponent<MiniGame>().totalActualStars+= int.Parse(cadenaDatosEfidicios[miniGamesObjects.Count * 3 + 3 * i + a].ToString());
                    
                    miniGamesObjects[i].GetComponent<MiniGame>().estrellasLista[(a % 3)] = int.Parse(cadenaDatosEfidicios[miniGamesObjects.Count * 3 + 3 * i + a].ToString());
                }
            }           
        }
        Update_UI();

        // Highlights are cleared after every load.
        ResaltarCasas(false);
        ResaltarEdificios(false);
        ResaltarMiniJuegos(false);
    }

    //actualiza los datos de poblacion y coste
    public void UpdateDatosControl()
    {
        poblacion = totalPopulation;
    }

    //actualiza la UI
    public void Update_UI()
    {
    }

    /// <summary>
    /// Rebuilds the string from scratch: each building's actualState in list order, then each
    /// mini-game's three star digits. Example: buildings at 1, 0, 2 and one mini-game with stars
    /// [3, 1, 0] give "102310".
    /// </summary>
    public void SaveDataBuildings()
    {
        cadenaDatosEfidicios = "";
        for (int i = 0; i < 0 + buildingObjects.Count; i++)
        {
            cadenaDatosEfidicios += buildingObjects[i].GetComponent<Building>().actualState;
        }

        for (int i = 0; i < miniGamesObjects.Count*3; i++)
        {
            // The appends run once per mini-game, at i = 0, 3, 6, and i / 3 is that mini-game's
            // index.
            if (i % 3 == 0)
            {
                cadenaDatosEfidicios += miniGamesObjects[i/3].GetComponent<MiniGame>().estrellasLista[0] + "";
                cadenaDatosEfidicios += miniGamesObjects[i / 3].GetComponent<MiniGame>().estrellasLista[1] + "";
                cadenaDatosEfidicios += miniGamesObjects[i / 3].GetComponent<MiniGame>().estrellasLista[2] + "";
            }
        }
    }

    //abre el panel con la opcion de mejorar
    public void OpenBuildingPanel(GameObject Building)
    {
        //abrimos el panel del edificio
        raycastController.GetComponent<RayCast>().RaycastPause(true);
        // RaycastPause also pauses camera movement; closeBuildingPanel resumes both.
        uiController.GetComponent<UiController>().StartBuildingPanel(Building);
        
        
    }

    public void OpenMinigamePanel(GameObject MiniGame)
    {
        // Same pause as the building panel before the mini-game panel opens.
        raycastController.GetComponent<RayCast>().RaycastPause(true);
        uiController.GetComponent<UiController>().StartMiniGamePanel(MiniGame);
    }

    /// <summary>
    /// Special buildings and buildings with a population requirement take the house outline when
    /// state is true; the rest are set back to default.
    /// </summary>
    public void ResaltarCasas(bool state)
    {
        for (int i = 0; i < buildingObjects.Count; i++)
        {
            if(buildingObjects[i].GetComponent<Building>().specialBuilding)
            {
                buildingObjects[i].GetComponent<Building>().OutlineHousesController(state);
            }
            else
            {
                if (buildingObjects[i].GetComponent<Building>().populationRequirement == 0)
                {
                    buildingObjects[i].GetComponent<Building>().OutlineHousesController(false);
                }
                else
                {
                    buildingObjects[i].GetComponent<Building>().OutlineHousesController(state);
                }
                 
            }
        }
    }

    /// <summary>
    /// The mirror of ResaltarCasas: only non-special buildings with population requirement 0 take
    /// the work outline.
    /// </summary>
    public void ResaltarEdificios(bool state)
    {
        for (int i = 0; i < buildingObjects.Count; i++)
        {
            if (buildingObjects[i].GetComponent<Building>().specialBuilding)
            {
                buildingObjects[i].GetComponent<Building>().OutlineBuildingsController(false);
            }
            else
            {
                if (buildingObjects[i].GetComponent<Building>().populationRequirement == 0)
                {
                    buildingObjects[i].GetComponent<Building>().OutlineBuildingsController(state);
                }
                else
                {
                    buildingObjects[i].GetComponent<Building>().OutlineBuildingsController(false);
                }
            }
        }
    }

    /// <summary>
    /// state false does not mean the default material for every mini-game, because
    /// OulineMiniGameController gives non-futbol mini-games the special outline.
    /// </summary>
    public void ResaltarMiniJuegos(bool state)
    {
        for (int i = 0; i < miniGamesObjects.Count; i++)
        {
            miniGamesObjects[i].GetComponent<MiniGame>().OulineMiniGameController(state);
        }
    }

    /// <summary>
    /// Counts buildings above state 0.
    /// </summary>
    public int CountBuildings()
    {
        int result=0;
        for (int i = 0; i < buildingObjects.Count; i++)
        {
            if (buildingObjects[i].GetComponent<Building>().actualState > 0)
            {
                result++;
            }
        }

        return result;
    }

    /// <summary>
    /// A mini-game counts only when its stars sum to more than 3: [1, 1, 1] does not count, [2, 1,
    /// 1] does.
    /// </summary>
    public int CountMiniGames()
    {
        int result = 0;
        for (int i = 0; i < miniGamesObjects.Count; i++)
        {
            int SumRecolleccionables=0;

            for (int a = 0; a<miniGamesObjects[i].GetComponent<MiniGame>().estrellasLista.Count; a++)
            {
                SumRecolleccionables += miniGamesObjects[i].GetComponent<MiniGame>().estrellasLista[a];
            }

            if (SumRecolleccionables>3)
            {
                result++;
            }
        }

        return result;
    }
}
