/*
 * Supply post for one ingredient kind. It holds links to the GameController, BurguerMaker,
 * OrderTab and a DragControl, a sprite list for its picture, and a private reference to the meal
 * object placed on it. Its setters let those links be assigned at runtime.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace MyKitchen
{
    public class MealPost : MonoBehaviour
    {
        #region Variables

        public GameController gameController;
        public BurguerMaker burguerMaker;
        public OrderTab orderTab;
        public DragControl dragControl;
        /// <summary>
        /// Defaults to None, so each post needs its kind set in the inspector to stand for a real
        /// ingredient.
        /// </summary>
        public MealStatus.TypeMeal typeMeal = MealStatus.TypeMeal.None;
        public List<Sprite> spriteList;
        /// <summary>
        /// Private, so only this class changes which meal object sits on the post.
        /// </summary>
        private GameObject mealInstantiadedOnPost;

        #endregion

        #region Methods

        /// <summary>
        /// Takes a remaining count as an int.
        /// </summary>
        public void ChangeStatusImage(int _remaining)
        {
        }

        #region GetSetters

        public void SetSpriteList(List<Sprite> _sprList)
        {
        }

        public void PutMealOnPosition(GameObject _meal)
        {
        }

        public void SetGameController(GameController gc)
        {
        }

        public void SetBurguerMaker(BurguerMaker bm)
        {
        }

        public void SetOrderTab(OrderTab ot)
        {
        }

        public void GetMeal()
        {
        }

        #endregion

        #endregion
    }
}
