/*
 * Drives the on-screen play for GameController. Answer mode shows a question with the answers
 * spread over buttons, and a click animates the ball and keeper, scores the attempt and, after a
 * delay, asks the controller for the next turn. Bonus mode hides the question, starts the timer
 * and turns the ball into a three-step button: the first click fixes power, the second fixes
 * direction and the third shoots. A shot, or the timer running out, ends the round through
 * ExitBonus, which collects the reticle's bonus score and returns to answer mode after four
 * seconds. correctIndex is shared between setting up the buttons and resolving the click.
 */
using DG.Tweening;

using System.Collections;
using System.Collections.Generic;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

using static UnityEngine.GraphicsBuffer;

namespace Futbol
{
    public class GamePanel : MonoBehaviour
    {
        
        public GameController gameController;
        public Puntuation puntuation;
        public Timer timer;
        public BonusController bonusController;
        public GameObject preguntaPanel;
        Pregunta pregunta;
        public TextMeshProUGUI titleTMP;
        public Transform answerBtnsContainer;
        public List<ButtonActions> buttonAnswers;
        public Pelota pelota;
        public Portero portero;
        public Mirilla mirilla;
        /// <summary>
        /// Index of the button that holds the right answer for the current question. It is set in
        /// ConfigPlayerOptions and read when the click is resolved and when colours are reset.
        /// </summary>
        int correctIndex;

        [Header("Goal Texts")]
        public GameObject goalAnimation;

        public GameObject paradaAnimation;
        
        public void EnablePortero(bool _enable)
        {
            portero.gameObject.SetActive(_enable);
        }

        public void ConfigButtonAnswers()
        {
            buttonAnswers = new List<ButtonActions>();
            // Only direct children that have ButtonActions are kept, in hierarchy order, and each
            // button's list index becomes the index it reports on click.
            foreach (Transform child in answerBtnsContainer.transform)
            {
                ButtonActions action;
                if (action = child.GetComponent<ButtonActions>())
                {
                    buttonAnswers.Add(action);
                    action.SetGamePanel(this);
                }
            }
        }

        public void ConfigMirilla()
        {
            mirilla.SaveIniPosition();
        }

        //ANSWER MODE
        public void SetAnswersMode()
        {
            timer.DisableTime();

            preguntaPanel.SetActive(true);

            mirilla.EnableMirilla(false,true);
            portero.gameObject.SetActive(true);

            // Which question is shown depends on how many shots have been taken so far.
            pregunta = BDPreguntas.GetPregunta(Puntuation.totalTiradas);
            ConfigPregunta();

            foreach (ButtonActions btnAction in buttonAnswers)
            {
                btnAction.gameObject.SetActive(true);
            }

            // Buttons stay non-interactive for two seconds after the question appears.
            StartCoroutine(EnablePlayerButtonsCoroutine(true,2));
            ConfigPlayerOptions();
        }

        void ConfigPregunta()
        {
            titleTMP.text = pregunta.title + "\n<size=150%>" + pregunta.text;
        }

        public void ConfigPlayerOptions()
        {
            // options[0] is taken as the right answer and placed on a randomly chosen button.
            string option = pregunta.options[0].text;
            correctIndex = Random.Range(0 , buttonAnswers.Count);

            buttonAnswers[correctIndex].GetComponent<ButtonActions>().SetPregunta(option, correctIndex, true);

            Debug.Log(option);

            // The other buttons get options 1, 2 and so on in order, skipping the correct slot.
            // For example, with four buttons and correctIndex 2, buttons 0, 1 and 3 get options 1,
            // 2 and 3. If the options run out, the loop returns and the remaining buttons keep
            // their old text.
            int i = 0;
            foreach (ButtonActions _button in buttonAnswers)
            {
                if (buttonAnswers.IndexOf(_button) != correctIndex) i++;

                if (i >= pregunta.options.Count)
                {
                    return;
                }
                option = pregunta.options[i].text;
                
                if(buttonAnswers.IndexOf(_button) != correctIndex)
                {
                    _button.SetPregunta(option, buttonAnswers.IndexOf(_button) , false);
                }
               
            }
        }

        public void ExecutePlayTurnPregunta(int _indexButtonAnswer)
        {
            EnablePlayerButtons(false,0);
            bool isCorrect = buttonAnswers[_indexButtonAnswer].IsCorrect();

            
            Vector3 playerPosition = buttonAnswers[_indexButtonAnswer].transform.position;
            // The ball always heads for the correct button's target, while the keeper animates
            // toward the chosen button.
            Vector3 ballPosition = buttonAnswers[correctIndex].GetBallPositionToMove();

            StartCoroutine(puntuation.IncGoal(isCorrect, mirilla.GetPositionMirilla(), 0.5f));
            if (!isCorrect)
            {
                // A wrong answer still runs the point update, with zero points.
                StartCoroutine(puntuation.IncPoints(0, null, 0.5f));
            }
            
            pelota.AnimeBall(ballPosition, isCorrect);

            portero.AnimePortero(_indexButtonAnswer, isCorrect, playerPosition);

            // The correct flag decides the next mode: true leads to bonus mode and false to
            // another question.
            StartCoroutine(WaitToChangeTurn(3, isCorrect));

        }

        public IEnumerator EnablePlayerButtonsCoroutine(bool enabled, float _time)
        {
            yield return new WaitForSeconds(_time);
            EnablePlayerButtons(enabled,_time);
        }

        void EnablePlayerButtons(bool enabled , float _time)
        {
            

            foreach (ButtonActions btnAction in buttonAnswers)
            {
                btnAction.EnableButton(enabled);
            }
        }

        IEnumerator WaitToChangeTurn(float _time, bool _loadBonus)
        {
            yield return new WaitForSeconds(_time);
            gameController.BothTransitions();
            // The turn switches 0.05 s after the transition starts, and the button tint, ball and
            // keeper are reset after the switch.
            yield return new WaitForSeconds(0.05f);
            gameController.SwitchTurn(_loadBonus);
            buttonAnswers[correctIndex].RestartColor();
            pelota.RestartPelota();
            portero.ResetPorteroAnimation();
        }

        //BONUS MODE
        public void SetBonusMode()
        {
            mirilla.ShowMirilla(true);

            preguntaPanel.SetActive(false);

            timer.EnableTime();
            timer.StartTimer();

            portero.gameObject.SetActive(false);

            foreach (ButtonActions btnAction in buttonAnswers)
            {
                btnAction.gameObject.SetActive(false);
            }

            

            // Old listeners are removed so the ball button starts at its first step; the button
            // becomes usable after two seconds.
            pelota.GetPelotaButton().onClick.RemoveAllListeners();
            pelota.GetPelotaButton().onClick.AddListener(() => StopFuerzaMovement());
            StartCoroutine(EnablePelotaButton(2));

            bonusController.ConfigButtonBonus();
            mirilla.EnableMirilla(true,true);
            mirilla.RestartIniPosition();
            mirilla.RestartArrowValues();
            mirilla.StartMovementFuerza();
        }

        IEnumerator EnablePelotaButton(float _time)
        {   
            yield return new WaitForSeconds(_time);
            pelota.EnablePelota();
        }

        public void StopFuerzaMovement()
        {

            StartCoroutine(mirilla.StartDirectionMovement());

            pelota.GetPelotaButton().onClick.RemoveAllListeners();
            // Second step: the next click stops the direction movement.
            pelota.GetPelotaButton().onClick.AddListener(()=> StopDirectionMovement(true));
        }

        /// <summary>
        /// When the timer runs out, the ball is shot at wherever the reticle is, and any click
        /// steps left are skipped.
        /// </summary>
        public void OnTimeIsOut()
        {
            mirilla.StopMovement();
            pelota.AnimeBall(mirilla.GetPositionMirilla(), false);
            ExitBonus();
        }

        public void StopDirectionMovement(bool _onTime)
        {
            
            mirilla.StopMovement();

            pelota.GetPelotaButton().onClick.RemoveAllListeners();

            // Third step: both listeners fire on one click, shooting at the reticle's current
            // position and then ending the round.
            pelota.GetPelotaButton().onClick.AddListener(() => pelota.AnimeBall(mirilla.GetPositionMirilla(), false));

            pelota.GetPelotaButton().onClick.AddListener(()=> ExitBonus());
        }

        void ExitBonus()
        {
            mirilla.ShowMirilla(false);
            
            mirilla.EnableMirilla(false, false);

            timer.StopTimer();

            pelota.DisablePelota();

            // The score and the bonus labels are read before StopBonusActions and
            // RemoveCurrentBonus run.
            float score = mirilla.GetBonus();
            List<GameObject> bonusScore = new List<GameObject>();
            bonusScore = mirilla.GetBonusTMPs();

            bonusController.StopBonusActions();

            StartCoroutine(puntuation.IncPoints(score,bonusScore,0.5f));

            // A bonus round always returns to answer mode; the four-second wait matches the delay
            // passed to RemoveCurrentBonus.
            StartCoroutine(WaitToChangeTurn(4 , false));

            bonusController.RemoveCurrentBonus(4);//_showTime
        }

        //END
        public void OnEndGame()
        {
            EnablePortero(false);
            mirilla.EnableMirilla(false, true);

            foreach (ButtonActions btnAction in buttonAnswers)
            {
                btnAction.gameObject.SetActive(false);
            }
            // Progress is saved before the end board is shown.
            puntuation.SaveProgress();
            puntuation.ShowTableroEndGame();
        }
    }
}
