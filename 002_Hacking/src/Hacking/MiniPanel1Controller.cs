/*
 * Holds the fields for a mini panel: marcosJugada and marcosResultados frame lists, three cuadro
 * objects, a back reference to panel1Controller, result objects, two bool arrays, a numJugada
 * counter, validate and enter buttons, a decode button, transitions and six TextMeshPro clue
 * labels, one up and one izq label for each cuadro number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class MiniPanel1Controller : MonoBehaviour
    {

        public List<GameObject> marcosJugada;
        public List<GameObject> marcosResultados;
        public GameObject cuadro1;
        public GameObject cuadro2;
        public GameObject cuadro3;
        public GameObject panel1Controller;
        public List<GameObject> resultados;
        /// <summary>
        /// No initializer, so the length of objetivos and plays comes only from the Inspector or
        /// from code that assigns them.
        /// </summary>
        public bool[] objetivos;
        public bool[] plays;
        public  int numJugada;
        public Button validate;
        public Button enter;
        public GameObject decodeButton;
        public GameObject transitions;
        public TMPro.TextMeshProUGUI pistas1up;
        public TMPro.TextMeshProUGUI pistas1izq;
        public TMPro.TextMeshProUGUI pistas2up;
        public TMPro.TextMeshProUGUI pistas2izq;
        public TMPro.TextMeshProUGUI pistas3up;
        public TMPro.TextMeshProUGUI pistas3izq;

        public void GenerateObjectives()
        {
                    
        }

        public void SetNumberObjectives(int numCuadro)
        {
     
        }

        public void CleanMarcosJugada()
        {

        }

        public void SetStateMarcosJugada(bool state)
        {
               
        }

        /// <summary>
        /// Run through StartCoroutine; it yields one null and ends on the following frame.
        /// </summary>
        public IEnumerator Validate()
        {
            yield return null;
        }

        public void EnableEnterButton()
        {
            
        }

        public void GoToQuestion()
        {
            
        }
    }
}
