using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace MyKitchen {
    /// <summary>
    /// Screen to answer the type 2 exercise.
    /// </summary>
    public class PreguntaType2 : MonoBehaviour {
        public TextMeshProUGUI titlePreguntaTMP;
        public List<TextMeshProUGUI> textPreguntasTMPs;
        public List<TextMeshProUGUI> optionsTMPs;

        /// <summary>
        /// Get the list of correct answer for this question
        /// </summary>
        /// <returns>The list of correct answers</returns>
        public HashSet<KeyValuePair<string, string>> GetCorrectAnswer () {
            HashSet<KeyValuePair<string, string>> correctAnswer =
                new HashSet<KeyValuePair<string, string>> ();
            foreach (var answer in Ejercicios.palabrasType2) {
                correctAnswer.Add (answer);
            }
            return correctAnswer;
        }

        /// <summary>
        /// Gets the selecteds by the user to answer this exercise
        /// </summary>
        /// <returns>The user selection</returns>
        public HashSet<KeyValuePair<string, string>> GetSelectedAnswer () {
            HashSet<KeyValuePair<string, string>> seleccionadasType2 =
                new HashSet<KeyValuePair<string, string>> ();
            foreach (TextMeshProUGUI optionTMP in this.optionsTMPs) {
                seleccionadasType2.Add (
                    new KeyValuePair<string, string>(optionTMP.GetComponentInParent<TMProRow>().name, optionTMP.text.ToLower())
                );
            }
            return seleccionadasType2;
        }

        /// <summary>
        /// Checks if the user selection is correct
        /// </summary>
        /// <returns>True if the user answer is correct</returns>
        public bool IsCorrect () {
            HashSet<KeyValuePair<string, string>> correctAnswer =
                new HashSet<KeyValuePair<string, string>> (this.GetCorrectAnswer ());
            HashSet<KeyValuePair<string, string>> userAnswer =
                new HashSet<KeyValuePair<string, string>> (this.GetSelectedAnswer ());
            correctAnswer.ExceptWith (userAnswer);
            return correctAnswer.Count == 0;
        }

        /// <summary>
        /// Get the group of components for the question title
        /// </summary>
        public TextMeshProUGUI GetTitleTMP () {
            return titlePreguntaTMP;
        }

        /// <summary>
        /// Get the group of components for the question body
        /// </summary>
        public List<TextMeshProUGUI> GetPreguntaTMP () {
            return textPreguntasTMPs;
        }

        /// <summary>
        /// Fill the UI with Type 2 data
        /// </summary>
        public void LoadData () {
            titlePreguntaTMP.text = Ejercicios.title;
            int counterRows = 0;
            int counterRow = 0;
            string textToShow = "";

            bool wasPar = false;
            foreach (string word in Ejercicios.fraseType2.Split (' ')) {

                if (counterRow == 2) {
                    counterRow = 0;
                    counterRows += 1;
                }
                bool isPar = counterRows % 2 == 1;
                if (isPar != wasPar) {
                    counterRow = 0;
                    textPreguntasTMPs[counterRows++].text = textToShow;
                    textToShow = "";
                }
                textToShow += word + " ";

                wasPar = isPar;
                ++counterRow;
            }
            if (textToShow != "") {
                textPreguntasTMPs[counterRows].text = textToShow;
                textToShow = "";
            }

            // Set the array of words between all textRows
            List<List<KeyValuePair<string, string>>> wordRows =
                new List<List<KeyValuePair<string, string>>> ();

            // Row basic for adding the words
            List<KeyValuePair<string, string>> currentSentence =
                new List<KeyValuePair<string, string>> ();
            foreach (KeyValuePair<string, string> opcion in Ejercicios.palabrasType2) {
                if (currentSentence.Count == 2) {
                    wordRows.Add (currentSentence);
                    currentSentence = new List<KeyValuePair<string, string>> ();
                }
                currentSentence.Add (opcion);
            }
            wordRows.Add (currentSentence);

            wasPar = false;
            // Selecting of the optionarray for assigning a row in the array of words between rows
            for (int it = 0; it < wordRows.Count; ++it) {

                bool isPar = it % 2 == 1;
                if (isPar) {
                    isPar = counterRows % 2 == 1;
                }
                if (isPar != wasPar) {
                    counterRow = 0;
                    counterRows += 1;
                }

                if (counterRow == 2) {
                    counterRow = 0;
                    counterRows += 1;
                }
                List<KeyValuePair<string, string>> actualValues = wordRows[it];
                int i = 0;
                int currentIndex = it * 2;
                foreach (KeyValuePair<string, string> value in actualValues) {
                    optionsTMPs[currentIndex + i].text = value.Value;
                    optionsTMPs[currentIndex + i].GetComponentInParent<TMProRow>().name = value.Key;
                    i++;
                }
                wasPar = isPar;
            }
        }
    }

}
