/*
 * Runs a word-building exercise: option buttons append text fragments to a current word, and
 * checking compares that whole word with each entry of Ejercicios.correctasType3. Correct words go
 * into seleccionadas and the found list, and wrong ones go into the error list. IsCorrect later
 * compares seleccionadas with the correct list. LoadData resets all of this state and rewires the
 * buttons, so it must run before any click.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Random = UnityEngine.Random;

namespace MyKitchen {
    /// <summary>
    /// Screen to answer the type 3 exercise.
    /// </summary>
    public class PreguntaType3 : MonoBehaviour {
        public TextMeshProUGUI titlePreguntaTMP;
        public TextMeshProUGUI textPreguntaTMP;
        public TextMeshProUGUI listaEncontradasTMP;
        public TextMeshProUGUI numEncontradasTMP;
        public TextMeshProUGUI listaErroneasTMP;
        public TextMeshProUGUI palabraActualTMP;
        public List<Button> buttonOptions;
        public Button clearBtn;
        public Button checkBtn;

        /// <summary>
        /// The word being built from clicked fragments. Every check and every ClearText empties it.
        /// </summary>
        private string currentState = "";
        private List<string> seleccionadas = new List<string> ();

        /// <summary>
        /// Get the list of correct answer for this question
        /// </summary>
        /// <returns>The list of correct answers</returns>
        public List<string> GetCorrectAnswer () {
            return new List<string> (Ejercicios.correctasType3);
        }

        /// <summary>
        /// Gets the selecteds by the user to answer this exercise
        /// </summary>
        /// <returns>The user selection</returns>
        public List<string> GetSelectedAnswer () {
            return new List<string> (seleccionadas);
        }

        /// <summary>
        /// Checks if the user selection is correct
        /// </summary>
        /// <returns>True if the user answer is correct</returns>
        public bool IsCorrect () {
            // Uses containment in both directions, so order and duplicates do not matter. Correct
            // [X, Y] with seleccionadas [Y, X, X] passes, while a missing X or an extra Z fails.
            List<string> correctas = this.GetCorrectAnswer ();
            List<string> seleccionadas = this.GetSelectedAnswer ();

            foreach (string opcion in correctas) {
                if (!seleccionadas.Contains (opcion))
                    return false;
            }
            foreach (string opcion in seleccionadas) {
                if (!correctas.Contains (opcion))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Get the component for the question title
        /// </summary>
        public TextMeshProUGUI GetTitleTMP () {
            return titlePreguntaTMP;
        }

        /// <summary>
        /// Get the component for the question body
        /// </summary>
        public TextMeshProUGUI GetPreguntaTMP () {
            return textPreguntaTMP;
        }

        /// <summary>
        /// Get the group of components for the question words
        /// </summary>
        public List<Button> GetButtonsOptions () {
            return buttonOptions;
        }

        /// <summary>
        /// Fill the UI with Type 3 data
        /// </summary>
        public void LoadData () {
            titlePreguntaTMP.text = Ejercicios.title;
            // Uses the same deal-and-refill pool as the type-1 question. Options repeat once there
            // are more buttons than options, and an empty opcionesType3 makes the first pick fail.
            List<string> allOptions = new List<string> (Ejercicios.opcionesType3);
            seleccionadas = new List<string> ();
            currentState = "";
            listaEncontradasTMP.text = "-";
            listaErroneasTMP.text = "";
            palabraActualTMP.text = "";
            numEncontradasTMP.text = "0";
            for (int it = 0; it < buttonOptions.Count; ++it) {
                int randomIndex = Random.Range (0, allOptions.Count);
                string option = allOptions[randomIndex];
                buttonOptions[it].GetComponentInChildren<TextMeshProUGUI> ().text = option;
                // Removing old listeners keeps repeated LoadData calls from stacking handlers.
                // Because option is declared inside the loop, each lambda keeps its own fragment.
                buttonOptions[it].onClick.RemoveAllListeners ();
                buttonOptions[it].onClick.AddListener (() => AddOptionButtonAction (option));
                if (it == 0)
                    Debug.Log ("/opcion/");
                Debug.Log (option);
                allOptions.RemoveAt (randomIndex);
                if (allOptions.Count == 0)
                    allOptions = new List<string> (Ejercicios.opcionesType3);
            }
        }

        public void AddOptionButtonAction (string option) {
            currentState += option;
            palabraActualTMP.text = currentState;
        }

        public void CheckButonAction () {
            // Only an exact, case-sensitive match of the whole built word counts. The same word
            // can be accepted again, which adds a duplicate to seleccionadas.
            List<string> correctAnswer = GetCorrectAnswer ();
            bool isCorrectAnswer = false;
            foreach (var corrAnswer in correctAnswer) {
                if (corrAnswer.Equals (currentState)) {
                    isCorrectAnswer = true;
                    OnCorrectAnswerChecked (currentState);
                    break;
                }
            }
            if (!isCorrectAnswer) {
                // A wrong word stays on screen until the next click overwrites it, because only
                // currentState is reset here.
                listaErroneasTMP.text += "-" + palabraActualTMP.text + "\n";
            }
            currentState = "";
        }

        public void OnCorrectAnswerChecked (string answerChecked) {
            seleccionadas.Add (answerChecked);

            // "-" is the empty-list placeholder set by LoadData, so the first found word replaces
            // it instead of adding a line break.
            if (!listaEncontradasTMP.text.Equals ("-")) {
                listaEncontradasTMP.text += "\n";
            } else {
                listaEncontradasTMP.text = "";
            }
            listaEncontradasTMP.text += "+" + palabraActualTMP.text;
            // A correct find also clears the error list.
            listaErroneasTMP.text = "";
            palabraActualTMP.text = "";
            // The counter is read back from its own text, so the red tag added below is stripped
            // before parsing.
            int newNum =
                int.Parse (numEncontradasTMP.text.Replace ("<color=\"red\">", "").Replace ("</color>", "")) +
                1;
            numEncontradasTMP.text = newNum.ToString ();

            // Finding more words than there are correct answers turns the count red, for example a
            // third find when two entries are correct.
            if (newNum > Ejercicios.correctasType3.Count) {
                numEncontradasTMP.text = "<color=\"red\">" + newNum + "</color>";
                numEncontradasTMP.color = new Color (1, 0, 0);
            }
        }

        public void ClearText () {
            currentState = "";
            palabraActualTMP.text = "";
        }
    }
}
