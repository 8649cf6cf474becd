/// <summary>
/// Static record of the mini-game last played: one flag per game and a shared level, set by the
/// Play* methods and cleared together by RestartValues. SetScore checks ScenesController's static
/// game flags in the same futbol, cocina, hack order as LaunchMiniGame, marks that game as played
/// at ScenesController.levelToLoad, and then writes the stars and bricks back to ScenesController.
/// Play* only ever sets its own flag to true, so flags from earlier games stay true until
/// RestartValues.
/// </summary>
public static class StageValues
{
    public static bool played_Futbol;
    public static bool played_Cocina;
    public static bool played_Hacking;

    public static int played_lvl;

    public static void PlayFutbol(int lvl)
    {

        played_Futbol = true;
        played_lvl = lvl;
    }

    public static void PlayCocina(int lvl)
    {

        played_Cocina = true;
        // played_lvl is shared by all three games, so each call overwrites the previous level.
        played_lvl = lvl;
    }

    public static void PlayHacking(int lvl)
    {

        played_Hacking = true;
        played_lvl = lvl;
    }

    public static void SetScore(int _newStars, int _ladrillos) 
    {
        // Guarda el resultado de la partida para llevarlo a la ciudad
        if (ScenesController.futbol_static)
            PlayFutbol(ScenesController.levelToLoad);
        else if (ScenesController.cocina_static)
            PlayCocina(ScenesController.levelToLoad);
        else if (ScenesController.hack_static)
            PlayHacking(ScenesController.levelToLoad);

        ScenesController.estrellasObtenidas = _newStars;
        ScenesController.ladrillosConseguidos = _ladrillos;
        // The grade gets the same value as the stars. For example, SetScore(2, 10) stores 2 as
        // both stars and grade and 10 as bricks.
        ScenesController.notaObtenida = _newStars;
    }
    public static void RestartValues()
    {
     
        played_Futbol = false;
        played_Cocina = false;
        played_Hacking = false;
        played_lvl = 0;
    }
}
