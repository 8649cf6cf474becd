using UnityEngine;

/// <summary>
/// All state is static, so it is shared across scenes and instances. SaveProgress compares
/// actualProgression against temp.
/// </summary>
public class StateProgress : MonoBehaviour
{
    //====================
    //CAMPOS
    //====================
    #region 
    //Progreso actual del estado del PC.
    public static Progression actualProgression;

    //Donde se guardara el progreso de las cosas, si los minijuegos fueron completados y con cuantas estrellas, la cantidad de monedas o dataBytes que hay, etc.
    public static Progression temp;

    //inicio del juego, eso empieza de 0;
    public static Progression startProgression;

    //si todos los miniJuegos fueron completados , esto devolvera un true y se va a emepzar a hacer la cuenta de las monedas o dataBytes que hay y desbloquear las cosas.
    public static bool progressActivated;

    //building end game
    public static bool exists;

    //Instancia de estados del progreso para ser llamados por todo el juego
    public static StateProgress Instance;
    #endregion
    //====================
    //Velocidad del juego
    //====================
    #region 
    public static float gameVelocityAdjust;
    #endregion
}
