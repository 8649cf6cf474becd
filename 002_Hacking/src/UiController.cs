/*
 * Drives the city UI: the building panel, the mini-game panel, the dropdown menu and the top
 * counters. Panels open through CityController, which first pauses raycast and camera. Closing the
 * building panel resumes both and has CityController save the building states. Panel buttons are
 * rewired on each open, and every building action is followed by a recount and a reopen, so the
 * shown numbers come from the updated state. spriteTemp is shared: the mini-game panel replaces it
 * with a copy of the type's icons, and the building panel appends to it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class UiController : MonoBehaviour
{
    [Header("Enlaces")]
    public GameObject RayCast;
    public GameObject RTS_Camera;
    public GameObject CityController;

    [Header("Elementos Graficos")]
    [Header("Elementos UI")]
    public GameObject fondo;
    public GameObject cuadroEdificio;
    public GameObject cuadroMiniJuego;
    public GameObject cuadroMiniJuego2;
    public GameObject cuadroMiniJuego3;
    public GameObject cuadroMiniJuego4;
    public GameObject cuadroMiniJuego11;
    
    [Header("Cuadro Edificio")]
    public Button btn_cerrarEdf;
    public Button btn_construirEdf;
    public Button btn_resetEdf;
    public Button btn_alltEdf;
    public TextMeshProUGUI txt_popReqEdf;
    public TextMeshProUGUI txt_nombreEdf;
    public TextMeshProUGUI txt_costeEdf;
    public TextMeshProUGUI txt_fasesEdf;
    public Image img_estadoEdf;

    [Header("Cuadro MiniJuego")]
    public Button btn_cerrarMg;
    public Button btn_lanzarMg;
    public TextMeshProUGUI txt_nombreMG;
    public Image img_edificioMG;
    public Image img_estrellasMG;

    [Header("Texto de valores")]
    public TextMeshProUGUI txt_nivelCiudad;
    public TextMeshProUGUI txt_futbolEstrellas;
    public TextMeshProUGUI txt_cocinaEstrellas;
    public TextMeshProUGUI txt_hackEstrellas;
    public TextMeshProUGUI txt_ladrillos;
    public TextMeshProUGUI txt_poblacion;

    [Header("Desplegable")]
    public Button ini_btn;
    public List<Button> desplegableButtons;
    public Button house_btn;
    public Button buildings_btn;
    public Button work_btn;
    public Button tuto_btn;
    public Button log_btn;

    [Header("Iconos Estrellas")]
    public List<Sprite> futbolSpr;
    public List<Sprite> cocinaSpr;
    public List<Sprite> hackingSpr;
    /// <summary>
    /// Working sprite list: StartMiniGamePanel replaces it and StartBuildingPanel appends to it on
    /// each open.
    /// </summary>
    public List<Sprite> spriteTemp;

    //deshabilita todos los botones del mapa que sean leugures de interaccion al abrir ventanas de ui
    public void PauseMapsInteractions(bool state)
    {
        switch (state)
        {
            case true:
                break;
            case false:
                break;
        }
    }

    //interaccion con los edificios
    //cargamos el edificio correspondiente
    public void StartBuildingPanel(GameObject building)
    {
        Building actualBuilding = building.GetComponent<Building>();

        cuadroEdificio.SetActive(true);
        gameObject.GetComponent<Animator>().SetBool("openBuilding", true);

        txt_nombreEdf.text = actualBuilding.buildingName;
        // Shows the current state over the total, for example "2/5"; the same format is compared
        // below to detect the last state.
        txt_fasesEdf.text = "" + actualBuilding.actualState +"/"+ actualBuilding.totalFases + "";

        // The preview sprite and cost are read at actualState + 1.
        img_estadoEdf.sprite = actualBuilding.GetNextStateSprite();

        txt_popReqEdf.text = "" + actualBuilding.populationRequirement+ "";

        txt_costeEdf.text = "" + actualBuilding.GetNextStateCost()+ "";

        spriteTemp.Add(img_estadoEdf.sprite);

        // Listeners are cleared first because each button action reopens this panel, which would
        // otherwise add another copy of every handler.
        btn_cerrarEdf.onClick.RemoveAllListeners();

        btn_alltEdf.onClick.RemoveAllListeners();

        btn_construirEdf.onClick.RemoveAllListeners();

        btn_resetEdf.onClick.RemoveAllListeners();

        //añadir las funcionalidades
        btn_cerrarEdf.onClick.AddListener(() => closeBuildingPanel());

        // Each button runs its handlers in the order they are added: change the building, recount
        // bricks and reload, copy the population, then reopen the panel with the new values.
        btn_alltEdf.onClick.AddListener(()=> actualBuilding.BuildAll());

        btn_alltEdf.onClick.AddListener(() => CityController.GetComponent<CityController>().RecountTotalValues());

        btn_alltEdf.onClick.AddListener(() => CityController.GetComponent<CityController>().UpdateDatosControl());

        btn_alltEdf.onClick.AddListener(()=> CityController.GetComponent<CityController>().gameObject.GetComponent<UiController>().StartBuildingPanel(building));

        btn_construirEdf.onClick.AddListener(() => actualBuilding.UpdateBuilding());

        btn_construirEdf.onClick.AddListener(() => CityController.GetComponent<CityController>().RecountTotalValues());

        btn_construirEdf.onClick.AddListener(() => CityController.GetComponent<CityController>().UpdateDatosControl());

        btn_construirEdf.onClick.AddListener(() => CityController.GetComponent<CityController>().gameObject.GetComponent<UiController>().StartBuildingPanel(building));

        btn_resetEdf.onClick.AddListener(() => actualBuilding.RestartBuilding());

        btn_resetEdf.onClick.AddListener(() => CityController.GetComponent<CityController>().RecountTotalValues());

        btn_resetEdf.onClick.AddListener(() => CityController.GetComponent<CityController>().UpdateDatosControl());

        btn_resetEdf.onClick.AddListener(() => CityController.GetComponent<CityController>().gameObject.GetComponent<UiController>().StartBuildingPanel(building));

        if (txt_fasesEdf.text== "" + actualBuilding.totalFases + "/"+ actualBuilding.totalFases + "")
        {
            img_estadoEdf.sprite = spriteTemp[spriteTemp.Count - 1];
        }

        // Build is enabled only when CanBeUpdated holds, meaning the building is not at its last
        // state and there are enough bricks for the next step.
        if (actualBuilding.CanBeUpdated())
        {
            btn_construirEdf.interactable = true;
        }
        else
        {
            btn_construirEdf.interactable = false;
        }
    }

    /// <summary>
    /// Sets one of two animator flags depending on whether the building is finished.
    /// </summary>
    public void OpenBuildingPanel(bool ended)
    {
        if (ended)
        {
            gameObject.GetComponent<Animator>().SetBool("buidingOpen", true);
        }
        else
        {
            gameObject.GetComponent<Animator>().SetBool("buidingPopUp", true);
        }
    }

    public void closeBuildingPanel()
    {
        // Both animators get their close flag before input is resumed.
        fondo.GetComponent<Animator>().SetBool("Close", true);

        gameObject.GetComponent<Animator>().SetBool("closeBuilding", true);

        // Resuming through RayCast also resumes camera movement; SaveDataBuildings then rebuilds
        // the data string from the scene.
        RayCast.GetComponent<RayCast>().RaycastPause(false);

        CityController.GetComponent<CityController>().SaveDataBuildings();
    }

    //interaccion con los miniJuegos
    //cargamos los datos estaticos de el miniJuego correspondiente
    //cargamos sus fases
    public void StartMiniGamePanel(GameObject miniGame)
    {
        //lista de estrellas
        spriteTemp = new List<Sprite>();

        // spriteTemp then holds a copy of cocinaSpr, hackingSpr or futbolSpr, so the building panel's
        // additions stay out of them.
        MiniGame actualMiniGame = miniGame.GetComponent<MiniGame>();
        //buscamos que tipo de minijuego es
        if(actualMiniGame.cocina)
            {
                // Checked in the order cocina, hack, futbol; the first flag set decides both the
                // icons and the animator flag.
                spriteTemp = new List<Sprite>(cocinaSpr);
                gameObject.GetComponent<Animator>().SetBool("cocinaMg", true);
            }
            else if(actualMiniGame.hack)
            {
                spriteTemp = new List<Sprite>(hackingSpr);
                gameObject.GetComponent<Animator>().SetBool("hackMg", true);
            }
            else if(actualMiniGame.futbol)
            {
                spriteTemp = new List<Sprite>(futbolSpr);
                gameObject.GetComponent<Animator>().SetBool("futbol", true);
            }


        // The sprite list must cover every index MiniGameFasePanel reads, up to 8.
        cuadroMiniJuego.GetComponent<MiniGamePanel>().ConfigureFases(miniGame, spriteTemp, gameObject.GetComponent<UiController>());

    }

    public void DisplayMenu()
    {
        // Flips the animator flag on each call, while the button states below follow UIButton.off.
        gameObject.GetComponent<Animator>().SetBool("openMenu", !gameObject.GetComponent<Animator>().GetBool("openMenu"));
        // With off false, the opener is locked, the dropdown is enabled and its buttons are
        // rewired; with off true it is the reverse, and the handlers are left as they are.
        if(ini_btn.gameObject.GetComponent<UIButton>().off == false)
        {
            ini_btn.interactable = false;
            for(int i = 0; i<desplegableButtons.Count; i++)
            {
                desplegableButtons[i].interactable = true;
            }

            house_btn.onClick.RemoveAllListeners();
            buildings_btn.onClick.RemoveAllListeners();
            work_btn.onClick.RemoveAllListeners();

            // House clears all highlights, buildings highlights only the mini-games, and work
            // highlights only the non-special buildings with population requirement 0.
            house_btn.onClick.AddListener(()=> CityController.GetComponent<CityController>().ResaltarCasas(false));
            house_btn.onClick.AddListener(() => CityController.GetComponent<CityController>().ResaltarEdificios(false));
            house_btn.onClick.AddListener(() => CityController.GetComponent<CityController>().ResaltarMiniJuegos(false));

            buildings_btn.onClick.AddListener(() => CityController.GetComponent<CityController>().ResaltarCasas(false));
            buildings_btn.onClick.AddListener(() => CityController.GetComponent<CityController>().ResaltarEdificios(false));
            buildings_btn.onClick.AddListener(() => CityController.GetComponent<CityController>().ResaltarMiniJuegos(true));

            work_btn.onClick.AddListener(() => CityController.GetComponent<CityController>().ResaltarCasas(false));
            work_btn.onClick.AddListener(() => CityController.GetComponent<CityController>().ResaltarEdificios(true));
            work_btn.onClick.AddListener(() => CityController.GetComponent<CityController>().ResaltarMiniJuegos(false));
        }
        else
        {
            ini_btn.interactable = true;
            for (int i = 0; i < desplegableButtons.Count; i++)
            {
                desplegableButtons[i].interactable = false;
            }
        }
    }

    //actualiza los datos en base a la api
    public void UpdateUI(string nivelCiudad)
    {
        // Values are read from CityController as they are at call time; bricks and population are
        // not recomputed here.
        txt_nivelCiudad.text = nivelCiudad + "";

        txt_futbolEstrellas.text = CityController.GetComponent<CityController>().futbolEstrellas +"";
        txt_cocinaEstrellas.text = CityController.GetComponent<CityController>().cocinaEstrellas + "";
        txt_hackEstrellas.text = CityController.GetComponent<CityController>().hackEstrellas + "";

        txt_ladrillos.text = CityController.GetComponent<CityController>().ladrillos + "";
        txt_poblacion.text = CityController.GetComponent<CityController>().poblacion + "";

        //tutorial abrir
        if (ApiController.nota==0){
            // With a grade of exactly 0, after 3 seconds input is paused and OpenURL opens the
            // tutorial page for the current activityResult.state.
            StartCoroutine(Del());
            IEnumerator Del()
            {
                yield return new WaitForSeconds(3f);
                CityController.GetComponent<CityController>().raycastController.GetComponent<RayCast>().RaycastPause(true);
                ApiController.OpenURL();
            }
        }
    }
}
