/*
 * Tracks one city building as a sequence of stages: fases holds the sprite of each stage, values
 * holds its ladrillos cost, and actualState is the index shown. Stage changes charge or refund
 * ladrillos and poblacion in the shared StateProgress.actualProgression. They then ask the
 * CityController two levels up the hierarchy to rebuild its saved state string and refresh its UI
 * and mirror fields, and finally call ApiController.Instance.PutData(true). A click reaches
 * StartBehavior, which opens the building panel through CityController. CanBeUpdated holds the
 * checks that pair with UpdateBuilding. InitState relies on Start having already set totalFases
 * and the materials.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Building : MonoBehaviour
{
    [Header("Enlaces")]
    public GameObject CityController;

    [Header("Listas")]
    [Space(5)]
    public List<Sprite> fases = new List<Sprite>();
    public List<int> values = new List<int>();

    [Header("Estados")]
    [Space(5)]
    public int actualState;
    public int totalFases;
    public bool ended;
    public bool specialBuilding;

    [Header("Info")]
    public string buildingName;

    public int populationValue;
    public int populationRequirement;

    /// <summary>
    /// Population given by the four residential names in AssignValues, in ascending size.
    /// </summary>
    int population_S = 5;
    int population_M = 15;
    int population_L = 40;
    int population_XL = 100;
    /// <summary>
    /// Distance under which CheckForNearbyDuplicate treats another collider as sitting on the same
    /// spot.
    /// </summary>
    float proximityThreshold = 0.01f;

    private Material defaultMaterial;
    private Material outlineHouseMaterial; 
    private Material outlineSpecialMaterial;


    // Start is called before the first frame update
    void Start()
    {
        // Assumes the building sits two levels below the object that carries CityController; an
        // object without a grandparent throws here.
        CityController = this.gameObject.transform.parent.gameObject.transform.parent.gameObject;
        // totalFases mirrors fases.Count, so the last valid stage index is totalFases - 1, and
        // every bound check below uses it.
        totalFases = fases.Count;

        defaultMaterial = CityController.GetComponent<CityController>().spriteMaterialDefault;

        outlineHouseMaterial = CityController.GetComponent<CityController>().spriteMaterialOutlineBuilding;

        outlineSpecialMaterial = CityController.GetComponent<CityController>().spriteMaterialOutlineSpecial;

        AssignValues();
    }
    

    /// <summary>
    /// Sets populationValue and populationRequirement from exact, case-sensitive matches on
    /// buildingName; a name that matches none keeps the inspector values. Only the four residential
    /// names give population. The other names listed here need 100 poblacion, except the last two,
    /// which need 5500 and 6700.
    /// </summary>
    private void AssignValues() 
    {
        //POBLACION-----------------------
        if (buildingName.Equals("Casa"))
            populationValue = population_S;

        if (buildingName.Equals("Casa d'hostes"))
            populationValue = population_M;

        if (buildingName.Equals("Apartaments"))
            populationValue = population_L;

        if (buildingName.Equals("Edifici Residencial"))
            populationValue = population_XL;
        //-----------------------------------


        //Poblacion minima
        if (buildingName.Equals("Ajuntament"))
            populationRequirement = 100;

        if (buildingName.Equals("Banc"))
            populationRequirement = 100;

        if (buildingName.Equals("Benzinera"))
            populationRequirement = 100;

        if (buildingName.Equals("Bombers"))
            populationRequirement = 100;

        if (buildingName.Equals("Col·legi"))
            populationRequirement = 100;

        if (buildingName.Equals("Policia"))
            populationRequirement = 100;

        if (buildingName.Equals("Hospital"))
            populationRequirement = 100;

        if (buildingName.Equals("Universitat"))
            populationRequirement = 100;

        if (buildingName.Equals("Jutjat"))
            populationRequirement = 100;

        if (buildingName.Equals("Central elèctrica"))
            populationRequirement = 100;

        if (buildingName.Equals("Església"))
            populationRequirement = 100;

        if (buildingName.Equals("Tendeta"))
            populationRequirement = 100;

        if (buildingName.Equals("Cafeteria"))
            populationRequirement = 100;

        if (buildingName.Equals("Tenda"))
            populationRequirement = 100;

        if (buildingName.Equals("Barberia"))
            populationRequirement = 100;

        if (buildingName.Equals("Llibreria"))
            populationRequirement = 100;

        if (buildingName.Equals("Centre comercial"))
            populationRequirement = 100;

        if (buildingName.Equals("Estació de trens"))
            populationRequirement = 100;

        if (buildingName.Equals("Port de càrrega"))
            populationRequirement = 100;

        if (buildingName.Equals("Oficina d'una planta"))
            populationRequirement = 100;

        if (buildingName.Equals("Oficina de dues plantes"))
            populationRequirement = 100;

        if (buildingName.Equals("Gratacels 1"))
            populationRequirement = 100;

        if (buildingName.Equals("Gratacels 2"))
            populationRequirement = 100;

        if (buildingName.Equals("Gratacels 3"))
            populationRequirement = 100;

        if (buildingName.Equals("Parc d'atraccions"))
            populationRequirement = 100;

        if (buildingName.Equals("Parc Aquàtic"))
            populationRequirement = 100;

        if (buildingName.Equals("Hotel"))
            populationRequirement = 100;

        if (buildingName.Equals("Planetari"))
            populationRequirement = 100;

        if (buildingName.Equals("Cinema"))
            populationRequirement = 100;

        if (buildingName.Equals("Gimnàs"))
            populationRequirement = 100;

        if (buildingName.Equals("Museu"))
            populationRequirement = 100;

        if (buildingName.Equals("Emissora de televisió"))
            populationRequirement = 5500;

        if (buildingName.Equals("Llançadora Espacial"))
            populationRequirement = 6700;

    }

    /// <summary>
    /// Sums every stage cost, including values[0]; for values {0, 10, 20} it returns 30.
    /// CityController.RecountTotalValues adds these per-building sums into its totalCost.
    /// </summary>
    public int TotalCostValue() 
    {
        int costTotal = 0;
        foreach(int i in values)
        {
            costTotal += i;
        }
        return costTotal;
    }

    /// <summary>
    /// Highlights only non-special buildings. Turning the highlight on skips finished ones, while
    /// turning it off restores the default material whether the building is finished or not.
    /// </summary>
    public void OutlineHousesController(bool state) 
    {
        if (state && !ended && !specialBuilding)
            GetComponent<SpriteRenderer>().material = outlineHouseMaterial;

        if(!state && !specialBuilding)
            GetComponent<SpriteRenderer>().material = defaultMaterial;
    }

    /// <summary>
    /// Mirror of OutlineHousesController for special buildings, using the special outline material
    /// instead.
    /// </summary>
    public void OutlineBuildingsController(bool state)
    {
        if (state && !ended && specialBuilding)
            GetComponent<SpriteRenderer>().material = outlineSpecialMaterial;

        if (!state && specialBuilding)
            GetComponent<SpriteRenderer>().material = defaultMaterial;
    }

    /// <summary>
    /// Compares this collider's position with every other Collider2D in the scene and logs a
    /// warning for each one closer than proximityThreshold, which flags two objects stacked on the
    /// same point.
    /// </summary>
    void CheckForNearbyDuplicate()
    {
        Collider2D myCol = GetComponent<Collider2D>();
        if (myCol == null) return;

        foreach (var other in FindObjectsOfType<Collider2D>())
        {
            if (other == myCol) continue;

            float dist = Vector2.Distance(transform.position, other.transform.position);

            if (dist < proximityThreshold)
            {
                Debug.LogWarning(
                    $"[Warnig {name}] está muy cerca de '{other.name}' en {transform.position}. Posible duplicado."
                );
            }
        }
    }

    /// <summary>
    /// Entry point for RayCast clicks; GetMyIndex logs this building's slot in
    /// CityController.buildingObjects before the panel opens.
    /// </summary>
    public void StartBehavior() 
    {
        Debug.Log("Edificio en Position :" + GetMyIndex());
        InfoStateBuilding();
    }

    public void InfoStateBuilding() 
    {
        CityController.GetComponent<CityController>().OpenBuildingPanel(this.gameObject);
    }

    /// <summary>
    /// Restores a saved stage without touching ladrillos or poblacion; state must be a valid index
    /// into fases, and CheckIsEnded then derives ended from it.
    /// </summary>
    public void InitState(int state) 
    {
        actualState = state;
        GetComponent<SpriteRenderer>().sprite = fases[actualState];

        CheckIsEnded();
    }

    /// <summary>
    /// Precondition: CanBeUpdated returned true, since this method checks nothing itself and reads
    /// fases and values at the incremented index. After the increment, values[actualState] is the
    /// same entry CanBeUpdated compared with ladrillos.
    /// </summary>
    public void UpdateBuilding() 
    {
        Debug.Log("construir " + buildingName);
        
        actualState += 1;
        GetComponent<SpriteRenderer>().sprite = fases[actualState];
        // CheckIsEnded must run before the collider step below, which reads ended.
        CheckIsEnded();

        StateProgress.actualProgression.ladrillos -= values[actualState];

        // Population is added once, on the step that reaches the last stage. With three stages,
        // moving from 1 to 2 makes actualState + 1 equal 3 and adds populationValue.
        if(actualState+1 >= totalFases)
            StateProgress.actualProgression.poblacion += populationValue;

        // Finished buildings stop receiving RayCast hits, except the one named Llançadora
        // Espacial; RestartBuilding turns the collider back on.
        if (ended && !buildingName.Equals("Llançadora Espacial"))
            GetComponent<PolygonCollider2D>().enabled = false;

        // Needs a valid index from GetMyIndex. SaveDataBuildings right after this rebuilds the
        // whole list from every building's actualState and encodes it into cadenaDatosEfidicios.
        CityController.GetComponent<CityController>().BuildingStates[GetMyIndex()] = actualState;

        CityController.GetComponent<CityController>().SaveDataBuildings();
        CityController.GetComponent<CityController>().Update_UI();
        CityController.GetComponent<CityController>().UpdateDatosControl();
        ApiController.Instance.PutData(true);

    }

    /// <summary>
    /// Checks in order that a next stage exists, that ladrillos cover that next stage's cost, and
    /// that poblacion meets populationRequirement. With values {0, 10, 20} at stage 0, ladrillos 8
    /// fails the second check because 8 &lt; 10.
    /// </summary>
    public bool CanBeUpdated() 
    {
        if(actualState + 1 >= totalFases) 
        {
            Debug.Log("Edificio terminado");
            return false;
        }

        if(StateProgress.actualProgression.ladrillos < values[actualState + 1])
        {
            Debug.Log("No Hay dinero suficiente");
            return false;
        }

        if(StateProgress.actualProgression.poblacion < populationRequirement)
        {
            Debug.Log("No hay población sificiente.");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns the building to stage 0. It first removes populationValue if the building was
    /// finished, then adds back values[i] for every stage from actualState down to 0. At stage 2
    /// with values {0, 10, 20}, this adds 30 ladrillos.
    /// </summary>
    public void RestartBuilding() 
    {

        if (actualState + 1 >= totalFases)
            StateProgress.actualProgression.poblacion -= populationValue;


        for (int i = actualState; i >= 0; i--) 
        {
            StateProgress.actualProgression.ladrillos += values[i];
            
        }

        
        actualState = 0;
        GetComponent<SpriteRenderer>().sprite = fases[actualState];
        CheckIsEnded();
        GetComponent<PolygonCollider2D>().enabled = true;

        StateProgress.actualProgression.buildings[GetMyIndex()].state = actualState;

        CityController.GetComponent<CityController>().SaveDataBuildings();
        CityController.GetComponent<CityController>().Update_UI();
        CityController.GetComponent<CityController>().UpdateDatosControl();

        ApiController.Instance.PutData(true);
    }

    /// <summary>
    /// Jumps straight to the last stage, adding populationValue and subtracting the cost of every
    /// stage after the current one. From stage 0 with values {0, 10, 20}, it subtracts 30. A
    /// building already at the last stage returns without changes.
    /// </summary>
    public void BuildAll() 
    {
        
        if (actualState + 1 == totalFases)
            return;

        StateProgress.actualProgression.poblacion += populationValue;

        for (int i = actualState + 1; i < totalFases; i++) 
        {
            StateProgress.actualProgression.ladrillos -= values[i];
        }

        actualState = totalFases - 1;
        GetComponent<SpriteRenderer>().sprite = fases[actualState];
        CheckIsEnded();

        StateProgress.actualProgression.buildings[GetMyIndex()].state = actualState;

        CityController.GetComponent<CityController>().SaveDataBuildings();
        CityController.GetComponent<CityController>().Update_UI();
        CityController.GetComponent<CityController>().UpdateDatosControl();

        ApiController.Instance.PutData(true);
    }

    /// <summary>
    /// ended is true only at the last index. Reaching it also swaps back to the default material,
    /// so no outline stays on a finished building.
    /// </summary>
    public void CheckIsEnded() 
    {
        if(actualState+1 == totalFases) 
        {
            ended = true;
            GetComponent<SpriteRenderer>().material = defaultMaterial;
        }    
        else 
            ended = false;
    }

    /// <summary>
    /// Falls back to the current sprite when there is no next stage, so callers never index past
    /// fases.
    /// </summary>
    public Sprite GetNextStateSprite() 
    {
        if (actualState + 1 < totalFases)
        {
            return fases[actualState + 1];
        }
        else 
        {
            Debug.Log("Entro en un edificio terminado");
            return fases[actualState];
        }
    }

    /// <summary>
    /// Returns 0 for a finished building rather than indexing past values.
    /// </summary>
    public int GetNextStateCost() 
    {
        if (actualState + 1 < totalFases)
        {
            return values[actualState + 1];
        }
        else
        {
            return 0;
        }
    }

    public int GetTotalStates() 
    {
        return totalFases;
    }

    /// <summary>
    /// Slot of this object in CityController.buildingObjects, or -1 when it is not registered
    /// there, in which case the list writes that use the result throw.
    /// </summary>
    private int GetMyIndex() 
    {
        return CityController.GetComponent<CityController>().FindMeBuilding(this.gameObject);
    }

}
