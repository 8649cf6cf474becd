/*
 * Handles one order ticket: it shows a requested meal, counts down 40 seconds while the shared
 * game timer is not paused, and accepts a finished meal that touches it. The trigger callbacks
 * link a finished MealStatus to this ticket; EndMeal then compares the meal's sprite with the
 * requested one, reports the result to TicketController, pulls the meal onto the ticket and
 * removes both. If the countdown runs out, the ticket reports a lost order and removes itself.
 * RemoveMeal slides the ticket out before TicketController deactivates it, so the slide finishes
 * first.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace MyKitchen
{
    public class Ticket : MonoBehaviour
    {
        private TicketController ticketController;

        /// <summary>
        /// Seconds a ticket lasts before its order counts as lost.
        /// </summary>
        private int maxTime = 40;

        [Header("Objetos para la animacion de recoger la elaboracion y mandarla al tiquet")]
        public int totalLadrillosTicket = 0;
        public int totalEstrellasTicket = 0;
        private bool runningTimer = false;
        private float time = 0.0f;
        /// <summary>
        /// Duration of the slide in and out of the ticket rail.
        /// </summary>
        private float timeToMove = 0.75f;
        public Image circleTimer;
        public TextMeshProUGUI timeTMP;
        public Image meal;

        public bool IsRunningTimer()
        {
            return runningTimer;
        }

        /// <summary>
        /// Busca el controlador de tiquets de la escena
        /// </summary>
        public void Load()
        {
            // Called by TicketController.RemoveTicket, so the reference is set before the ticket
            // is first shown.
            ticketController = FindObjectOfType<TicketController>();
        }

        /// <summary>
        /// Metodo para poner en marcha el tiquet
        /// </summary>
        /// <param name="_mealToDo"></param>
        public void TicketComesPlay(Sprite _mealToDo)
        {
            meal.sprite = _mealToDo;
            // Resets the per-ticket counters, then starts the countdown from 0.
            PrepareTicket();
            StartTicketTimer();
        }

        private void PrepareTicket()
        {
            totalLadrillosTicket = 0;
            totalEstrellasTicket = 0;
        }

        public void RestartPosition(Transform newPos)
        {
            // A zero-length tween places the ticket at the target height at once, with no visible
            // slide.
            transform.DOMoveY(newPos.position.y, 0f);
        }
        public void DisableTicketPosition(Transform newPos)
        {
            transform.DOMoveY(newPos.position.y, timeToMove);
        }
        public void EnableTicketPosition(Transform newPos)
        {
            transform.DOMoveY(newPos.position.y, timeToMove);
        }

        private void StartTicketTimer()
        {
            runningTimer = true;
            time = 0.0f;
            StartCoroutine(TicketTimer());
        }

        IEnumerator TicketTimer()
        {
            while (runningTimer)
            {
                yield return new WaitForSeconds(0f);

                // Uses the game's shared pause flag, so tickets stop counting down while the
                // question panel is open.
                if (!GameController.pauseTimer)
                {
                    time += Time.deltaTime;
                }

                // Example: at time 12.6 the circle is 12.6 / 40 = 0.315 full and the label shows
                // 27.4 rounded as "27'".
                circleTimer.fillAmount = time / maxTime;
                timeTMP.text = (maxTime - time).ToString("00") + "'";

                if (runningTimer && time >= maxTime)
                {
                    EndTicketTimer();
                    circleTimer.fillAmount = 1;
                    timeTMP.text = (0).ToString("00") + "'";

                    // With null there is no meal to destroy; the ticket only slides out and is
                    // removed.
                    StartCoroutine(RemoveMeal(null));
                    ticketController.OnTicketLostTime();
                    break;
                }
            }
        }

        private void EndTicketTimer()
        {
            runningTimer = false;
        }

        public void EndMeal(MealStatus _meal)
        {
            bool success = false;
            // Stops the countdown first so the timeout branch cannot also fire for this ticket.
            EndTicketTimer();

            // A match is decided by comparing the finished meal's sprite with the sprite set in
            // TicketComesPlay.
            if (_meal.image.sprite == this.meal.sprite)
            {
                success = true;
                Debug.Log("Correcto");
            }
            else
            {
                Debug.Log("Incorrecto");
            }

            ticketController.OnTicketEnds(this, success);

            //Ponemos a la elaboracion como hijo del ticket
            _meal.transform.SetParent(transform);
            _meal.transform.DOMove(transform.position, 0.5f);
            // The meal shrinks onto the ticket over 0.5 s, and its dish is cleared when the shrink
            // finishes.
            _meal.transform.DOScale(0.125f, 0.5f).OnComplete(() =>
            {
                _meal.dish.ResetListMealOnDish();
            });
            StartCoroutine(RemoveMeal(_meal.gameObject));
        }

        IEnumerator RemoveMeal(GameObject _mealToRemove)
        {
            // Waits for the 0.5 s meal tween, then slides the ticket out and waits for that slide
            // before the meal is destroyed and the ticket released.
            yield return new WaitForSeconds(0.5f);
            DisableTicketPosition(ticketController.disablePositionTicket);
            yield return new WaitForSeconds(timeToMove);

            if (_mealToRemove)
            {
                Destroy(_mealToRemove);
            }
            ticketController.RemoveTicket(this);
        }

        #region "Collisions with meal"

        private void OnTriggerEnter2D(Collider2D collision)
        {
            // Once the countdown has ended, a ticket accepts no meals.
            if (!runningTimer)
            {
                return;
            }

            MealStatus meal;
            // The assignment doubles as a null check: the condition holds only when the collider
            // has a MealStatus.
            if (meal = collision.GetComponent<MealStatus>())
            {
                // Only finished meals can be linked to a ticket.
                if (!meal.IsEnded())
                {
                    return;
                }

                meal.AddTicket(this);
            }
        }
        private void OnTriggerExit2D(Collider2D collision)
        {
            MealStatus meal;
            if (meal = collision.GetComponent<MealStatus>())
            {
                if (!meal.HaveTicket())
                {
                    return;
                }

                // A meal linked to another ticket is left alone, so leaving this ticket's trigger
                // only unlinks its own meal.
                if (meal.GetTicket() != this)
                {
                    return;
                }
                meal.RemoveTicket(this);
            }
        }

        #endregion
    }
}
