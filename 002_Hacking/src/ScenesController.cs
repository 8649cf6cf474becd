/*
 * Launches mini-games and returns to the main scene. LaunchMiniGame stores the level and the
 * chosen game in static fields, connects that game's controller to the API when
 * ApiController.connected is set, and loads its scene. These statics outlive the scene change,
 * which is how StageValues.SetScore later finds which game and level finished and writes stars,
 * bricks and grade back here. ReturnToMain resets only the level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScenesController : MonoBehaviour
{
    public static ScenesController Instance;

    /// <summary>
    /// Public show* fields are inspector fields only. Nothing in this class writes them.
    /// </summary>
    [Header("Datos para revisar (TEMP)")] public bool startShowingData = false;

    public int showActualMinigameID;
    public int showLadrillosConseguidos;
    public int showNotaObtenida;
    public int showLadrillos;

    public int showHack;
    public int showFutbol;
    public int showCocina;

    [Header("Datos para comunicación de última partida")]
    public static int levelToLoad = 0;

    /// <summary>
    /// Written by StageValues.SetScore.
    /// </summary>
    public static int ladrillosConseguidos;
    public static int notaObtenida;
    public static int estrellasObtenidas;

    /// <summary>
    /// LaunchMiniGame sets all three on every call, so the flags of a previous launch are
    /// overwritten.
    /// </summary>
    public static bool futbol_static;
    public static bool cocina_static;
    public static bool hack_static;

    public string showTextEsctructura;

    public static void LaunchMiniGame(int minigame, bool _futbol, bool _cocina, bool _hack)
    {

        levelToLoad = minigame;
        futbol_static = _futbol;
        cocina_static = _cocina;
        hack_static = _hack;

        // Only the first true flag counts, with futbol before cocina before hack. If all three are
        // false no scene loads, but the statics are still written.
        if (_futbol)
        {
            // The API connection call runs before the scene load is requested.
            if (ApiController.connected)
                Futbol.GameController.ConnectApi();
            LoadScene("Futbol Scene");
        }
        else if (_cocina)
        {
            if (ApiController.connected)
                MyKitchen.GameController.ConnectApi();
            LoadScene("Cocina Scene");
        }
        else if (_hack)
        {
            if (ApiController.connected)
                Hacking.GameController.ConnectApi();
            LoadScene("Hacking Scene");
        }
    }

    public static void LoadScene(string _sceneName)
    {

        // Single mode by default, so the current scene is unloaded. The static fields of this
        // class keep their values.
        SceneManager.LoadScene(_sceneName);
    }

    public static void ReturnToMain()
    {
        levelToLoad = 0;
        // The game flags and scores are left untouched, and only the level goes back to 0.
        SceneManager.LoadScene("MainScene", LoadSceneMode.Single);
    }
}
