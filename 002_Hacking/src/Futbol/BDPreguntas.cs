/*
 * Loads a quiz question list from JSON text assets under Resources and hands out questions from
 * it. LoadPreguntas must run before either GetPregunta overload, because both read the static
 * _preguntaLevels that only LoadJson fills. The asset names are built from
 * GameController.levelLoaded and idiomaLoaded, so those must be set first.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace Futbol
{
    public class BDPreguntas : MonoBehaviour
    {

        [Header("Referencias a PreguntasLista")]
        private static PreguntasLista _preguntaLevels;

        // Intenta cargar el JSON de preguntas

        public static void LoadPreguntas()
        {
            // Any exception inside LoadJson, such as a null TextAsset when no asset has the built
            // name, is caught here and only logged. _preguntaLevels keeps whatever it held before,
            // which may be the level-only list parsed a step earlier.
            try
            {
                LoadJson();
            }
            catch
            {
                Debug.Log("ERROR. BBDD no se ha podido cargar. Se cargará la BBDD por defecto");
            }

        }

        static void LoadJson()
        {
            string path = "Preguntas";

            //CARGA BBDD PREGUNTAS SEGÚN NIVEL.
            TextAsset _archivoTexto = Resources.Load<TextAsset>(path + "/" + "PreguntasFutbol_Level" + GameController.levelLoaded);

            // The level asset is parsed first, and the language block below replaces that result.
            // Example: level 2 with idioma 0 reads "Preguntas/PreguntasFutbol_Level2" and then
            // "Preguntas/PreguntasFutbol_ES_2".
            string _jsonEnTexto = _archivoTexto.text;
            _preguntaLevels = JsonUtility.FromJson<PreguntasLista>(_jsonEnTexto);

            //CARGA BBDD PREGUNTAS SEGÚN IDIOMA.
            if (GameController.idiomaLoaded == 0)
            {
                _archivoTexto = Resources.Load<TextAsset>(path + "/" + "PreguntasFutbol_ES_" + GameController.levelLoaded);
                _jsonEnTexto = _archivoTexto.text;
                _preguntaLevels = JsonUtility.FromJson<PreguntasLista>(_jsonEnTexto);

                Debug.Log("GameLoaded");
            }
            else
            {
                _archivoTexto = Resources.Load<TextAsset>(path + "/" + "PreguntasFutbol_EN_" + GameController.levelLoaded);
                _jsonEnTexto = _archivoTexto.text;
                _preguntaLevels = JsonUtility.FromJson<PreguntasLista>(_jsonEnTexto);
            }
        }

        public static Pregunta GetPregunta()
        {
            // Integer Random.Range excludes the upper bound, so the index runs from 0 to Length-1.
            // An empty array makes the indexing throw.
            int _numPreguntas = Random.Range(0, _preguntaLevels.preguntas.Length);

            return _preguntaLevels.preguntas[_numPreguntas];
        }

        public static Pregunta GetPregunta(int index)
        {
            // An out-of-range index falls back to a random question, for example index 10 when
            // there are 10 questions.
            if (index < 0 || index >= _preguntaLevels.preguntas.Length)
            {
                return GetPregunta();
            }
            else
            {
                return _preguntaLevels.preguntas[index];
            }
        }
    }
}
