/*
 * Clean-plate component. It offers setters for its drag and real parents, its starting position
 * and its BurguerMaker, plus calls that link or unlink a Dish, report whether it has one, and
 * disable it or send it back.
 */
using DG.Tweening;
using UnityEngine;

namespace MyKitchen
{
    public class DishClean : MonoBehaviour
    {
        #region Methods

        #region GetSetters

        public void SetDragginParent()
        {
        }

        public void SetRealParent()
        {
        }

        /// <summary>
        /// Takes the Transform to keep as this object's real parent, separate from the drag parent.
        /// </summary>
        public void SaveNewRealParent(Transform _newRealParent)
        {
        }

        public void SetBurguerMaker(BurguerMaker bm)
        {
        }

        public void SetIniPosition(Vector3 iniPos)
        {
        }

        public Sprite GetSpriteDishClean()
        {
            return null;
        }

        public void AddDish(Dish _dish)
        {
        }

        public void RemoveDish(Dish _dish)
        {
        }

        /// <summary>
        /// Returns null as written, so callers should check HaveDish or test for null first.
        /// </summary>
        public Dish GetDish()
        {
            return null;
        }

        public bool HaveDish()
        {
            return false;
        }

        #endregion

        public void DisableDishClean()
        {
        }

        public void RestartPosition()
        {
        }

        /// <summary>
        /// Named like MealStatus.RemoveMealBadPosition, the matching call for ingredients.
        /// </summary>
        public void RemoveCleanDishBadPosition()
        {
        }

        #endregion
    }
}
