/*
 * Opens and closes a mini panel with a scale-and-rotate tween and shows status text in two labels.
 * CallMiniPanel wires the panel's ButtonEnterPN2 back to this object, so the entered code comes
 * back through SetLetterOnPosition, which changes the labels in two timed steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using DG.Tweening;

namespace Hacking {
    public class Panel2Controller : MonoBehaviour {
        public GameObject miniPanel;
        public GameObject gameController;
        public List<Transform> lettersContainer;
        public Transform lettersContainerPar;
        public Transform lettersContainerInpar;
        public List<TextMeshProUGUI> letters;
        public TextMeshProUGUI pregunta;
        public TextMeshProUGUI palabras;
        public GameObject validate;
        public GameObject transitions;
        public int puntuacion;

        //decodificar cadena
        public void CallMiniPanel(int _letterPosition) {
            // Zero-duration tweens set the start pose of 0.8 scale and -15 degrees, then
            // one-second tweens bring the panel to full size and level.
            miniPanel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0);
            miniPanel.transform.DORotate(new Vector3(0, 0, -15), 0);
            miniPanel.transform.DOScale(new Vector3(1f, 1f, 1f), 1);
            miniPanel.transform.DORotate(new Vector3(0, 0, 0), 1);

            pregunta.text = "Pregung>";
            palabras.text = "Info... ";
            miniPanel.transform.gameObject.SetActive(true);
            miniPanel.GetComponent<ButtonEnterPN2>().panel2Controller = gameObject;
        }

        public void SetLetterOnPosition(string letter) {
            pregunta.text = "PASANDO GOOD ";
            palabras.text = "ETB PRESISO< ";
            StartCoroutine(Textos());
            // Textos starts Textos2 after its own wait, so the first label changes at one second
            // and the second at one and a half seconds.
            IEnumerator Textos() {
                yield return new WaitForSeconds(1f);
                pregunta.text = "Files Guapis <";
                StartCoroutine(Textos2());
            }
            IEnumerator Textos2() {
                yield return new WaitForSeconds(0.5f);
                palabras.text = "Acceso... OK> ";
            }


        }


        public void CloseMiniPanel() {
            miniPanel.transform.DOScale(new Vector3(1f, 1f, 1f), 0);
            miniPanel.transform.DORotate(new Vector3(0, 0, 0), 0);
            miniPanel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 1);
            miniPanel.transform.DORotate(new Vector3(0, 0, -15), 1);
            // The panel is deactivated only after the one-second closing tween, so the animation
            // can play before the panel disappears.
            StartCoroutine(WaitDissapear());
            IEnumerator WaitDissapear() {
                yield return new WaitForSeconds(1);
                miniPanel.transform.gameObject.SetActive(false);
            }
        }
    }
}
