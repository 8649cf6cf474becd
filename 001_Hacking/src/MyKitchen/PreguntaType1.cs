/*
 * Shows one multiple-choice question on a set of option buttons and records which answer the
 * player clicks. LoadData resets the buttons, takes the question text and options from Ejercicios,
 * puts the correct option on a random button and spreads the wrong ones over the other buttons.
 * Each filled button first stores its own text as the selected answer. The listeners added after
 * that show its marker, call gameController.CheckAnswer and disable every button, so each load
 * takes one click. IsCorrectAnswer1 then compares the stored selection with the correct text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

namespace MyKitchen
{
    public class PreguntaType1 : MonoBehaviour
    {
        public GameController gameController;
        public OrderTab orderTab;

        public TextMeshProUGUI titlePreguntaTMP;
        public TextMeshProUGUI textPregunta1TMP;
        public List<Button> buttonOptions1;

        /// <summary>
        /// Replaced by a copy of Ejercicios.opcionesType1 on each load, and shared by every
        /// instance because it is static. Each pair holds an option's text and whether it is the
        /// correct one.
        /// </summary>
        public static HashSet<KeyValuePair<string, bool>> opciones;

        private string correctAnswer1;
        private string selectedAnswer1;

        public Sprite correctSpr;
        public Sprite incorrectSpr;

        /// <summary>
        /// Compares the correct text with the text stored by the most recently clicked option
        /// button.
        /// </summary>
        public bool IsCorrectAnswer1()
        {
            return correctAnswer1.Equals(selectedAnswer1);
        }
        public TextMeshProUGUI GetTitleTMP()
        {
            return titlePreguntaTMP;
        }
        public TextMeshProUGUI GetPreguntaTMP()
        {
            return textPregunta1TMP;
        }
        /// <summary>
        /// Returns a new list, so callers can change it without altering buttonOptions1.
        /// </summary>
        public List<Button> GetAllButtonsOptions()
        {
            List<Button> allButtons = new();
            allButtons.AddRange(buttonOptions1);

            return allButtons;
        }

        public void LoadData(int _numOfQuestions)
        {
            // Hides every button and its marker before new content is placed, so buttons that a
            // shorter option list leaves unused stay hidden.
            ResetValues();
            if (_numOfQuestions >= 1)
            {
                Ejercicios.LoadTipo1(true);
                titlePreguntaTMP.text = Ejercicios.title;
                correctAnswer1 = PutQuestionOnScene(textPregunta1TMP, buttonOptions1, 1);
            }
            Debug.Log(correctAnswer1);
            // Must run after PutQuestionOnScene, which removes old listeners and adds the
            // answer-recording one. The feedback listeners added here then run after it, so
            // CheckAnswer sees the new selection.
            ConfigureOnClicksOptions();
        }
        private string PutQuestionOnScene(TextMeshProUGUI _textPreguntaTMP, List<Button> _optionsBtns, int _numOfQuestion)
        {
            string _correctAnswer = "";

            foreach (var btn in _optionsBtns)
            {
                btn.gameObject.SetActive(true);
            }

            _textPreguntaTMP.enabled = true;
            _textPreguntaTMP.text = Ejercicios.enunciadoType1;

            List<Button> currentOptions = new List<Button>(_optionsBtns);
            List<string> answers = new List<string>();
            opciones = new HashSet<KeyValuePair<string, bool>>(Ejercicios.opcionesType1);

            // Collects every option text. If more than one pair is marked true, the last one
            // visited becomes the correct answer.
            foreach (var element in opciones)
            {
                answers.Add(element.Key);
                if (element.Value == true)
                {
                    _correctAnswer = element.Key;
                }
            }

            foreach (var item in currentOptions)
            {
                item.gameObject.SetActive(false);
            }

            // Only as many buttons as there are options can be filled. For example, 3 options and
            // 4 buttons give a limit of 3, so the correct answer lands on button 0, 1 or 2.
            int limitNumOptions;

            if (answers.Count < currentOptions.Count)
            {
                limitNumOptions = answers.Count;
            }
            else
            {
                limitNumOptions = currentOptions.Count;
            }

            // The int overload of Random.Range excludes its upper bound.
            int randomIndex = Random.Range(0, limitNumOptions);
            currentOptions[randomIndex].gameObject.SetActive(true);
            currentOptions[randomIndex].GetComponentInChildren<TextMeshProUGUI>(true).text = _correctAnswer;

            // Clears the previous question's listeners before the recording listener is added.
            currentOptions[randomIndex].onClick.RemoveAllListeners();
            if (_numOfQuestion == 1)
            {
                currentOptions[randomIndex].onClick.AddListener(() => ButtonActionClickPregunta1(_correctAnswer));
            }

            // Removing the correct text leaves only distractors for the other buttons.
            answers.Remove(_correctAnswer);

            // Fills the other buttons in list order. With 4 options, 4 buttons and the correct one
            // at index 2, buttons 0, 1 and 3 get the three distractors in random order. The loop
            // stops as soon as the distractors run out.
            foreach (var item in _optionsBtns)
            {
                if (item != currentOptions[randomIndex])
                {
                    if (answers.Count == 0)
                    {
                        break;
                    }
                    item.gameObject.SetActive(true);
                    // Picks any remaining distractor; repeats cannot occur because each chosen
                    // text is removed below.
                    string GetUniqueString(List<string> answers)
                    {
                        int randomIndex = Random.Range(0, answers.Count);
                        return answers[randomIndex];
                    }

                    string _randomOption = GetUniqueString(answers);
                    item.GetComponentInChildren<TextMeshProUGUI>(true).text = _randomOption;

                    item.onClick.RemoveAllListeners();
                    if (_numOfQuestion == 1)
                    {
                        // _randomOption is declared inside the loop, so each listener captures its
                        // own button's text.
                        item.onClick.AddListener(() => ButtonActionClickPregunta1(_randomOption));
                    }
                    
                    answers.Remove(_randomOption);
                }
            }

            return _correctAnswer;
        }
        /// <summary>
        /// For each button, a click shows its marker, checks the answer and disables the button. It
        /// then hides the markers of all the other buttons and disables them too, so only one
        /// answer can be given per load.
        /// </summary>
        private void ConfigureOnClicksOptions()
        {
            foreach (var btn in buttonOptions1)
            {
                btn.GetComponentInChildren<SpriteRenderer>(true).enabled = false;
                btn.interactable = true;
                btn.onClick.AddListener(() => { btn.GetComponentInChildren<SpriteRenderer>().enabled = true; });
                btn.onClick.AddListener(() => { gameController.CheckAnswer(); });
                btn.onClick.AddListener(() => { btn.interactable = false; });

                foreach (var btn2 in buttonOptions1)
                {
                    if (!btn.Equals(btn2))
                    {
                        btn.onClick.AddListener(() => { btn2.GetComponentInChildren<SpriteRenderer>(true).enabled = false; });
                        btn.onClick.AddListener(() => { btn2.interactable = false; });
                    }
                }
            }
        }

        private void ButtonActionClickPregunta1(string respuesta)
        {
             selectedAnswer1 = respuesta;
        }
        private void ResetValues()
        {
            textPregunta1TMP.enabled = false;
            selectedAnswer1 = "";
            
            foreach (var btn in buttonOptions1)
            {
                btn.GetComponentInChildren<SpriteRenderer>(true).enabled = false;
                btn.gameObject.SetActive(false);
            }
        }
    }
}
