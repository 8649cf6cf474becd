/*
 * Runs a cooking spot that takes one cookable meal at a time. A meal that enters the trigger while
 * the fire is idle is remembered, and StartCooking locks it onto the fire and starts a coroutine.
 * The coroutine advances a timer, fills the circle, and moves meal and sprite through statuses 0,
 * 1 and 2, with a pulsing alert before status 2. Leaving the trigger frees the fire and ends that
 * loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace MyKitchen
{
    public class Fire : MonoBehaviour
    {
        public MealStatus mealCooking;
        bool cooking;
        bool occuped;
        public Image circleTimer;
        Color initialColorCircle;
        public SpriteRenderer alertSpr;
        bool alertOn;
        /// <summary>
        /// Timeline in seconds: cooked from 10, alert pulsing from 13, trash from 20, and the loop
        /// stops at 20.
        /// </summary>
        float maxTime = 20;
        float coockedTime = 10;
        float alertTime = 13;
        float trashTime = 20;
        public List<Sprite> spriteListCooking;
        public Sprite spriteEmptyFire;
        public Image imageSpr;
        bool coockedFXUsed;
        bool thrashFXUsed;
        public GameObject coockedFX;
        public GameObject thrashFX;


        private void Start()
        {
            initialColorCircle = circleTimer.color;
            ChangeStatusEmpty();
        }

        public void SetOccuped(bool _occuped)
        {
            occuped = _occuped;
        }

        public bool IsOccuped()
        {
            return occuped;
        }

        public void SetCooking(bool _cooking)
        {
            cooking = _cooking;
        }

        /// <summary>
        /// A meal must have been registered by the trigger and the fire must be free; the meal is
        /// then parented to the fire and snapped onto it.
        /// </summary>
        public void StartCooking()
        {
            if (mealCooking == null)
                return;

            if (occuped)
                return;

            if (cooking)
                return;

            cooking = true;

            mealCooking.SaveNewRealParent(transform);
            mealCooking.SetRealParent();
            mealCooking.transform.DOMove(transform.position, 0);
            mealCooking.EnableAlphaSprite(false);

            StartCoroutine(Cooking());
        }

        IEnumerator Cooking()
        {
            float timimg = 0f;
            cooking = true;
            occuped = true;
            mealCooking.ChangeStatus(0);
            circleTimer.fillAmount = 0;
            circleTimer.color = initialColorCircle;
            ChangeStatusImage(0, false);

            yield return new WaitForSeconds(0.5f);

            // Ends when the meal leaves (cooking set false) or the timer reaches 20; while
            // GameController.pauseTimer is set, the loop keeps running but time does not advance.
            while (cooking && timimg < maxTime)
            {
                if (!GameController.pauseTimer)
                    timimg += Time.deltaTime;
                circleTimer.fillAmount = timimg / maxTime;

                if (timimg >= coockedTime && timimg < alertTime)
                {
                    mealCooking.ChangeStatus(1);
                    circleTimer.color = Color.green;
                    ChangeStatusImage(1, false);

                    if(!coockedFXUsed)
                    {
                        coockedFX.SetActive(true);
                        coockedFXUsed = true;
                    }
                }
                else if (timimg >= alertTime && timimg < trashTime)
                {
                    // AlertAnimation sets alertOn itself and then repeats through tween callbacks,
                    // so it is started once per alert.
                    if (!alertOn)
                    {
                        AlertAnimation();
                    }
                }
                else if (timimg >= trashTime)
                {
                    // Example: a frame taking the timer from 19.98 to 20.01 lands here and sets
                    // status 2; the loop test then fails, so this branch runs once.
                    alertOn = false;
                    mealCooking.ChangeStatus(2);
                    circleTimer.color = Color.red;
                    ChangeStatusImage(2, false);

                    if (!thrashFXUsed)
                    {
                        thrashFX.SetActive(true);
                        thrashFXUsed = true;
                    }
                }
                yield return new WaitForSeconds(0);
            }

            alertOn = false;

            // Below 20 s, the loop left early because the meal was removed, so the fire shows
            // empty again and its FX flags reset.
            if (timimg < maxTime)
            {
                ChangeStatusEmpty();
            }

            yield return new WaitForSeconds(.5f);

            if (!cooking || timimg >= maxTime)
            {
                circleTimer.fillAmount = 0f;
            }
        }

        public void ChangeStatusEmpty()
        {
            imageSpr.sprite = spriteEmptyFire;

            coockedFXUsed = false;
            thrashFXUsed = false;
        }

        public void ChangeStatusImage(int _index, bool wasCooking = false)
        {
            if(wasCooking)
            {
                // When asked to keep the current state, the index comes from the sprite now shown;
                // an unknown sprite gives -1, which is clamped to 0.
                _index = spriteListCooking.IndexOf(imageSpr.sprite);
            }

            if (_index < 0)
                _index = 0;
            else if (_index >= spriteListCooking.Count)
                _index = spriteListCooking.Count - 1;

            imageSpr.sprite = spriteListCooking[_index];
        }

        /// <summary>
        /// Grows from 0.375 to 1.125 in 0.25 s and shrinks back in 0.35 s, restarting while alertOn
        /// holds; once it is cleared, the current cycle finishes and the sprite is hidden.
        /// </summary>
        void AlertAnimation()
        {
            alertOn = true;
            float minScale = 0.375f;
            float maxScale = 1.125f;
            alertSpr.enabled = true;
            alertSpr.transform.localScale = new Vector3(minScale, minScale, minScale);

            alertSpr.transform.DOScale(maxScale, 0.25f).OnComplete(() =>
            {
                alertSpr.transform.DOScale(minScale, 0.35f).OnComplete(() =>
                {
                    if (alertOn)
                        AlertAnimation();
                    else
                        alertSpr.enabled = false;
                });
            });
        }

        /// <summary>
        /// Only an idle fire accepts a meal; the last eligible meal to enter replaces any earlier
        /// one.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (occuped)
                return;

            if (cooking)
                return;

            MealStatus meal = collision.GetComponent<MealStatus>();

            if (meal)
            {
                if (meal.CanBeCooked() && !meal.IsEnded())
                {
                    mealCooking = meal;
                    mealCooking.AddFire(this);
                }
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            MealStatus meal = collision.GetComponent<MealStatus>();

            if (meal = collision.GetComponent<MealStatus>())
            {
                if (!meal.HaveFire())
                    return;

                // Only the meal tied to this fire resets it; clearing cooking makes the
                // coroutine's loop exit on its next check, and after a full run this is what frees
                // the fire again.
                if (meal.Equals(mealCooking))
                {
                    cooking = false;
                    occuped = false;
                    mealCooking.RemoveFire(this);
                    mealCooking = null;
                }
            }
        }
    }

}
