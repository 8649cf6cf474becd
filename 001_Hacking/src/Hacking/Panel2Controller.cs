/*
 * Runs a fill-in-the-letters exercise. Start builds slots for the answer from Exercises, reveals
 * one random letter and hides the panel. Clicking a slot records its index and opens the mini
 * panel, whose enter button calls SetLetterOnPosition to write a letter there. Validate locks
 * itself and, after one second, scores the joined slots against the answer, closes the panel
 * through GameController and opens the summary with pn2Game and pn2Exer.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class Panel2Controller : MonoBehaviour
    {
        public GameObject miniPanel;
        public GameObject gameController;
        private int letterPosition;
        public List<Transform> lettersContainer;
        public Transform lettersContainerPar;
        public Transform lettersContainerInpar;
        public TextMeshProUGUI pregunta;
        public TextMeshProUGUI palabras;
        public GameObject validate;
        public GameObject transitions;
        private string respuestaTemp;
        public int puntuacion;

        public List<TextMeshProUGUI> letters = new List<TextMeshProUGUI>();

        // Start is called before the first frame update
        void Start()
        {

            gameObject.transform.localPosition = new Vector3(0, 0, 0);
            miniPanel.transform.localPosition = new Vector3(0, 0, 0);
            miniPanel.SetActive(false);
            validate.GetComponent<Button>().onClick.AddListener(() => ValidateFunctions());
            SetButtons();
            SetPreguntasAndRespuestas();
            gameObject.SetActive(false);
        }

        private void ValidateFunctions()
        {
            // Locking the button first means a second click cannot start the coroutine again.
            validate.GetComponent<Button>().interactable = false;
            StartCoroutine(DelegateCoroutine());
        }

        IEnumerator DelegateCoroutine()
        {
            yield return new WaitForSeconds(1f);
            gameController.GetComponent<GameController>().PanelOKCreatePista();
            ComprobarRespuesta();
            gameController.GetComponent<GameController>().Panel2(false);
            StartResumenWindows();
        }

        private void SetPreguntasAndRespuestas()
        {
            pregunta.text = gameController.GetComponent<Exercises>().GetPregunta2();
            palabras.text = gameController.GetComponent<Exercises>().GetPalabras2();
        }

        public void CallMiniPanel(int _letterPosition)
        {
            miniPanel.transform.localScale = new Vector3(0, 0, 1);
            miniPanel.SetActive(true);
            Utilidades.CrtOpenEffect(miniPanel);
            // SetLetterOnPosition writes to letterPosition, so a slot must be opened through here
            // before a letter is entered; until then it is 0.
            letterPosition = _letterPosition;
        }

        public void SetLetterOnPosition(string letter)
        {
            letters[letterPosition].text = letter;
            Utilidades.CrtCloseEffect(miniPanel);
        }

        public void CloseMiniPanel()
        {
            Utilidades.CrtCloseEffect(miniPanel);
        }

        private string GetLetters()
        {
            string x = "";
            foreach (TextMeshProUGUI textMesh in letters)
            {
                x += textMesh.text;
            }
            return x;
        }

        private bool ComprobarRespuesta()
        {
            // Slots never filled still read "_", so an incomplete answer cannot match; the joined
            // text is upper-cased, while the stored answer is compared as returned.
            bool acerto = GetLetters().ToUpper().Equals(gameController.GetComponent<Exercises>().GetRespuesta2());
            Debug.Log("Respuesta: " + GetLetters() + "  Real: " + gameController.GetComponent<Exercises>().GetRespuesta2() + ". Acerto?: " + acerto);
            DisableButtons();
            // A wrong answer leaves pn2Game and pn2Exer at whatever they already held.
            if (acerto)
            {
                Puntuacion.pn2Game = 100;
                Puntuacion.pn2Exer = 100;
            }
            return acerto;
        }

        private void StartResumenWindows()
        {
            transitions.GetComponent<PanelTransitionsController>().StartVentana3(Puntuacion.pn2Game, Puntuacion.pn2Exer);
        }

        private void SetButtons()
        {
            respuestaTemp = gameController.GetComponent<Exercises>().GetRespuesta2();
            // The parity of the answer's length picks the container, and SetLettersContainer then
            // hides the surplus slots at both ends.
            if (respuestaTemp.Length % 2 == 0)
            {
                lettersContainerPar.gameObject.SetActive(true);
                SetLettersContainer(lettersContainerPar);
            }
            else
            {
                lettersContainerInpar.gameObject.SetActive(true);
                SetLettersContainer(lettersContainerInpar);
            }
            foreach (Transform t in lettersContainer)
            {
                TextMeshProUGUI textMesh = t.GetComponentInChildren<TextMeshProUGUI>();
                letters.Add(textMesh);

                //afegir lletra per canviar.
                t.GetComponent<Button>().onClick.AddListener(() =>
                {
                    // IndexOf is evaluated on click and gives the slot's position in
                    // lettersContainer, which matches its index in letters because both lists are
                    // filled in the same loop.
                    CallMiniPanel(lettersContainer.IndexOf(t));
                });
                textMesh.text = "_";
            }

            // Random.Range with ints excludes the maximum, so random is a valid slot index; that
            // slot shows the answer's letter at the same position and cannot be clicked.
            int random = Random.Range(0, letters.Count);
            letters[random].text = respuestaTemp[random].ToString().ToUpper();
            lettersContainer[random].transform.GetComponentInChildren<Button>().interactable = false;
        }

        private void SetLettersContainer(Transform _container)
        {
            // Keeps the middle children and hides the rest. With 10 children and a 6-letter
            // answer: difChilds 4, init 1, final 8, so children 2 to 7 (six slots) stay and 0, 1,
            // 8 and 9 are hidden.
            int difChilds = _container.childCount - respuestaTemp.Length;
            int init = difChilds / 2 - 1;
            int final = _container.childCount - difChilds / 2;


            for (int i = 0; i < _container.childCount; i++)
            {
                if (i > init && i < final)
                {
                    lettersContainer.Add(_container.GetChild(i));
                }
                else
                {
                    _container.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

        private void DisableButtons()
        {

            foreach (Transform t in lettersContainer)
            {
                t.GetComponent<Button>().interactable = false;
            }

        }

    }
}
