/*
 * Fills a multiple-choice question from Ejercicios.opcionesType1 and checks the player's choice.
 * LoadData deals options to the buttons at random, highlights correct ones in green and records
 * what it dealt in the static opciones set. IsCorrectAnswer1 later reads that set, so LoadData
 * must run first. When a deal contains no correct option, one is forced onto a button other than
 * the first by swapping texts with button 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace MyKitchen {
    public class PreguntaType1 : MonoBehaviour {
        public GameController gameController;
        public OrderTab orderTab;
        public TextMeshProUGUI titlePreguntaTMP;
        public TextMeshProUGUI textPregunta1TMP;
        public List<Button> buttonOptions1;
        /// <summary>
        /// Options as actually shown, each paired with whether it is correct, and rebuilt on every
        /// LoadData. Because it is a set, an option dealt twice is stored once.
        /// </summary>
        public static HashSet<KeyValuePair<string, bool>> opciones;
        public Sprite correctSpr;
        public Sprite incorrectSpr;

        /// <summary>
        /// Judges only the first button whose sprite is named "star_select" and ignores any later
        /// selected button. With no button selected the answer is false.
        /// </summary>
        public bool IsCorrectAnswer1 () {
            foreach (Button optionButton in buttonOptions1) {
                if (
                    optionButton.GetComponent<Image> ().sprite.name ==
                    "star_select"
                )
                    return MyKitchen.PreguntaType1.opciones.Contains (
                        new KeyValuePair<string, bool> (optionButton.GetComponentInChildren<Text> ().text, true));
            }

            return false;
        }

        public TextMeshProUGUI GetTitleTMP () {
            return titlePreguntaTMP;
        }

        public TextMeshProUGUI GetPreguntaTMP () {
            return textPregunta1TMP;
        }

        public List<Button> GetAllButtonsOptions () {
            return buttonOptions1;
        }

        public void LoadData (int _numOfQuestions) {
            // Obtiene las opciones para mostrar en los botones
            List<KeyValuePair<string, bool>> newOpciones =
                new List<KeyValuePair<string, bool>> ();
            // A working pool is copied from the exercise data, so removing dealt options leaves
            // Ejercicios unchanged. The pool must not be empty, or the first pick indexes an empty
            // list.
            foreach (KeyValuePair<string, bool> opcion in Ejercicios.opcionesType1)
                newOpciones.Add (opcion);
            MyKitchen.PreguntaType1.opciones = new HashSet<KeyValuePair<string, bool>> ();
            titlePreguntaTMP.text = Ejercicios.title;
            textPregunta1TMP.text = Ejercicios.enunciadoType1;
            int options = 0;
            bool atLeastOneCorrect = false;
            string correctaHtml = "<color=#00FF00>";
            string endCorrectaHtml = "</color>";
            foreach (Button optionButton in buttonOptions1) {
                optionButton.GetComponent<Image> ().sprite =
                    Resources.starNoSelect;
                // Random.Range with ints excludes the upper bound, so every index in the pool can
                // come up and none past it.
                int randomIndex = Random.Range (0, newOpciones.Count);
                KeyValuePair<string, bool> actualValue =
                    newOpciones[randomIndex];
                bool correctAnswer = actualValue.Value;
                optionButton.GetComponentInChildren<Text> ().text =
                    actualValue.Key;
                TMProRow lastRow = optionButton.GetComponentInChildren<TMProRow> ();
                if (correctAnswer) {
                    lastRow
                        .GetComponent<TextMeshProUGUI> ()
                        .SetText (correctaHtml + lastRow.text + endCorrectaHtml);
                    atLeastOneCorrect = true;
                } else {
                    lastRow
                        .GetComponent<TextMeshProUGUI> ()
                        .SetText (lastRow.text);
                }
                MyKitchen.PreguntaType1.opciones.Add (actualValue);
                newOpciones.RemoveAt (randomIndex);
                // Once the pool runs dry it is refilled. With 3 options and 4 buttons, the fourth
                // button therefore repeats one of them.
                if (newOpciones.Count == 0) {
                    newOpciones = new List<KeyValuePair<string, bool>> ();
                    foreach (KeyValuePair<string, bool> opcion in Ejercicios.opcionesType1)
                        newOpciones.Add (opcion);
                }
                ++options;
            }
            if (!atLeastOneCorrect) {
                // Picks a button from 1 to Count − 1, never button 0, so at least two buttons are
                // needed. Example: if the buttons show A, B and C, all wrong, and index 2 is
                // drawn, button 2 ends up showing A marked correct and button 0 shows C marked
                // wrong.
                int randomIndex = Random.Range (1, buttonOptions1.Count);
                Button optionRandom = buttonOptions1[randomIndex];
                optionRandom
                    .GetComponent<TMProRow> ()
                    .GetComponent<TextMeshProUGUI> ()
                    .SetText (
                        correctaHtml +
                        optionRandom.GetComponent<TMProRow> ().text +
                        endCorrectaHtml
                    );
                optionRandom.GetComponent<Image> ().sprite =
                    Resources.starNoSelect;
                Button secondaryOptionButton = buttonOptions1[0];
                secondaryOptionButton
                    .GetComponent<TMProRow> ()
                    .GetComponent<TextMeshProUGUI> ()
                    .SetText (
                        secondaryOptionButton.GetComponent<TMProRow> ().text
                    );
                // KeyValuePair is immutable, so the two entries are looked up by their shown text,
                // removed, and re-added with their correctness swapped.
                KeyValuePair<string, bool> originalValue =
                    MyKitchen.PreguntaType1.opciones.First
                    (v =>
                        v.Key ==
                        optionRandom.GetComponentInChildren<Text> ().text);
                KeyValuePair<string, bool> secondaryValue =
                    MyKitchen.PreguntaType1.opciones.First
                    (v =>
                        v.Key ==
                        secondaryOptionButton.GetComponentInChildren<Text> ()
                        .text);
                MyKitchen.PreguntaType1.opciones.Remove (originalValue);
                MyKitchen.PreguntaType1.opciones.Remove (secondaryValue);
                optionRandom.GetComponentInChildren<Text> ().text =
                    secondaryValue.Key;
                secondaryOptionButton.GetComponentInChildren<Text> ().text =
                    originalValue.Key;
                originalValue = new KeyValuePair<string, bool>(originalValue.Key, false);
                secondaryValue = new KeyValuePair<string, bool>(secondaryValue.Key, true);
                MyKitchen.PreguntaType1.opciones.Add (originalValue);
                MyKitchen.PreguntaType1.opciones.Add (secondaryValue);
            }
            // The exercise is marked as used only for the first question and only while the
            // FIRST_TIME_TYPE_ONE preference is still unset (default 0).
            if (
                _numOfQuestions == 0 &&
                PlayerPrefs.GetInt (Resources.FIRST_TIME_TYPE_ONE, 0) == 0
            ) {
                Ejercicios.SetType1Used ();
            }
            // The question is shown through the controller's reference rather than through this
            // object directly.
            gameController.pregType1.gameObject.SetActive (true);
        }
    }
}
