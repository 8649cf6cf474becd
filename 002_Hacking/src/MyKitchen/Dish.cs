/*
 * Plate on the counter. It keeps the MealStatus pieces placed on it in listMealOnDish, a link back
 * to BurguerMaker, puff and shine effect objects, and a shadow sprite. ActiveShadow fades that
 * shadow in or out with a DOTween tween on its material.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace MyKitchen
{
    public class Dish : MonoBehaviour
    {
        public BurguerMaker burguerMaker;
        public GameObject puffFX;
        public GameObject shineFX;
        /// <summary>
        /// This is the same list type that BurguerMaker.GetABurguerEnded receives.
        /// </summary>
        public List<MealStatus> listMealOnDish;
        public SpriteRenderer shadowSpr;

        #region Methods

        public void EnableShineFX()
        {
        }

        public void DisableShineFX()
        {
        }

        public void PutDish(DishClean _dishClean)
        {
        }

        public void RemoveDishClean()
        {
        }

        public bool HasDishClean()
        {
            return false;
        }

        public void SetBurguerMaker(BurguerMaker maker)
        {
        }

        public void AddMeal(MealStatus _meal)
        {
        }

        public void ResetListMealOnDish()
        {
        }

        public void EndBurguerAndExit()
        {
        }

        public void ActiveDish(DishClean _dishClean)
        {
        }

        public void ActiveShadow(bool active)
        {
            // Tweens the material's _AlphaBackground float over 0.2 s, up to 0.8 when shown and
            // down to 0 when hidden. The tween starts from the current value, so a call made
            // mid-fade continues from wherever the fade had reached.
            shadowSpr.material.DOFloat(active ? 0.8f : 0f, "_AlphaBackground", 0.2f);
        }

        #endregion
    }
}
