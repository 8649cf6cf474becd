/*
 * Groups UI objects under a Fast Start header (inicioRapido and login) and a Normal Start header,
 * with waitingTime as its single config value. EnableUI is the entry point and hands the work to
 * the LoadUI coroutine.
 */
using System.Collections;
using UnityEngine;

namespace Hacking
{
    public class UiController : MonoBehaviour
    {
        [Header("Fast Start")]
        public bool inicioRapido;
        public GameObject login;
        [Header("Normal Start")]
        public GameObject binario;
        public GameObject grafica;
        public GameObject codigo;
        public GameObject info;
        public GameObject pistas;
        public GameObject circulos;
        public GameObject passwords;
        public GameObject botones;

        [Header("Config")]
        public float waitingTime;
        
        public void EnableUI()
        {
            // The coroutine runs on this component, so its GameObject must be active when EnableUI
            // is called, and disabling the object stops LoadUI.
            StartCoroutine(LoadUI());
        }

        public void SetAllUiElements(bool state)
        {
       
        }
        
        IEnumerator LoadUI()
        {
         
            // Yields once, so LoadUI ends on the frame after EnableUI.
            yield return null;
        }
    }
}
