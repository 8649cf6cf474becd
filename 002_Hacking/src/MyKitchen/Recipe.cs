/*
 * Plain C# class, not a MonoBehaviour, that pairs a finished-meal object and a picture with a list
 * of ingredient names. It compares that list with the MealStatus pieces handed to
 * CompareIngredients.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MyKitchen
{
    public class Recipe
    {
        public GameObject mealEnded;
        public Sprite imageRecipe;

        public void SetIngredients(List<string> _meals, GameObject _mealEnded)
        {
        }

        /// <summary>
        /// Takes the same MealStatus list type that dishes hold. As written it returns false.
        /// </summary>
        public bool CompareIngredients(List<MealStatus> _meals)
        {
            return false;
        }
    }
}
