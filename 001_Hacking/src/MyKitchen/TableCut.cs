/*
 * Runs a cutting station. A meal placed on it is parented and snapped to the table, and the player
 * then clicks a progress circle until a click target is reached. That starts a short coroutine
 * which cuts the ingredient and switches the table's status sprite. Trigger callbacks link and
 * unlink meals with the table, and the status sprite comes from a list per ingredient type. The
 * click counter carries over between meals and decides which sprite a meal placed without a
 * transition shows.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MyKitchen
{
    public class TableCut : MonoBehaviour
    {
        /// <summary>
        /// This is the number of clicks needed for a cut. The progress fill is clicks divided by
        /// this, so with 3 it reads 0.33, then 0.67, then 1.
        /// </summary>
        private int maxNumOfClicksToCut = 3;
        private const int FULL_MEAL_INDEX = 0;
        private const int CUTTED_MEAL_INDEX = 1;
        private BurguerMaker burguerMaker;
        private bool occuped;

        public MealStatus meal;

        public List<Sprite> tomatoStatusSprite;
        public List<Sprite> cheeseStatusSprite;
        public List<Sprite> letuceStatusSprite;
        public List<Sprite> onionStatusSprite;
        public List<Sprite> spriteListCooking;
        public Sprite spriteEmptyFire;
        public Image imageSpr;

        public GameObject pushCircle;
        public Image circleProgress;
        private int numOfClicksToCut;

        public GameObject puffFX;

        public bool IsOccuped()
        {
            return occuped;
        }

        public bool SetOccuped(bool _occuped)
        {
            return occuped = _occuped;
        }

        public void SetBurguerMaker (BurguerMaker bm)
        {
            burguerMaker = bm;
        }

        /// <summary>
        /// Once the target is reached, further clicks are ignored, so the coroutine starts only
        /// once per session. Only CutMeal with a transition resets the counter.
        /// </summary>
        public void ClickToCut()
        {
            if(numOfClicksToCut >= maxNumOfClicksToCut)
            {
                return;
            }

            numOfClicksToCut++;
            circleProgress.fillAmount = (float)numOfClicksToCut / maxNumOfClicksToCut;
            if (numOfClicksToCut == maxNumOfClicksToCut)
            {
                StartCoroutine(CutIngredientAction());
            }
        }

        /// <summary>
        /// With a transition, this starts a new cutting session: the circle is shown, the counter
        /// is zeroed and the table is marked occupied. Without one, the meal gets status 1 at once.
        /// It shows the cut sprite only if the counter is still at its maximum from the previous
        /// session.
        /// </summary>
        public void CutMeal(MealStatus _mealToCut, bool withTransition)
        {
            meal = _mealToCut;
            _mealToCut.canBeCutted = false;
            meal.SaveNewRealParent(transform);
            meal.SetRealParent();
            meal.EnableAlphaSprite(false);
            // The zero-duration tween snaps the meal onto the table.
            meal.transform.DOMove(transform.position, 0);
            meal.SetTableCut(this);

            if (withTransition)
            {
                pushCircle.SetActive(true);
                numOfClicksToCut = 0;

                SetOccuped(true);

                ChangeStatusImage(FULL_MEAL_INDEX);
            }
            else
            {
                meal.ChangeStatus(1);

                if (numOfClicksToCut >= maxNumOfClicksToCut)
                {
                    ChangeStatusImage(CUTTED_MEAL_INDEX);
                }
                else
                {
                    ChangeStatusImage(FULL_MEAL_INDEX);
                }

                meal.SetIniPosition(transform.position);
            }
        }

        /// <summary>
        /// Dragging stays off during the 0.25 s wait, so the meal cannot be moved mid-cut. Status
        /// and sprite change only after the wait, and the fill is then reset for the next session.
        /// </summary>
        IEnumerator CutIngredientAction()
        {
            meal.DisableDragControl();

            meal.CutIngredient();
            yield return new WaitForSeconds(0.25f);

            puffFX.SetActive(true);

            
            meal.ChangeStatus(1);
            ChangeStatusImage(CUTTED_MEAL_INDEX);
            
            meal.SetIniPosition(transform.position);
            meal.EnableDragControl();
            circleProgress.fillAmount = 0f;
            pushCircle.SetActive(false);
        }

        public void ChangeStatusEmpty()
        {
            imageSpr.sprite = spriteEmptyFire;
        }

        /// <summary>
        /// Rebuilds the sprite list from the current meal's type and clamps the index into range.
        /// For example, index 1 with a one-sprite list shows sprite 0. With an empty list the clamp
        /// leaves -1 and the lookup throws.
        /// </summary>
        public void ChangeStatusImage(int _index)
        {
            spriteListCooking = new List<Sprite>(GetSpriteListToUse());

            if (_index < 0)
            {
                _index = 0;
            }
            if(_index >= spriteListCooking.Count)
            {
                _index = spriteListCooking.Count - 1;
            }

            imageSpr.sprite = spriteListCooking[_index];
        }

        /// <summary>
        /// The meal field must be set. Types other than the four listed use the tomato sprites.
        /// </summary>
        private List<Sprite> GetSpriteListToUse()
        {
            switch (meal.type)
            {
                case MealStatus.TypeMeal.Tomato:
                    return tomatoStatusSprite;
                case MealStatus.TypeMeal.Cheese:
                    return cheeseStatusSprite;
                case MealStatus.TypeMeal.Letuce:
                    return letuceStatusSprite;
                case MealStatus.TypeMeal.Onion:
                    return onionStatusSprite;
                default:
                    return tomatoStatusSprite;
            }
        }

        /// <summary>
        /// A meal is linked to the table only when the table is free, the meal is not ended and the
        /// meal allows cutting. The local meal shadows the field, so the field is left unchanged
        /// here.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (IsOccuped())
            {
                return;
            }

            if (collision.GetComponent<MealStatus>())
            {
                MealStatus meal = collision.GetComponent<MealStatus>();

                if (meal.IsEnded())
                {
                    return;
                }

                if (!meal.CanBeCutted())
                {
                    return;
                }

                meal.SetTableCut(this);
            }
        }

        /// <summary>
        /// Only uncut meals are unlinked when they leave, so a meal that has been cut keeps its
        /// link to the table.
        /// </summary>
        private void OnTriggerExit2D(Collider2D collision)
        {
            if (collision.GetComponent<MealStatus>())
            {
                MealStatus meal = collision.GetComponent<MealStatus>();
                if (meal && !meal.IsCutted())
                {
                    meal.RemoveTableCut(this);
                }
            }
        }
    }
}
