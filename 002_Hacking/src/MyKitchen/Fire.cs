/*
 * Cooking station. It has a MealStatus slot, a radial timer image, an alert sprite, sprites for
 * the cooking stages and for an empty fire, and cooked and trash effects. Two private flags track
 * occupancy and cooking. WaitForSecs drains circleTimer from full toward empty over about three
 * seconds in 0.1 s steps.
 */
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
        public Image circleTimer;
        public SpriteRenderer alertSpr;
        public List<Sprite> spriteListCooking;
        public Sprite spriteEmptyFire;
        public Image imageSpr;
        public GameObject coockedFX;
        public GameObject thrashFX;
        /// <summary>
        /// Starts true, while cooking and occuped default to false.
        /// </summary>
        private bool canBeOccuped = true;

        private bool cooking;
        private bool occuped; //CON O SIN COMIDA

        public void SetOccuped(bool _occuped)
        {
        }

        public bool IsOccuped()
        {
            return false;
        }

        public void SetCooking(bool _cooking)
        {
        }

        public void StartCooking()
        {
        }

        public void ChangeStatusEmpty()
        {
        }

        public void ChangeStatusImage(int _index, bool wasCooking = false)
        {
        }

        #region IEnumerators

        private IEnumerator WaitForSecs()
        {
            // Three seconds of countdown. The same 3 divides the timer below so the fill starts at
            // 1.
            float timer = 3;

            // Runs while timer is above zero, taking the values 3, 2.9 and so on, about 30 passes
            // of 0.1 s each. Float rounding can leave a tiny positive value and add one more pass.
            while (timer > 0)
            {
                // Fill is timer/3, so 3 gives 1.0 and 1.5 gives 0.5. The loop never sets it to
                // exactly 0, because it stops once timer reaches zero or below.
                circleTimer.fillAmount = timer / 3;
                timer -= 0.1f;
                // WaitForSeconds uses scaled game time, so the countdown stalls while
                // Time.timeScale is 0.
                yield return new WaitForSeconds(0.1f);
            }
        }

        #endregion
    }
}
