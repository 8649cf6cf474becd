using System.Collections.Generic;

namespace Futbol
{
/// <summary>
/// Marked Serializable so Unity can show it as an inspector field.
/// </summary>
[System.Serializable]
public class Pregunta
{
    public string title; // Título de la pregunta
    public string text; // Texto de la pregunta
    public List<Option> options; // Posibles respuestas

    [System.Serializable]
    public class Option
    {
        public string text; // Texto de la opción
        public bool isCorrect; // Indica si esta es la respuesta correcta
    }
}
}
