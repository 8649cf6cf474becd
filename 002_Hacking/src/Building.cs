/*
 * Represents one upgradable building. fases holds one sprite per state and values holds the brick
 * cost to leave each state, and actualState indexes both. Upgrades spend CityController.ladrillos.
 * UiController's panel calls UpdateBuilding, BuildAll or RestartBuilding and then has
 * CityController recount the totals. ended is set once actualState reaches totalFases - 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Building : MonoBehaviour
{
    [Header("Enlaces")]
    public GameObject CityController;

    [Space(5), Header("Estados")]
    public int actualState;
    public int totalFases;
    public bool ended;
    public bool specialBuilding;

    [Space(5), Header("Listas")]
    public List<Sprite> fases;
    public List<int> values;

    [Header("Info")]
    public string buildingName;
    public int populationValue;
    public int populationRequirement;

    /// <summary>
    /// Sum of every entry in values; for example, [5, 8, 12] gives 25.
    /// </summary>
    public int TotalCostValue()
    {
        int result=0;
        for (int i = 0; i < values.Count; i++)
        {
            result+= values[i];
        }
        return result;
    }
        
    public void OutlineHousesController(bool state)
    {
        if (state)
        {
            GetComponent<SpriteRenderer>().material = CityController.GetComponent<CityController>().spriteMaterialOutlineBuilding;
        }
        else
        {
            GetComponent<SpriteRenderer>().material = CityController.GetComponent<CityController>().spriteMaterialDefault;
        }
    }

    public void OutlineBuildingsController(bool state)
    {
        if (state)
        {
            GetComponent<SpriteRenderer>().material = CityController.GetComponent<CityController>().spriteMaterialOutlineWork;
        }
        else
        {
            GetComponent<SpriteRenderer>().material = CityController.GetComponent<CityController>().spriteMaterialDefault;
        }
    }

    /// <summary>
    /// At the last state the sprite is left as it is and only ended is set.
    /// </summary>
    public void StartBehavior()
    {
        if (actualState != totalFases-1)
        {
            GetComponent<SpriteRenderer>().sprite = fases[actualState];
        }
        else
        {
            ended = true;
        }
    }

    public void InfoStateBuilding()
    {
        CityController.GetComponent<CityController>().raycastController.GetComponent<RayCast>().RaycastPause(true);
        CityController.GetComponent<CityController>().uiController.GetComponent<UiController>().StartBuildingPanel(this.gameObject);
    }

    /// <summary>
    /// There is no range check: state indexes fases directly, so it must be below fases.Count.
    /// </summary>
    public void InitState(int state)
    {
        actualState = state;
        GetComponent<SpriteRenderer>().sprite = fases[actualState];
    }

    public void UpdateBuilding()
    {
        // Needs a state below the last one and enough bricks for values[actualState]. Example:
        // state 1, values[1] = 8 and 10 bricks give state 2 with 2 bricks left, because after the
        // step the cost is read at actualState - 1.
        if (actualState < totalFases-1 && CityController.GetComponent<CityController>().ladrillos>= values[actualState])
        {
            actualState += 1;
            GetComponent<SpriteRenderer>().sprite = fases[actualState];
            CheckIsEnded();
            CityController.GetComponent<CityController>().ladrillos -= values[actualState-1];
        }
    }

    public bool CanBeUpdated()
    {
        bool canIt;
        if (actualState < totalFases - 1 && CityController.GetComponent<CityController>().ladrillos >= values[actualState])
        {
            canIt = true;
        }
        else
        {
            canIt = false;
        }
        return canIt;
    }


    /// <summary>
    /// Resets only the state and the sprite; ended and the bricks are not changed.
    /// </summary>
    public void RestartBuilding()
    {
        actualState = 0;
        GetComponent<SpriteRenderer>().sprite = fases[actualState];
    }

    public void BuildAll()
    {
        actualState = totalFases-1;
        GetComponent<SpriteRenderer>().sprite = fases[actualState];
        CheckIsEnded();
    }

    public void CheckIsEnded()
    {
        if (actualState == totalFases - 1)
        {
            ended = true;
        }
    }

    /// <summary>
    /// Reads fases at actualState + 1, so the list needs an entry past the current state.
    /// </summary>
    public Sprite GetNextStateSprite()
    {
        return fases[actualState+1];
    }

    /// <summary>
    /// Cost of the step after the next one, read at actualState + 1 in values.
    /// </summary>
    public int GetNextStateCost()
    {
        return values[actualState + 1];
    }

    public int GetTotalStates()
    {
        return totalFases;
    }
}
