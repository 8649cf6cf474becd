/*
 * Runs the answer phase on screen. It fills the four answer buttons from the current question held
 * by Puntuation, hides them and hands over to bonus mode once one is clicked, and clears the round
 * when time runs out or the game ends. Control comes in from ButtonActions clicks, from
 * GameController mode switches and from the timer. It goes out to the ball, keeper, aim and bonus
 * objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BigNumber;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Futbol
{
    public class GamePanel : MonoBehaviour
    {
        public GameController gameController;

        public Puntuation puntuation;

        public Timer timer;

        public BonusController bonusController;

        public GameObject preguntaPanel;

        public TextMeshProUGUI titleTMP;

        public Transform answerBtnsContainer;

        public List<ButtonActions> buttonAnswers;

        public Pelota pelota;

        public Portero portero;

        public Mirilla mirilla;
        [SerializeField] Transform _startPelotaPosition;

        [Header("Goal Texts")]
        public GameObject goalAnimation;
        public GameObject paradaAnimation;

        #region PUBLIC METHODS

        public void EnablePortero(bool _enable)
        {
            portero.gameObject.SetActive(_enable);
        }

        public void ConfigButtonAnswers()
        {

        }

        public void ConfigMirilla()
        {
        }

        public void SetAnswersMode()
        {
            //CONTENEDOR_MIRILLA
            preguntaPanel.SetActive(true);

            //ICONO
            mirilla.SetBonusMode(false);
        }

        public void ConfigPlayerOptions()
        {
            SetAnswersMode();

            //LISTA DE RESPUESTAS AFFECTS BY PREGUNTA
            List<string> posiblesRespuestas = new List<string>();

            // The current question must have at least four options, and exactly the first four are
            // offered.
            posiblesRespuestas.Add(puntuation.GetCurrentPregunta().opciones[0].text);
            posiblesRespuestas.Add(puntuation.GetCurrentPregunta().opciones[1].text);
            posiblesRespuestas.Add(puntuation.GetCurrentPregunta().opciones[2].text);
            posiblesRespuestas.Add(puntuation.GetCurrentPregunta().opciones[3].text);

            //FORMATEAMOS
            puntuation.FormatIndex();

            //INFO DE LA PREGUNTA ACTUAL--POSIBLES RESPUESTAS.
            puntuation.SetCurrentQuestion(posiblesRespuestas);

            //PREGUNTA ACTUAL.
            titleTMP.SetText(puntuation.GetPregunta().preguntaTexto);

            //BUCLE CAMBIO PREGUNTAS BOTONES/ RESPUESTAS.
            for (int i = 0; i < posiblesRespuestas.Count; i++)
            {
                // GetIndexColumn maps option i to a button slot, which can differ from i. The
                // click still reports i, the option index, not the slot.
                int _newRandom = puntuation.GetIndexColumn(i);

                buttonAnswers[_newRandom].SetPregunta(puntuation.GetCurrentWords().options[i], i);

                // An option counts as correct only when sentido equals exactly "Correcta". The
                // same test chooses between mediumGreen and mediumRed for that button's image.
                bool CorrOpcion = puntuation.GetCurrentPregunta().opciones[i].sentido == "Correcta";
                buttonAnswers[puntuation.GetIndexColumn(i)].gameObject.GetComponent<Image>().color = CorrOpcion ? Utilidades.mediumGreen : Utilidades.mediumRed;

                // This second call on the same button repeats the text and index and adds the
                // correctness flag. Because SetPregunta clears listeners, the button ends with a
                // single click handler.
                buttonAnswers[_newRandom].SetPregunta(
                 puntuation.GetCurrentWords().options[i],
                 i, CorrOpcion);

            }


        }

        /// <summary>
        /// The clicked index is not used here. Every click starts the same hide-and-switch path
        /// with no delay.
        /// </summary>
        public void ExecutePlayTurnPregunta(int _indexButtonAnswer)
        {
            //ANTES DE DISPARAR, DESACTIVAR PREGUNTAS
            StartCoroutine(EnablePlayerButtonsCoroutine(false, 0f));
        }

        public IEnumerator EnablePlayerButtonsCoroutine(bool enabled, float _time)
        {
            // When showing buttons, the wait is one second shorter than _time, so 3 becomes 2.
            // When hiding, _time is used as given.
            if (enabled) _time -= 1;
            yield return new WaitForSeconds(_time);

            //MODO BONUS CUANDO CHANGE ES FALSE.
            if (!enabled)
            {
                //DESAPARECEN SEMPRE BUTTON ANWERS
                foreach (ButtonActions item in buttonAnswers)
                {
                    Utilidades.PopOutPequeGameObject(item.gameObject);
                }

                SetBonusMode();
            }
            //MODO PREGUNTA CUANDO CHANGE ES TRUE
            else
            {
                // The buttons are refilled before they pop up, so the new question is in place
                // when they appear.
                ConfigPlayerOptions();

                //APARECEN LAS PREGUNTAS
                foreach (ButtonActions item in buttonAnswers)
                {
                    Utilidades.PopUpPequeGameObject(item.gameObject);
                }
            }

        }

        /// <summary>
        /// Sets the prompt and puts the keeper and the ball into bonus mode. The aim is not
        /// switched here; GameController.SwitchTurn does that.
        /// </summary>
        public void SetBonusMode()
        {
            puntuation.visibleText.GetComponent<TextMeshProUGUI>().text = "¡Mueve la mirilla!";
            portero.SetBonusMode();
            pelota.SetBonusMode();
        }

        public void StopFuerzaMovement()
        {
            mirilla.StopFuerzaMovement();
        }

        public void OnTimeIsOut()
        {
            // idiomaLoaded indexes promptNotReached directly, so the array needs an entry for
            // every language value in use.
            timer.timerText.text = "";

            //SALE PROMPT TIEMPO AGOTADO.
            puntuation.visibleText.GetComponent<TextMeshProUGUI>().text = (Utilidades.Idiomas.promptNotReached[GameController.idiomaLoaded]);

            //SE PIERDE LA PELOTA
            pelota.ResetPosition();

            //SE DESACTIVA EL PORTERO
            portero.DeactivePortero();

            //EL BONUS PARA AQUÍ
            bonusController.gameObject.SetActive(false);
        }

        public void StopDirectionMovement(bool _onTime)
        {
            mirilla.StopDirectionMovement(_onTime);
        }

        public void OnEndGame()
        {
            puntuation.SetPuntuation();

            timer.timerText.text = "";
            bonusController.gameObject.SetActive(false);
            // StopAllCoroutines ends only coroutines started on this GamePanel, such as a pending
            // EnablePlayerButtonsCoroutine, so the buttons cannot pop back after the game ends.
            StopAllCoroutines();
        }
        #endregion

    }
}
