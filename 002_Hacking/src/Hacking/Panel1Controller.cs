/*
 * Panel controller holding a mini panel, a gameController object, selector transforms, validate
 * and decode objects, transitions and two integer scores, puntuacionEjercicio and puntuacionJuego,
 * with MiniPanelEffectsClose and MinipanelDone as its public hooks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Hacking
{
    public class Panel1Controller : MonoBehaviour
    {
        public GameObject miniPanel;
        public GameObject gameController;
        public List<Transform> selectors;
        public GameObject validate;
        public GameObject decode;
        public GameObject transitions;
        public int puntuacionEjercicio;
        public int puntuacionJuego;

        //Mini Panel

        public void MiniPanelEffectsClose()
        {    
        }

        public void MinipanelDone()
        {
         
        }

	}
}
