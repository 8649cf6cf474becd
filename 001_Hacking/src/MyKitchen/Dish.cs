/*
 * Models one serving spot that first takes a clean plate and then ingredients. Its triggers
 * register nearby plates and eligible meals as candidates. Once a plate is set through ActiveDish,
 * each AddMeal appends to listMealOnDish and rebuilds one combined object from BurguerMaker that
 * stands in for the separate ingredients. ResetListMealOnDish destroys the ingredients and the
 * plate and sends one dirty plate to the washer.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace MyKitchen
{
    public class Dish : MonoBehaviour
    {
        public BurguerMaker burguerMaker;
        public GameObject puffFX;
        public GameObject shineFX;
        public List<MealStatus> listMealOnDish;
        private GameObject endedMeal;
        private Image image;
        private DishClean dishClean;
        public SpriteRenderer shadowSpr;

        private void Start()
        {
            image = GetComponent<Image>();
            image.enabled = false;
            ActiveShadow(false);
        }

        /// <summary>
        /// A dish that already holds a plate never shines, since it cannot take another.
        /// </summary>
        public void EnableShineFX()
        {
            if (HasDishClean())
                return;

            shineFX.SetActive(true);            
        }

        public void DisableShineFX()
        {
            shineFX.SetActive(false);
        }

        public void PutDish(DishClean _dishClean)
        {
            dishClean = _dishClean;
        }

        public void RemoveDishClean()
        {
            dishClean = null;
        }

        public bool HasDishClean()
        {
             return dishClean != null;
        }

        public void SetBurguerMaker(BurguerMaker maker)
        {
            burguerMaker = maker;
        }

        public void AddMeal(MealStatus _meal)
        {
            puffFX.SetActive(true);
            // A trash meal is added four times here and once more below, so it fills five entries
            // in the list passed to GetABurguerEnded.
            if (_meal.IsTrashMeal())
            {
                listMealOnDish.Add(_meal);
                listMealOnDish.Add(_meal);
                listMealOnDish.Add(_meal);
                listMealOnDish.Add(_meal);
            }

            // The meal stops being draggable, and both the plate image (image.enabled false) and
            // the meal's own image are turned off, because the combined object from
            // EndBurguerAndExit is drawn in their place.
            _meal.DisableDragControl();
            image.enabled = false;
            _meal.DisableImage();

            // Detaches the meal from its cutting table before it is stored here.
            if(_meal.HaveTableCut())
            {
                _meal.RemoveTableCut(_meal.tableCut);
            }
            listMealOnDish.Add(_meal);

            EndBurguerAndExit();
        }

        public void ResetListMealOnDish()
        {
            foreach (MealStatus meal in listMealOnDish)
            {
                Destroy(meal.gameObject);
            }

            listMealOnDish = new List<MealStatus>();

            burguerMaker.GetDishToWasher();

            // The plate object is destroyed before its reference is cleared, since Destroy needs
            // that reference.
            Destroy(dishClean.gameObject);
            RemoveDishClean();
            ActiveShadow(false);
        }

        /// <summary>
        /// Any earlier combined object is destroyed first, so at most one exists per dish; a null
        /// result from BurguerMaker leaves the dish with none.
        /// </summary>
        public void EndBurguerAndExit()
        {
            if (endedMeal)
            {
                Destroy(endedMeal);
                endedMeal = null;
            }

            endedMeal = burguerMaker.GetABurguerEnded(listMealOnDish);
            if (endedMeal == null)
                return;
                
            endedMeal.GetComponent<MealStatus>().EndIngredient();
            endedMeal.GetComponent<MealStatus>().SetDish(this);

            endedMeal.GetComponent<MealStatus>().SaveNewRealParent(transform);
            endedMeal.GetComponent<MealStatus>().SetRealParent();
            // The combined object is parented to the dish, shrunk to 0.25, snapped to the dish
            // position and given that position as its return point.
            float scale = 0.25f;
            endedMeal.transform.DOScale(scale, 0);
            endedMeal.transform.DOMove(transform.position, 0);
            endedMeal.GetComponent<MealStatus>().SetIniPosition(transform.position);
        }

        /// <summary>
        /// The plate's sprite is copied onto this dish's Image and the plate's own Image is
        /// disabled, so the dish draws the plate.
        /// </summary>
        public void ActiveDish(DishClean _dishClean)
        {
            PutDish(_dishClean);
            image.enabled = true;
            image.sprite = _dishClean.GetSpriteDishClean();
            _dishClean.DisableDishClean();
            ActiveShadow(true);
        }

        public void ActiveShadow(bool active)
        {
            shadowSpr.enabled = active;
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            MealStatus meal = collision.GetComponent<MealStatus>();

            // The assignment inside the if relies on the UnityEngine.Object bool conversion, so a
            // missing component counts as false.
            if (meal = collision.GetComponent<MealStatus>())
            {
                ///No pongo el control del DraggControl si el plato no esta limpio
                if (!HasDishClean())
                    return;

                if (meal.IsEnded())
                    return;

                // A cookable meal must no longer be crude, and a non-cookable one must be cut,
                // before it can register with this dish.
                if (meal.CanBeCooked() && meal.IsCrudeMeal())
                    return;

                if (!meal.CanBeCooked() && !meal.IsCutted())
                    return;

                meal.AddDish(this);
            }
            else
            {
                // A plate registers this dish as a candidate only while the dish has no plate.
                DishClean _dishClean = collision.GetComponent<DishClean>();

                if (_dishClean = collision.GetComponent<DishClean>())
                {
                    if (HasDishClean())
                        return;

                    _dishClean.AddDish(this);
                }
            }
        }

        /// <summary>
        /// Mirrors the enter checks, so a meal is unregistered only under the same conditions that
        /// let it register.
        /// </summary>
        private void OnTriggerExit2D(Collider2D collision)
        {
            MealStatus meal = collision.GetComponent<MealStatus>();

            if (meal = collision.GetComponent<MealStatus>())
            {
                ///No pongo el control del DraggControl si el plato no esta limpio
                if (!HasDishClean())
                    return;

                if (meal.IsEnded())
                    return;

                if (meal.CanBeCooked() && meal.IsCrudeMeal())
                    return;

                if (!meal.CanBeCooked() && !meal.IsCutted())
                    return;

                meal.RemoveDish(this);
            }
            else
            {
                DishClean _dishClean = collision.GetComponent<DishClean>();

                if (_dishClean = collision.GetComponent<DishClean>())
                {
                    if (!_dishClean.HaveDish())
                        return;

                    _dishClean.RemoveDish(this);
                }
            }
        }
    }
}
