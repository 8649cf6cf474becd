/*
 * Stores a recipe as a sorted copy of ingredient names plus the finished-meal object and its
 * sprite, and checks whether a list of meal pieces matches it in any order, with duplicates
 * counted.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MyKitchen
{
    public class Recipe
    {
        public GameObject mealEnded;
        public Sprite imageRecipe;

        private List<string> ingredients = new List<string>();

        public Recipe(List<string> _meals, GameObject _mealEnded)
        {
            ingredients = new List<string>(_meals);
            mealEnded = _mealEnded;
            imageRecipe = _mealEnded.GetComponent<UnityEngine.UI.Image>().sprite;
            // Sorting here pairs with the sort in CompareIngredients, so neither list's order
            // matters.
            ingredients.Sort();
        }

        public void SetIngredients(List<string> _meals, GameObject _mealEnded)
        {
            ingredients = new List<string>(_meals);
            mealEnded = _mealEnded;
            imageRecipe = _mealEnded.GetComponent<UnityEngine.UI.Image>().sprite;
            ingredients.Sort();
        }

        public bool CompareIngredients(List<MealStatus> _meals)
        {
            List<string> ingredientsToCheck = new List<string>();

            if(ingredients.Count != _meals.Count)
            {
                return false;
            }

            foreach(MealStatus ms in _meals)
            {
                // The enum's name must match the stored string exactly.
                ingredientsToCheck.Add(ms.type.ToString());
            }

            ingredientsToCheck.Sort();

            // Compared element by element, so two Bread and one Cheese won't match one Bread and
            // two Cheese.
            return ingredients.SequenceEqual(ingredientsToCheck);
        }
    }
}
