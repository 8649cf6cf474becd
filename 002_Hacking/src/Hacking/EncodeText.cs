/*
 * Holds the data and UI references for text encoding: originales and codificados string lists,
 * respuestasBtn buttons, a pregunta label, text containers with their labels, a panel controller
 * and a validate button. TagSpace, glowing and time are the tunable values, set through SetUpTAG
 * and SetGlowing.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Hacking;

namespace Hacking
{
    public class EncodeText : MonoBehaviour
    {
        public int TagSpace;
        public bool glowing;
        public float time;

        public List<string> originales = new List<string>();
        public List<string> codificados = new List<string>();
        public List<Button> respuestasBtn = new List<Button>();

        public TextMeshProUGUI pregunta;
        public List<Transform> textContainers = new List<Transform>();
        public List<TextMeshProUGUI> textos = new List<TextMeshProUGUI>();
        public GameObject panelController;
        public Button validateButton;

        public void SetUpTAG(int value)
        {

        }

        public void EncodeQuestion()
        {
            
        }

        /// <summary>
        /// Must be run through StartCoroutine; as shown it yields a single null and so finishes on
        /// the frame after it starts, whatever ind is.
        /// </summary>
        public IEnumerator EncodeLetters(int ind)
        {
            yield return null;
        }

        public void StopEnconding()
        {
            
        }

        public void SetGlowing(bool state)
        {

        }

    }
}
