/*
 * Animates the order ticket: it slides in, receives the meal image to prepare and, at the end,
 * sends the served meal to the trash cube. Timing values live on the sibling TicketController
 * component, which Load and RestartPosition set. The steps are chained through DOTween OnComplete
 * handlers and coroutines, so each step starts only after the previous tween ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

namespace MyKitchen {

    public partial class Ticket : MonoBehaviour {
        [Header ("Objetos para la animacion de recoger la elaboracion y mandarla al tiquet")]
        public int totalLadrillosTicket;
        public int totalEstrellasTicket;
        public Image circleTimer;
        public TextMeshProUGUI timeTMP;
        public Image meal;

        /// <summary>
        /// The ticket counts as running until the circular timer is fully drained.
        /// </summary>
        public bool IsRunningTimer () {
            return circleTimer.fillAmount > 0;
        }

        /// <summary>
        /// Two-meal games get a timer of 90, and any other gameMeals value gives 120.
        /// </summary>
        public void Load () {
            this.GetComponent<TicketController> ().timer =
                GameInitializer.gameMeals == 2 ? 90 : 120;
        }

        public void TicketComesPlay (Sprite _mealToDo) {
            Transform602 outOfPositionTicket = GameObject
                .Find ("GameController/TicketController/OutOfPositionTicket")
                .GetComponent<Transform602> ();
            float animationTime = 0.8f;
            float mealToComeDelay = 0.4f;
            float c = Screen.width;
            // Slides the ticket left by the screen width in 0.8 s. The trigger is enabled and the
            // meal image moves in only after that slide.
            transform
                .DOMove (transform.position - new Vector3 (c, 0, 0), animationTime)
                .SetEase (Ease.InOutQuad)
                .OnComplete (
                    delegate {
                        outOfPositionTicket.enabled = true;
                        meal.transform
                            .DOMove (
                                (this.transform.position + new Vector3 (500f, 20f, 0)),
                                mealToComeDelay
                            )
                            .SetEase (Ease.InOutQuad)
                            .OnComplete (
                                delegate {
                                    // The order's sprite is applied only when the meal image
                                    // arrives, not before.
                                    meal.sprite = _mealToDo;
                                    GetComponent<AudioSource> ().pitch = 1f;
                                    GetComponent<AudioPlayer> ().PlaySound (4);
                                    StartCoroutine (ReceiveActualMeal ());
                                }
                            );
                    }
                );
        }

        IEnumerator ReceiveActualMeal () {
            float animationTime = 1f;
            // Waiting zero seconds still suspends the coroutine until the next frame.
            yield return new WaitForSeconds (0);
            Destroy (GameObject.FindWithTag ("PedidoPanelImage"));
            // While the tutorial runs, the meal stays on the ticket and is not sent back.
            if (!GameInitTutorial.tutorialStarted) {
                meal.transform
                    .DOMove (gameObject.transform.GetChild (1).transform.position,
                        animationTime)
                    .SetEase (Ease.InOutQuad)
                    .OnComplete (
                        delegate {
                            // The meal is sent back only when SequenceSD.mealsInScene has entries.
                            if (SequenceSD.mealsInScene.Count != 0) {
                                GetComponent<AudioPlayer> ().PlaySound (6);
                                StartCoroutine (SendBackMeal ());
                            }
                        }
                    );
            }
        }

        /// <summary>
        /// newPos is ignored. The ticket goes to a fixed spot with a full circle and empty text,
        /// and its timer is set to 300 before SetInicialTimer is called.
        /// </summary>
        public void RestartPosition (Transform newPos) {
            transform.position = new Vector3 (-328f, -675, 0);
            circleTimer.fillAmount = 1f;
            timeTMP.text = "";
            gameObject.GetComponent<TicketController> ().timer = 300;

            GetComponent<TicketController> ().SetInicialTimer ();
            GetComponent<TicketController> ().runOutOfTime = false;
        }

        /// <summary>
        /// Both position toggles ignore newPos and only switch the Transform602 on this object.
        /// </summary>
        public void DisableTicketPosition (Transform newPos) {
            GetComponent<Transform602> ().enabled = false;
        }

        public void EnableTicketPosition (Transform newPos) {
            GetComponent<Transform602> ().enabled = true;
        }

        /// <summary>
        /// The end flag on TicketController is cleared here, so the order image is destroyed once
        /// for each time the flag is set.
        /// </summary>
        public void EndMeal (MealStatus _meal) {
            StartCoroutine (RemoveMealTrash (meal.gameObject));
            if (this.gameObject.GetComponent<TicketController> ().end) {
                this.gameObject.GetComponent<TicketController> ().end = false;
                Destroy (GameObject.FindWithTag ("PedidoPanelImage"));
            }
        }

        /// <summary>
        /// Spins the image 910° over 0.8 s. One frame later it starts shrinking the image to zero
        /// over 1.5 s while moving it to the TrashCube within 0.8 s. The object is left at zero
        /// scale rather than destroyed.
        /// </summary>
        IEnumerator RemoveMealTrash (GameObject _mealToRemove) {
            Transform imageMealPushed =
                _mealToRemove.transform;
            Transform602 removeDish =
                GameObject.FindGameObjectWithTag ("RemoveDish").GetComponent<Transform602> ();
            imageMealPushed.transform
                .DOLocalRotate (new Vector3 (0, 0, 910f), 0.8f)
                .SetEase (Ease.InOutQuad);
            yield return new WaitForSeconds (0);
            imageMealPushed.transform
                .DOScale (new Vector2 (0, 0), 1.5f)
                .SetEase (Ease.InQuint);
            imageMealPushed.transform
                .DOMove (GameObject
                    .FindGameObjectWithTag ("TrashCube")
                    .transform.position,
                    0.8f)
                .SetEase (Ease.OutCirc);
            // The removeDish trigger turns off right away, not when the tweens finish.
            removeDish.enabled = false;
        }
    }
}
