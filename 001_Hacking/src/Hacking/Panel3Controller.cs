/*
 * Runs a multiple-choice exercise with several selector groups and super groups of ButtonPN3
 * options. Start fills the question and every option's text and correctness from Exercises, hooks
 * the validate and decode buttons, and hides the panel. Validate locks itself and waits two
 * seconds. It then closes the panel through GameController, scores the chosen options into pn3Exer
 * and opens the summary with pn3Game and pn3Exer.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class Panel3Controller : MonoBehaviour
    {
        public GameObject miniPanel;
        public GameObject gameController;
        public GameObject transitions;
        private TextMeshProUGUI pregunta;
        public List<Transform> selectors;
        public List<Transform> superSelector;
        public GameObject validate;
        public GameObject decode;
        private bool firstTime = true;
        public int puntuacion;
        public int superPuntuacion;
        // Start is called before the first frame update
        void Start()
        {
            gameObject.transform.localPosition = new Vector3(0, 0, 0);
            miniPanel.transform.localPosition = new Vector3(0, 0, 0);
            miniPanel.SetActive(false);
            validate.GetComponent<Button>().onClick.AddListener(() => ValidateFunctions());
            decode.GetComponent<Button>().onClick.AddListener(() => ActivateMiniPanel());
            SetPreguntaAndRespuestas();
            gameObject.SetActive(false);
        }
        private void ValidateFunctions()
        {
            validate.GetComponent<Button>().interactable = false;
            StartCoroutine(DelegateCoroutine());
        }

        IEnumerator DelegateCoroutine()
        {
            yield return new WaitForSeconds(2f);
            gameController.GetComponent<GameController>().Panel3(false);
            gameController.GetComponent<GameController>().PanelOKCreatePista();
            ComprobarRespuesta();
            StartResumenWindows();
        }

        private void ActivateMiniPanel()
        {
            StartCoroutine(MiniPanelEffectsActivate());
        }

        IEnumerator MiniPanelEffectsActivate()
        {
            decode.GetComponent<Button>().interactable = false;
            if (firstTime)
            {
                firstTime = false;
                // Only the first opening is delayed by one second; later clicks show the mini
                // panel at once. The decode button stays locked until the popup has been started.
                yield return new WaitForSeconds(1f);
            }
            Utilidades.PopUpEffect(miniPanel);
            decode.GetComponent<Button>().interactable = true;
        }

        private void SetPreguntaAndRespuestas()
        {
            // Takes the first TextMeshProUGUI under this object, itself included, as the question
            // label.
            pregunta = GetComponentInChildren<TextMeshProUGUI>();
            int i = 0;

            pregunta.text = gameController.GetComponent<Exercises>().GetPregunta3();
            foreach (Transform t in selectors)
            {
                // GetComponentInChildren<Transform>() returns t's own Transform, so this loop
                // walks t's direct children.
                foreach (Transform camp in t.GetComponentInChildren<Transform>())
                {
                    camp.GetComponent<ButtonPN3>().SetButton(gameController.GetComponent<Exercises>().GetRespuestasTexto3(i), gameController.GetComponent<Exercises>().GetRespuestasValor3(i));
                    // i runs on across all selector groups, numbering options consecutively
                    // through every group; it restarts at 0 for the super groups.
                    i++;
                }
            }
            i = 0;
            foreach (Transform t in superSelector)
            {
                foreach (Transform camp in t.GetComponentInChildren<Transform>())
                {
                    camp.GetComponent<ButtonPN3>().SetButton(gameController.GetComponent<Exercises>().GetSuperRespuestasTexto3(i), gameController.GetComponent<Exercises>().GetSuperRespuestasValor3(i));
                    i++;
                }
            }
        }
        private void ComprobarRespuesta()
        {
            foreach (Transform t in selectors)
            {
                foreach (Transform camp in t.GetComponentInChildren<Transform>())
                {
                    camp.GetComponent<Button>().interactable = false;
                    // Only an option that is both chosen and correct scores; a chosen wrong option
                    // adds nothing.
                    if (camp.GetComponent<ButtonPN3>().isCorrect && camp.GetComponent<ButtonPN3>().isActive)
                    {
                        // The counters are only ever increased, and validate is locked after one
                        // click, so this scoring runs once.
                        puntuacion++;
                    }
                }
            }
            foreach (Transform t in superSelector)
            {
                foreach (Transform camp in t.GetComponentInChildren<Transform>())
                {
                    camp.GetComponent<Button>().interactable = false;
                    if (camp.GetComponent<ButtonPN3>().isCorrect && camp.GetComponent<ButtonPN3>().isActive)
                    {
                        superPuntuacion++;
                    }
                }
            }
            // Normal hits weigh 1.75 and super hits 3 before scaling by 10: for example, 4 normal
            // hits and 1 super hit give (7 + 3) * 10 = 100.
            Puntuacion.pn3Exer = (puntuacion * 1.75f + superPuntuacion * 3) * 10;
        }

        private void StartResumenWindows()
        {
            transitions.GetComponent<PanelTransitionsController>().StartVentana3(Puntuacion.pn3Game, Puntuacion.pn3Exer);
        }

    }
}
