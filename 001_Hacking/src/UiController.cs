/*
 * Runs the city screen's UI by wiring the dropdown menu, the building panel and the minigame
 * panels to button listeners, and by refreshing the counters from StateProgress.actualProgression.
 * Opening any panel shows the shared backdrop fondo and pauses camera and raycast input through
 * PauseMapsInteractions, and closing hides them and resumes input. Panel button listeners are
 * cleared and rebuilt on every open, with closures over the chosen building or panel, so each
 * click acts on the most recently opened target. The three outline toggles keep their own bools
 * and forward them to CityController.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UiController : MonoBehaviour
{
    [Header("Enlaces")]
    public GameObject RayCast;
    public GameObject RTS_Camera;
    public GameObject CityController;
    
    [Header("Elementos UI")]
    [Header("Elementos Graficos")]
    public GameObject fondo;
    public GameObject cuadroEdificio;
    public GameObject cuadroMiniJuego;
    public GameObject cuadroMiniJuego2;
    public GameObject cuadroMiniJuego3;
    public GameObject cuadroMiniJuego4;
    public GameObject cuadroMiniJuego11;
    [Header("Iconos Estrellas")]
    public List<Sprite> futbolSpr = new List<Sprite>();
    public List<Sprite> cocinaSpr = new List<Sprite>();
    public List<Sprite> hackingSpr = new List<Sprite>();
    /// <summary>
    /// Replaced on each minigame setup with a copy of the matching star sprite list, then handed to
    /// the panel.
    /// </summary>
    public List<Sprite> spriteTemp = new List<Sprite>();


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
    public Button house_btn;
    public Button buildings_btn;
    public Button work_btn;
    public Button tuto_btn;
    public Button log_btn;

    /// <summary>
    /// Button tints: black for an inactive toggle, and red, yellow and blue for active house,
    /// building and minigame outlines respectively.
    /// </summary>
    private Color newBlack = new Color(0f, 0f, 0f, 0.8f);
    private Color newRed = new Color(1f, 0f, 0f, 0.6f);
    private Color newYellow = new Color(1f, 1f, 0f, 0.6f);
    private Color newBlue = new Color(0f, 0f, 1f, 0.6f);

    /// <summary>
    /// Each bool is flipped before use, so the first click turns highlighting on.
    /// </summary>
    private bool outlineHouses;
    private bool outlinework;
    private bool outlineBuildings;
    /// <summary>
    /// Pack id of the last configured minigame, which chooses the panel layout.
    /// </summary>
    private int miniGameID;

    /// <summary>
    /// Filled in Start. DisplaymenuAnimation reverses it after each run, so closing plays in the
    /// opposite order.
    /// </summary>
    public List<Button> desplegableButtons = new List<Button>();

    // Start is called before the first frame update
    void Start()
    {
        btn_cerrarEdf.onClick.AddListener(closeBuildingPanel);
        ini_btn.onClick.AddListener(DisplayMenu);
        house_btn.onClick.AddListener(OutlineHouses);
        buildings_btn.onClick.AddListener(OutlineBuildings);
        work_btn.onClick.AddListener(OutlineWork);
        tuto_btn.onClick.AddListener(ApiController.OpenURL);
        // The order of these Adds sets the order in which the buttons slide in.
        desplegableButtons.Add(house_btn);
        desplegableButtons.Add(buildings_btn);
        desplegableButtons.Add(work_btn);
        desplegableButtons.Add(tuto_btn);
        desplegableButtons.Add(log_btn);
    }

    public void PauseMapsInteractions(bool state)
    {
        // The same bool pauses both the camera and the raycasting, and both components are looked
        // up on every call.
        RTS_Camera.GetComponent<RTS_Camera>().MovementPause(state);
        RayCast.GetComponent<RayCast>().RaycastPause(state);
    }    
    
    //Panel Edificios
    public void StartBuildingPanel(GameObject building)
    {
        // Configuring before opening puts the texts and listeners in place before the panel
        // appears, and the building's ended flag then decides whether the build button is enabled.
        ConfigureBuildingPanel(building.GetComponent<Building>());
        OpenBuildingPanel(building.GetComponent<Building>().ended);
    }

    void ConfigureBuildingPanel(Building building)
    {
        // A requirement of zero hides the line by showing an empty string.
        txt_popReqEdf.text = building.populationRequirement == 0 ? string.Empty : $"Pop Req: {building.populationRequirement}";
        txt_nombreEdf.text = building.buildingName;
        // actualState is zero-based. With totalFases 3, state 0 shows 1/3, while state 2 makes
        // fase equal the total and shows Acabat instead.
        int fase = building.actualState + 1;
        int fasestotals = building.totalFases;
        
        if (fase == fasestotals)
        {
            txt_fasesEdf.text = " Acabat " ;
        }
        else
        {
            txt_fasesEdf.text = fase.ToString() + "/" + fasestotals.ToString();
        }
        img_estadoEdf.GetComponent<Image>().sprite = building.GetNextStateSprite();
        txt_costeEdf.text = building.GetNextStateCost().ToString();

        // When the building cannot be updated, old listeners stay attached, but a non-interactable
        // Button does not fire onClick.
        if (building.CanBeUpdated())
        {
            btn_construirEdf.interactable = true;

            btn_construirEdf.onClick.RemoveAllListeners();

            // Listeners run in the order added, so the building updates before the panel closes
            // and map input resumes.
            btn_construirEdf.onClick.AddListener(() => building.UpdateBuilding());
            btn_construirEdf.onClick.AddListener(() => closeBuildingPanel());
        }
        else
        {
            btn_construirEdf.interactable = false;
        }

        // Reset and build-all are rewired on every open, so they act on this building and not on
        // one from an earlier open.
        btn_resetEdf.onClick.RemoveAllListeners();

        btn_resetEdf.onClick.AddListener(() => building.RestartBuilding());
        btn_resetEdf.onClick.AddListener(() => closeBuildingPanel());

        btn_alltEdf.onClick.RemoveAllListeners();

        btn_alltEdf.onClick.AddListener(() => building.BuildAll());
        btn_alltEdf.onClick.AddListener(() => closeBuildingPanel());

        Debug.Log("Nombre: " + building.buildingName);
    }

    public void OpenBuildingPanel(bool ended)
    {
        if (ended )
        {
            // This toggles the Button component itself, apart from interactable. A disabled
            // component ignores clicks whatever ConfigureBuildingPanel set.
            btn_construirEdf.enabled = false;
        }
        else 
            btn_construirEdf.enabled = true;

        Debug.Log("Abrir Panel");
        fondo.SetActive(true);
        cuadroEdificio.SetActive(true);
        // Map input stays paused until closeBuildingPanel resumes it.
        PauseMapsInteractions(true);
    }

    public void closeBuildingPanel()
    {
        Debug.Log("Cerrar Panel EDF");

        fondo.SetActive(false);
        cuadroEdificio.SetActive(false);
        PauseMapsInteractions(false);
    }

    //Panel Minijuegos
    public void StartMiniGamePanel(GameObject miniGame)
    {
        Debug.Log("Configurar Gamepanel");
        ConfigureMiniGamePanel(miniGame);
    }

    void ConfigureMiniGamePanel(GameObject miniGame)
    {
        GameObject panelTemporal = null; ;
        // Ids map to layouts: 101 to cuadroMiniJuego11, 201 to 205 to cuadroMiniJuego2, 301 and
        // 302 to cuadroMiniJuego3, and 303 to cuadroMiniJuego4.
        miniGameID = miniGame.GetComponent<MiniGame>().miniGamePackID;

        //Obtenemos que panel hay que lanzar
        switch (miniGameID)
        {
            case 101:
                panelTemporal = cuadroMiniJuego11;
                break;
            case 201:
            case 202:
            case 203:
            case 204:
            case 205:
                panelTemporal = cuadroMiniJuego2;
                break;
            case 206:
                panelTemporal = cuadroMiniJuego;
                break;
            case 301:
            case 302:
                panelTemporal = cuadroMiniJuego3;
                break;
            case 303:
                panelTemporal = cuadroMiniJuego4;
                break;
            case 304:
                panelTemporal = cuadroMiniJuego;
                break;
            // 206, 304 and any unlisted id use cuadroMiniJuego, so panelTemporal is always set
            // after the switch.
            default:
                panelTemporal = cuadroMiniJuego;
                break;
        }

        Debug.Log("Gamepanel Seleccionado");

        //Asignamos los valores
        panelTemporal.GetComponent<MiniGamePanel>().buildingName.text = miniGame.GetComponent<MiniGame>().buildingName;
        // The panel's building image copies whatever sprite the minigame's SpriteRenderer
        // currently shows.
        panelTemporal.GetComponent<MiniGamePanel>().img_edificioMG.GetComponent<Image>().sprite = miniGame.GetComponent<SpriteRenderer>().sprite;

        // Each branch below assigns a fresh copy, so later changes to spriteTemp never reach
        // futbolSpr, cocinaSpr or hackingSpr.
        spriteTemp.Clear();
        //Calculamos la icono de estrella
        if (miniGame.GetComponent<MiniGame>().futbol )
        {
            // futbol is checked before cocina, so a minigame flagged with both gets football
            // stars, and one flagged with neither gets hacking stars.
            spriteTemp = new List<Sprite>(futbolSpr);
            var estrellasTemp = StateProgress.actualProgression.futbolEstrellas;
            
        }
        else if(miniGame.GetComponent<MiniGame>().cocina )
        {
            spriteTemp = new List<Sprite>(cocinaSpr);
            var estrellasTemp = StateProgress.actualProgression.cocinaEstrellas;
        }
        else
        {
            spriteTemp = new List<Sprite>(hackingSpr);
            var estrellasTemp = StateProgress.actualProgression.hackEstrellas;
        }

        //Asignamos cuando se cierra el panel
        panelTemporal.GetComponent<MiniGamePanel>().btn_cerrar.onClick.RemoveAllListeners();
        // The closure captures panelTemporal, so close hides the panel that was opened. The
        // removal above keeps closures from earlier opens from stacking.
        panelTemporal.GetComponent<MiniGamePanel>().btn_cerrar.onClick.AddListener(() => closeMiniGamePanel(panelTemporal));

        //Configuramos las fases
        panelTemporal.GetComponent<MiniGamePanel>().ConfigureFases(miniGame, spriteTemp, this);


        //Abrimos panel
        OpenMiniGamePanel(panelTemporal);
    }

    /// <summary>
    /// closeMiniGamePanel reverses each of these three steps.
    /// </summary>
    void OpenMiniGamePanel(GameObject panel)
    {
        Debug.Log("Abrir Panel MG");
        fondo.SetActive(true);
        panel.SetActive(true);
        PauseMapsInteractions(true);
    }

    void closeMiniGamePanel(GameObject panel)
    {
        Debug.Log("Cerrar Panel MG");
        fondo.SetActive(false);
        panel.SetActive(false);
        PauseMapsInteractions(false);
    }

    void LaunchMinigameScene(bool _futbol, bool _cocina, bool _hack)
    {
    }

    //Botones del desplegable

    public void DisplayMenu()
    {
        // Runs as a coroutine so that each button's slide can start 0.1 seconds after the previous
        // one.
        StartCoroutine(DisplaymenuAnimation());
    }

    IEnumerator DisplaymenuAnimation()
    {
        // ini_btn is disabled and its second child hidden during the run, so a click cannot start
        // an overlapping run while the list is mid-reverse.
        ini_btn.interactable = false;
        ini_btn.transform.GetChild(1).gameObject.SetActive(false);
        foreach (Button btn in desplegableButtons)
        {
            yield return new WaitForSeconds(0.1f);
            // ChangeState toggles each button, so the same loop both opens and closes the menu.
            btn.GetComponent<UIButton>().ChangeState();
        }
        // The reversal makes the next run move the buttons in the opposite order. With five
        // buttons, a run lasts about 0.5 seconds of gaps plus the 0.25 second wait.
        desplegableButtons.Reverse();
        yield return new WaitForSeconds(0.25f);
        ini_btn.transform.GetChild(1).gameObject.SetActive(true);
        ini_btn.interactable = true;
    }

    void OutlineHouses()
    {
        // Each outline toggle flips its bool, tints only its own button and passes the new state
        // to CityController, so the three toggles are independent.
        outlineHouses = !outlineHouses;
        if (outlineHouses)
        {
            house_btn.GetComponent<Image>().color = newRed;
        }
        else
        {
            house_btn.GetComponent<Image>().color = newBlack;
        }
        // CityController's component is fetched on every click.
        CityController.GetComponent<CityController>().ResaltarCasas(outlineHouses);
    }    
    
    void OutlineBuildings()
    {
        outlineBuildings = !outlineBuildings;
        if (outlineBuildings)
        {
            buildings_btn.GetComponent<Image>().color = newYellow;
        }
        else
        {
            buildings_btn.GetComponent<Image>().color = newBlack;
        }
        CityController.GetComponent<CityController>().ResaltarEdificios(outlineBuildings);
    }    
    
    void OutlineWork()
    {
        outlinework = !outlinework;
        if (outlinework)
        {
            work_btn.GetComponent<Image>().color = newBlue;
        }
        else
        {
            work_btn.GetComponent<Image>().color = newBlack;
        }
        CityController.GetComponent<CityController>().ResaltarMiniJuegos(outlinework);
    }


    /// <summary>
    /// Only the city level comes from the caller; the star, brick and population counters are read
    /// from the static StateProgress.actualProgression.
    /// </summary>
    public void UpdateUI(string nivelCiudad)
    {
        txt_nivelCiudad.text = nivelCiudad;
        txt_futbolEstrellas.text = StateProgress.actualProgression.futbolEstrellas.ToString();
        txt_cocinaEstrellas.text = StateProgress.actualProgression.cocinaEstrellas.ToString();
        txt_hackEstrellas.text = StateProgress.actualProgression.hackEstrellas.ToString();
        txt_ladrillos.text = StateProgress.actualProgression.ladrillos.ToString();
        txt_poblacion.text = StateProgress.actualProgression.poblacion.ToString();
    }




}
