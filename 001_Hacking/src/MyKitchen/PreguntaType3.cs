/*
 * Runs a word-building question: option buttons append fragments to the word being built, and a
 * check action compares that word with a list of expected words. LoadData resets all state and
 * text, copies the expected words from Ejercicios and labels one button per fragment. Each check
 * records a newly found word once and updates the counter and the found list. A word that is not
 * expected goes to the error list, and the current word is always cleared.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MyKitchen
{
    public class PreguntaType3 : MonoBehaviour
    {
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
        /// Replaced by a copy of Ejercicios.correctasType3 on each load. Its order sets the line
        /// order of the found list.
        /// </summary>
        private List<string> correctAnswer = new List<string>();
        private List<string> aciertosAnswer = new List<string>();
        /// <summary>
        /// Positions in correctAnswer of the words already found, used to rebuild the found list.
        /// </summary>
        private List<int> indexAciertosEncontrados = new List<int>();
        private int encontradas = 0;
        private int totalParaEncontrar = 0;

        public List<string> GetCorrectAnswer()
        {
            return correctAnswer;
        }
        public List<string> GetSelectedAnswer()
        {
            return aciertosAnswer;
        }
        public bool IsCorrect()
        {
            // aciertosAnswer only receives distinct words from correctAnswer. If the expected list
            // has no repeats, equal counts therefore mean every expected word has been found.
            if (aciertosAnswer.Count != correctAnswer.Count)
            {
                return false;
            }

            foreach (var selected in aciertosAnswer)
            {
                Debug.Log(selected);
                if (!correctAnswer.Contains(selected))
                {
                    return false;
                }

            }
            return true;
        }
        public TextMeshProUGUI GetTitleTMP()
        {
            return titlePreguntaTMP;
        }
        public TextMeshProUGUI GetPreguntaTMP()
        {
            return textPreguntaTMP;
        }
        public List<Button> GetButtonsOptions()
        {
            return buttonOptions;
        }

        public void LoadData()
        {
            Ejercicios.LoadTipo3();
            titlePreguntaTMP.text = Ejercicios.title;
            correctAnswer.Clear();
            aciertosAnswer.Clear();
            indexAciertosEncontrados.Clear();
            totalParaEncontrar = 0;
            encontradas = 0;
            listaEncontradasTMP.text = "";
            listaErroneasTMP.text = "";
            palabraActualTMP.text = "";
            correctAnswer = new List<string>(Ejercicios.correctasType3);

            int i = 0;
            List<Button> botones = new List<Button>();
            foreach (var option in Ejercicios.opcionesType3)
            {
                if (i >= buttonOptions.Count)
                {
                    break;
                }
                Button btn = buttonOptions[i];
                botones.Add(btn);
                btn.gameObject.SetActive(true);
                btn.GetComponentInChildren<TextMeshProUGUI>().text = option;

                btn.onClick.RemoveAllListeners();
                // Each loop pass has its own option variable, so every button appends its own
                // fragment.
                btn.onClick.AddListener(() => AddOptionButtonAction(option));
                i++;
            }
            for (; i < buttonOptions.Count; i++)
            {
                buttonOptions[i].gameObject.SetActive(false);
            }

            botones.Add(clearBtn);
            botones.Add(checkBtn);
            totalParaEncontrar = correctAnswer.Count;
            // The literal "\\" is a single backslash, so one of three words found shows as 1\3.
            numEncontradasTMP.text = encontradas.ToString() + "\\" + totalParaEncontrar.ToString();
        }
        public void AddOptionButtonAction(string option)
        {
            palabraActualTMP.text += option;
        }
        public void CheckButonAction()
        {
            string textActual = palabraActualTMP.text;
            // A word that was already found matches neither branch: it is not counted again or
            // listed as wrong, only cleared.
            if (correctAnswer.Contains(textActual) && !aciertosAnswer.Contains(textActual))
            {
                aciertosAnswer.Add(textActual);
                OnCorrectAnswerChecked(textActual);
                encontradas++;
                numEncontradasTMP.text = encontradas.ToString() + "\\" + totalParaEncontrar.ToString();
            }
            else if (!correctAnswer.Contains(textActual))
            {
                // Wrong words are appended on every check, so a repeated wrong word appears more
                // than once.
                listaErroneasTMP.text += textActual + "\n";
            }

            ClearText();
        }
        /// <summary>
        /// Rebuilds the whole list, showing each found expected word and a dash for every word not
        /// yet found. IndexOf returns the first match, so a repeated expected word maps to one
        /// position. For example, with A, B, C expected and only C found, the lines read -, -, C.
        /// </summary>
        public void OnCorrectAnswerChecked(string answerChecked)
        {
            int index = correctAnswer.IndexOf(answerChecked);
            indexAciertosEncontrados.Add(index);
            listaEncontradasTMP.text = "";

            foreach (var ans in correctAnswer)
            {
                index = correctAnswer.IndexOf(ans);
                if (indexAciertosEncontrados.Contains(index))
                {
                    listaEncontradasTMP.text += ans + "\n";
                }
                else
                {
                    listaEncontradasTMP.text += "-\n";
                }
            }
        }
        public void ClearText()
        {
            palabraActualTMP.text = "";
        }
    }
}
