/*
 * Switches from the login screen to the main UI: the UI and three windows appear at once, and the
 * object in myself is deactivated one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Hacking{
    public class PanelLoginController : MonoBehaviour {
        public GameObject ui;
        public GameObject ventana1;
        public GameObject ventana2;
        public GameObject ventana3;
        public Button loginBTN;

        public GameObject myself;

        public void TransitionEffect() {
            StartCoroutine(TransitionEffect_C());

            IEnumerator TransitionEffect_C() {
                // These run before the first yield, so the windows appear during the call to
                // TransitionEffect itself.
                ui.SetActive(true);
                ventana1.SetActive(true);
                ventana2.SetActive(true);
                ventana3.SetActive(true);

                yield return new WaitForSeconds(1);

                myself.SetActive(false);
            }
        }
    }
}
