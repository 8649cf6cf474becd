/*
 * Shows and hides a set of modal windows over a shared background and writes the result text for
 * some of them. Each Start method hides the info object, shows the background and its window, and
 * hides that window's button. Each Close method hides the window and then the background over two
 * short delays. StartVentana3 splits a node total into a one-third bonus and the remaining target
 * and sends the target to GameController. StartVentana7 reveals its buttons and the objectives
 * controller on timers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Hacking {
    public class PanelTransitionsController : MonoBehaviour {
        /// <summary>
        /// background sits behind the windows, and info is hidden whenever a window opens.
        /// </summary>
        [Header("General")]
        public GameObject background;
        public GameObject info;
        public GameObject gameController;

        [Header("Ventana 1")]
        public GameObject ventana1;
        public Button ventana1Button;
        public Button DecodeButton1;

        [Header("Ventana 1B")]
        public GameObject ventana1B;
        public Button ventana1BButton;
        public Button DecodeButton1B;


        [Header("Ventana 2")]
        public GameObject ventana2;
        public Button ventana2Button;

        [Header("Ventana 2B")]
        public GameObject ventana2B;
        public Button ventana2BButton;


        [Header("Ventana 3")]
        public GameObject ventana3;
        public Button ventana3Button;
        public TextMeshProUGUI textVentana3;

        [Header("Ventana 4")]
        public GameObject ventana4;

        [Header("Ventana 5")]
        public GameObject ventana5;

        [Header("Ventana 6")]
        [Tooltip("Ventana con resumen del resultado del panel")]
        public GameObject ventana6;
        public Button ventana6Button;
        public TextMeshProUGUI textVentana6;

        [Header("Ventana 7")]
        public GameObject ventana7;
        public Button ventana7ButtonMenu;
        public Button ventana7ButtonRestart;
        public TextMeshProUGUI textVentana7;

        private string message;

        /// <summary>
        /// A plain backing property; setting it does not update any label.
        /// </summary>
        public string Message { get => message; set => message = value; }

        public void StartVentana1() {
            info.gameObject.SetActive(false);
            background.gameObject.SetActive(true);
            ventana1.gameObject.SetActive(true);
            ventana1Button.gameObject.SetActive(false);
            // Disabling the Button component stops it reacting to clicks while its object stays
            // visible.
            DecodeButton1.enabled = false;
        }
        public void CloseVentana1() {
            StartCoroutine(CloseVentana1_c());
            // Runs as a coroutine so the background outlasts the window by 0.3 seconds; the
            // repeated SetActive(false) calls on the window have no further effect once it is
            // hidden.
            IEnumerator CloseVentana1_c() {
                ventana1.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                ventana1.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                background.gameObject.SetActive(false);
                ventana1.gameObject.SetActive(false);
            }
        }


        public void StartVentana1B() {
            info.gameObject.SetActive(false);
            background.gameObject.SetActive(true);
            ventana1B.gameObject.SetActive(true);
            ventana1BButton.gameObject.SetActive(false);
            DecodeButton1B.enabled = false;
        }
        public void CloseVentana1B() {
            StartCoroutine(CloseVentana1B_c());
            // Same timing as CloseVentana1, applied to ventana1B.
            IEnumerator CloseVentana1B_c() {
                ventana1B.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                ventana1B.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                background.gameObject.SetActive(false);
                ventana1B.gameObject.SetActive(false);
            }
        }


        /// <summary>
        /// Unlike the Ventana 1 windows, no decode button is disabled here.
        /// </summary>
        public void StarVentana2() {
            info.gameObject.SetActive(false);
            background.gameObject.SetActive(true);
            ventana2.gameObject.SetActive(true);
            ventana2Button.gameObject.SetActive(false);
        }

        public void CloseVentana2() {
            StartCoroutine(CloseVentana2_c());
            IEnumerator CloseVentana2_c() {
                ventana2.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                ventana2.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                background.gameObject.SetActive(false);
                ventana2.gameObject.SetActive(false);
            }
        }

        public void StarVentana2B() {
            info.gameObject.SetActive(false);
            background.gameObject.SetActive(true);
            ventana2B.gameObject.SetActive(true);
            ventana2BButton.gameObject.SetActive(false);
        }

        public void CloseVentana2B() {
            StartCoroutine(CloseVentana2B_c());
            IEnumerator CloseVentana2B_c() {
                ventana2B.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                ventana2B.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                background.gameObject.SetActive(false);
                ventana2B.gameObject.SetActive(false);
            }
        }


        /// <summary>
        /// pnG is used for player type 2 and pnE for every other type. The chosen total is split
        /// into a one-third bonus and a two-thirds target, and the text is cleared first so
        /// repeated calls do not stack lines.
        /// </summary>
        public void StartVentana3(float pnG, float pnE) {
            info.gameObject.SetActive(false);
            background.gameObject.SetActive(true);
            ventana3.gameObject.SetActive(true);
            ventana3Button.gameObject.SetActive(false);

            // calcular descuentos
            textVentana3.text = "";

            if (gameController.GetComponent<GameController>().playerType == 2) {
                // With pnG = 90 the bonus is 30 and the target 60. Float division keeps fractions,
                // so 100 gives 33.33… and 66.66….
                float descuentoGuerrero = pnG / 3;
                float certificadoGuerrero = pnG - descuentoGuerrero;

                // A bonus above zero needs a positive total. For a zero or negative total only the
                // target line is written, and the target then equals the total.
                if (descuentoGuerrero > 0) {
                    // aplicar descuento
                    textVentana3.text += "\n";
                    // Interpolated floats print with their fractional part, for example 33.33333.
                    textVentana3.text += $"Beneficios por recorridos en la PN2: <color=#F40682>{descuentoGuerrero}</color> nodos.";

                    textVentana3.text += "\n";
                    textVentana3.text += $"Actualización de objetivo de la intrusión: <color=#F40682>{certificadoGuerrero}</color> nodos.";
                } else {
                    // sin descuento
                    textVentana3.text += "\n";
                    textVentana3.text += $"Actualización de objetivo de la intrusión: <color=#F40682>{certificadoGuerrero}</color> nodos.";
                }

                // The target is stored through a GameController found by object name, while
                // playerType was read from the gameController field.
                GameObject.Find("GameController").GetComponent<GameController>().SetCertificado(certificadoGuerrero);

            } else {
                // Every player type other than 2 goes through this branch and uses pnE.
                float descuentoEspia = pnE / 3;
                float certificadoEspia = pnE - descuentoEspia;

                if (descuentoEspia > 0) {
                    // aplicar descuentos
                    textVentana3.text += "\n";
                    textVentana3.text += $"Beneficios por información compartida en la PN2: <color=#F40682>{descuentoEspia}</color> nodos.";

                    textVentana3.text += "\n";
                    textVentana3.text += $"Actualización de objetivo de la intrusión: <color=#F40682>{certificadoEspia}</color> nodos.";
                } else {
                    // sin descuento
                    textVentana3.text += "\n";
                    textVentana3.text += $"Actualización de objetivo de la intrusión: <color=#F40682>{certificadoEspia}</color> nodos.";
                }
                GameObject.Find("GameController").GetComponent<GameController>().SetCertificado(certificadoEspia);

            }
        }

        public void CloseVentana3() {
            StartCoroutine(CloseVentana3_c());
            IEnumerator CloseVentana3_c() {
                ventana3.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                ventana3.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                background.gameObject.SetActive(false);
                ventana3.gameObject.SetActive(false);
            }
        }


        /// <summary>
        /// Opens ventana4 without hiding its button or starting any timer.
        /// </summary>
        public void StartPanel3() {
            info.gameObject.SetActive(false);
            background.gameObject.SetActive(true);
            ventana4.gameObject.SetActive(true);
        }

        /// <summary>
        /// ventana5 closes itself after time seconds, but the background stays active.
        /// </summary>
        public void StartVentana5(float time) {
            info.gameObject.SetActive(false);
            background.gameObject.SetActive(true);
            ventana5.gameObject.SetActive(true);
            // This component's GameObject must stay active for the wait to finish; deactivating it
            // stops the coroutine and leaves ventana5 open.
            StartCoroutine(EnumeratorWaitClose(time));

            IEnumerator EnumeratorWaitClose(float waitTime) {
                yield return new WaitForSeconds(waitTime);
                ventana5.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// ventana6 opens with its button hidden and closes with the same timing as the other
        /// windows.
        /// </summary>
        public void StartVentana6() {
            info.gameObject.SetActive(false);
            background.gameObject.SetActive(true);
            ventana6.gameObject.SetActive(true);
            ventana6Button.gameObject.SetActive(false);
        }

        public void CloseVentana6() {
            StartCoroutine(CloseVentana6_c());
            IEnumerator CloseVentana6_c() {
                ventana6.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                ventana6.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                background.gameObject.SetActive(false);
                ventana6.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// pnG appears in the text for both player types; only the wording differs between type 2
        /// and the rest.
        /// </summary>
        public void StartVentana7(float pnG) {
            info.gameObject.SetActive(false);
            background.gameObject.SetActive(true);
            ventana7.gameObject.SetActive(true);

            // The buttons and the text are optional here and are checked for null before use.
            if (ventana7ButtonMenu != null) {
                ventana7ButtonMenu.gameObject.SetActive(false);
            }
            if (ventana7ButtonRestart != null) {
                ventana7ButtonRestart.gameObject.SetActive(false);
            }


            // playerType is read from the gameController field, as in StartVentana3.
            if (gameController.GetComponent<GameController>().playerType == 2) {
                if (textVentana7 != null) {
                    textVentana7.text = $"Felicidades, has superado la primera barrera del sistema. <color=#F40682>Has descubierto el pasaporte que te aportará {pnG} nodos.</color>";
                }
            } else {
                if (textVentana7 != null) {
                    textVentana7.text = $"Felicidades, has superado la primera barrera del sistema. <color=#F40682>Has interceptado el pasaporte y te aportará {pnG} nodos.</color>";
                }
            }

            // Both coroutines start in the same frame at the end of the method, so the buttons
            // return one second after the call and the objectives controller two seconds after it.
            IEnumerator ShowButtons() {
                yield return new WaitForSeconds(1f);
                if (ventana7ButtonMenu != null) {
                    ventana7ButtonMenu.gameObject.SetActive(true);
                }
                if (ventana7ButtonRestart != null) {
                    ventana7ButtonRestart.gameObject.SetActive(true);
                }
            }

            IEnumerator ShowGoalsController() {
                yield return new WaitForSeconds(2f);
                // Transform.Find looks for a direct child of the GameController object with this
                // name; if there is none it returns null and .gameObject throws.
                GameObject.Find("GameController").transform.Find("Objectives Controller").gameObject.SetActive(true);

            }

            StartCoroutine(ShowButtons());
            StartCoroutine(ShowGoalsController());
        }

        public void CloseVentana7() {
            StartCoroutine(CloseVentana7_c());
            // Same close timing as the other windows.
            IEnumerator CloseVentana7_c() {
                ventana7.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                ventana7.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                background.gameObject.SetActive(false);
                ventana7.gameObject.SetActive(false);
            }
        }
    }
}
