/*
 * Central kitchen component that holds inspector references to three dishes, two cutting tables,
 * the four ingredient posts (burger, bread, tomato and cheese), the washer, the clean-dish post,
 * the trash, the order tab and a parent transform for dragged objects. Dish, DishClean,
 * DishesCleanPost, MealPost and MealStatus each take a BurguerMaker through their SetBurguerMaker
 * methods, so this one object is their shared way to reach the rest of the scene. Its Make*,
 * dish-routing and shine calls are the entry points for those classes.
 */
using System.Collections.Generic;
using MyTools;
using UnityEngine;
using UnityEngine.UI;

namespace MyKitchen
{
    public class BurguerMaker : MonoBehaviour
    {
        #region Variables

        public List<Button> ingredients;

        /// <summary>
        /// The Header attribute only groups these fields under a title in the inspector.
        /// </summary>
        [Header("Objects Scene")] public Dish dish;
        public Dish dish2;
        public Dish dish3;
        public TableCut tableCut1;
        public TableCut tableCut2;
        public MealPost burguerPostBtn;
        public MealPost breadPostBtn;
        public MealPost tomatoPostBtn;
        public MealPost cheesePostBtn;
        public Washer washer;
        public DishesCleanPost dishesCleanPost;
        public TrashCube trashCube;
        public OrderTab orderTab;
        public Transform dragginParent;

        #endregion

        #region Methods

        #region GapInstantiateMethods

        public void MakeNewBurguer()
        {
        }

        public void MakeNewBread()
        {
        }

        public void MakeNewTomato()
        {
        }

        public void MakeNewCheese()
        {
        }

        public void GetDishToWasher()
        {
        }

        /// <summary>
        /// numOfDishes is a count of dishes, handed over in one call.
        /// </summary>
        public void GetDishToCleanPost(int numOfDishes)
        {
        }

        /// <summary>
        /// The ingredient is identified by its MealStatus.TypeMeal kind, from None to Onion.
        /// </summary>
        public void IncrementMealRemoved(MealStatus.TypeMeal typeMeal)
        {
        }

        public TrashCube GetTrashCube()
        {
            return null;
        }

        /// <summary>
        /// Takes the same kind of list that Dish.listMealOnDish holds. As written it returns null
        /// for any input.
        /// </summary>
        public GameObject GetABurguerEnded(List<MealStatus> _mealList)
        {
            return null;
        }

        #endregion

        public void ShineAvailabeDishes()
        {
        }

        public void DisableShineDishes()
        {
        }

        #endregion
    }
}
