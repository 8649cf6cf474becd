/*
 * Keeps the kitchen's art and prefabs in one place. Inspector fields hold the prefabs and sprite
 * lists, and matching static fields give other classes such as TableCut, TrashCube, Washer and
 * GameController access without a reference. The static fields start null and must be filled
 * before any lookup runs. GetSpriteListCrate picks a crate's sprite list by crate number and
 * ingredient. GetSpriteByType picks a finished meal's sprite by type and the current difficulty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MyKitchen {
    public partial class Resources : MonoBehaviour {
        [Header ("ObjectsPrefabs")]
        public GameObject publicDishClean;
        public GameObject publicDishDirty;

        /// <summary>
        /// Static counterparts of the dish prefabs. Washer spawns dirty dishes from dishDirty.
        /// </summary>
        [Header ("ObjectsPrefabs Statics")]
        public static GameObject dishClean;
        public static GameObject dishDirty;

        [Header ("Ingredients")]
        public GameObject publicBread;
        public GameObject publicBurguer;
        public GameObject publicTomato;
        public GameObject publicTomatoSliced;
        public GameObject publicCheese;
        public GameObject publicCheeseSliced;
        public GameObject publicLetuce;
        public GameObject publicLetuceSliced;
        public GameObject publicOnion;
        public GameObject publicOnionSliced;

        [Header ("Full Meals 1 Ing")]
        public GameObject publicBreadEnded;
        public GameObject publicBurguerEnded;
        public GameObject publicTomatoEnded;
        public GameObject publicCheeseEnded;

        [Header ("Full Meals 2 Ing")]
        public GameObject publicBreadBurguerEnded;
        public GameObject publicBreadCheeseEnded;
        public GameObject publicBreadTomatoEnded;
        public GameObject publicDobleBurguerEnded;
        public GameObject publicBurguerTomatoEnded;
        public GameObject publicBurguerCheeseEnded;
        public GameObject publicTomatoCheeseEnded;

        [Header ("Full Meals 3 Ing")]
        public GameObject publicBreadBurguerBurguerEnded;
        public GameObject publicBreadBurguerCheeseEnded;
        public GameObject publicBreadBurguerTomatoEnded;
        public GameObject publicBurguerBurguerCheeseEnded;
        public GameObject publicBurguerBurguerTomatoEnded;

        [Header ("Full Meals 4 Ing")]
        public GameObject publicBreadBurguerBurguerCheeseEnded;
        public GameObject publicBreadBurguerBurguerTomatoEnded;
        public GameObject publicBreadBurguerTomatoCheeseEnded;
        public GameObject publicBurguerSospechosaEnded;

        /// <summary>
        /// One sprite list per crate and ingredient. GameController.UpdateMealPostImage indexes
        /// these lists by the remaining count.
        /// </summary>
        [Header ("Sprite Lists MealPosts")]
        public List<Sprite> publicCrate1Burguer;
        public List<Sprite> publicCrate2Bread;
        public List<Sprite> publicCrate3Tomato;
        public List<Sprite> publicCrate3Cheese;
        public List<Sprite> publicCrate3Letuce;
        public List<Sprite> publicCrate3Onion;
        public List<Sprite> publicCrate4Tomato;
        public List<Sprite> publicCrate4Cheese;
        public List<Sprite> publicCrate4Letuce;
        public List<Sprite> publicCrate4Onion;
        public List<Sprite> publicCrate5Tomato;
        public List<Sprite> publicCrate5Cheese;
        public List<Sprite> publicCrate5Letuce;
        public List<Sprite> publicCrate5Onion;
        public List<Sprite> publicCrate6Tomato;
        public List<Sprite> publicCrate6Cheese;
        public List<Sprite> publicCrate6Letuce;
        public List<Sprite> publicCrate6Onion;

        /// <summary>
        /// Read through GetSpriteListCrate and GetSpriteByType.
        /// </summary>
        [Header ("Sprite Lists MealPosts Statics")]
        public static List<Sprite> crate1Burguer;
        public static List<Sprite> crate2Bread;
        public static List<Sprite> crate3Tomato;
        public static List<Sprite> crate3Cheese;
        public static List<Sprite> crate3Letuce;
        public static List<Sprite> crate3Onion;
        public static List<Sprite> crate4Tomato;
        public static List<Sprite> crate4Cheese;
        public static List<Sprite> crate4Letuce;
        public static List<Sprite> crate4Onion;
        public static List<Sprite> crate5Tomato;
        public static List<Sprite> crate5Cheese;
        public static List<Sprite> crate5Letuce;
        public static List<Sprite> crate5Onion;
        public static List<Sprite> crate6Tomato;
        public static List<Sprite> crate6Cheese;
        public static List<Sprite> crate6Letuce;
        public static List<Sprite> crate6Onion;

        /// <summary>
        /// TableCut instantiates these when cutting and TrashCube when discarding. Raw and sliced
        /// forms are separate prefabs.
        /// </summary>
        [Header ("Ingredients Statics")]
        public static GameObject bread;
        public static GameObject burguer;
        public static GameObject tomato;
        public static GameObject tomatoSliced;
        public static GameObject cheese;
        public static GameObject cheeseSliced;
        public static GameObject letuce;
        public static GameObject letuceSliced;
        public static GameObject onion;
        public static GameObject onionSliced;

        /// <summary>
        /// Finished-meal prefabs that TrashCube spawns as the visual of a discarded dish.
        /// </summary>
        [Header ("Full Meals Statics 1 Ing")]
        public static GameObject breadEnded;
        public static GameObject burguerEnded;
        public static GameObject tomatoEnded;
        public static GameObject cheeseEnded;

        [Header ("Full Meals Statics 2 Ing")]
        public static GameObject breadBurguerEnded;
        public static GameObject breadCheeseEnded;
        public static GameObject breadTomatoEnded;
        public static GameObject burguerBurguerEnded;
        public static GameObject burguerTomatoEnded;
        public static GameObject burguerCheeseEnded;
        public static GameObject tomatoCheeseEnded;

        [Header ("Full Meals Statics 3 Ing")]
        public static GameObject breadBurguerBurguerEnded;
        public static GameObject breadBurguerCheeseEnded;
        public static GameObject breadBurguerTomatoEnded;
        public static GameObject burguerBurguerCheeseEnded;
        public static GameObject burguerBurguerTomatoEnded;

        [Header ("Full Meals Statics 4 Ing")]
        public static GameObject breadBurguerBurguerCheeseEnded;
        public static GameObject breadBurguerBurguerTomatoEnded;
        public static GameObject breadBurguerTomatoCheeseEnded;
        public static GameObject burguerSospechosaEnded;

        public static List<Recipe> recipes;

        /// <summary>
        /// Only four meal types have a sprite, and every other type returns null. The difficulty is
        /// the index, so each list needs more entries than the highest difficulty. At difficulty 2,
        /// BREAD_BURGUER_TOMATO_CHEESE gets the third sprite of crate4Cheese.
        /// </summary>
        public static Sprite GetSpriteByType (MealStatus.TypeMeal type) {
            Sprite spriteToGet = null;
            switch (type) {
                case MealStatus.TypeMeal.BREAD_BURGUER_BURGUER_CHEESE:
                    spriteToGet = crate4Onion[GameController.difficulty];
                    break;
                case MealStatus.TypeMeal.BREAD_BURGUER_BURGUER_TOMATO:
                    spriteToGet = crate4Letuce[GameController.difficulty];
                    break;
                case MealStatus.TypeMeal.BREAD_BURGUER_TOMATO_CHEESE:
                    spriteToGet = crate4Cheese[GameController.difficulty];
                    break;
                case MealStatus.TypeMeal.BURGUER_SOSPECHOSA:
                    spriteToGet = crate1Burguer[GameController.difficulty];
                    break;
            }
            return spriteToGet;
        }

        /// <summary>
        /// Creates a new copy of the ticket meal prefab, which the caller owns and must place or
        /// destroy. Only the first meal in the list decides the sprite, so the list must not be
        /// empty.
        /// </summary>
        public static GameObject GetMealSprite (List<MealStatus> _mealOnDish) {
            GameObject crateImage = (GameObject) UnityEngine.Object.Instantiate (Resources.ticketMeal);
            crateImage.GetComponent<Image> ().sprite =
                Resources.GetSpriteByType (_mealOnDish[0].typeMeal);
            return crateImage;
        }

        /// <summary>
        /// Returns the crate's whole list. It returns null for a crate outside 1 to 6, or for an
        /// ingredient that the crate has no list for, so callers that read Count on the result must
        /// avoid those cases.
        /// </summary>
        public static List<Sprite> GetSpriteListCrate (int _crate, MealStatus.TypeMeal _type) {
            List<Sprite> spriteToGet = null;
            switch (_crate) {
                // Crates 1 and 2 return their list whatever _type is.
                case 1: // ONLY BURGUER
                    spriteToGet = crate1Burguer;
                    break;
                case 2: // ONLY BREAD
                    spriteToGet = crate2Bread;
                    break;
                // Crates 3 to 6 share one layout in which the raw and sliced forms of an
                // ingredient map to the same list. For example, TOMATO_SLICED in crate 5 gives
                // crate5Tomato.
                case 3:
                    if (_type == MealStatus.TypeMeal.TOMATO || _type == MealStatus.TypeMeal.TOMATO_SLICED)
                        spriteToGet = crate3Tomato;
                    else if (_type == MealStatus.TypeMeal.CHEESE || _type == MealStatus.TypeMeal.CHEESE_SLICED)
                        spriteToGet = crate3Cheese;
                    else if (_type == MealStatus.TypeMeal.LETUCE || _type == MealStatus.TypeMeal.LETUCE_SLICED)
                        spriteToGet = crate3Letuce;
                    else if (_type == MealStatus.TypeMeal.ONION || _type == MealStatus.TypeMeal.ONION_SLICED)
                        spriteToGet = crate3Onion;
                    // Bread, burger or empty in these crates falls through and leaves null.
                    break;
                case 4: // ONLY SEASONING
                    if (_type == MealStatus.TypeMeal.TOMATO || _type == MealStatus.TypeMeal.TOMATO_SLICED)
                        spriteToGet = crate4Tomato;
                    else if (_type == MealStatus.TypeMeal.CHEESE || _type == MealStatus.TypeMeal.CHEESE_SLICED)
                        spriteToGet = crate4Cheese;
                    else if (_type == MealStatus.TypeMeal.LETUCE || _type == MealStatus.TypeMeal.LETUCE_SLICED)
                        spriteToGet = crate4Letuce;
                    else if (_type == MealStatus.TypeMeal.ONION || _type == MealStatus.TypeMeal.ONION_SLICED)
                        spriteToGet = crate4Onion;
                    break;
                case 5: // ONLY SEASONING 2
                    if (_type == MealStatus.TypeMeal.TOMATO || _type == MealStatus.TypeMeal.TOMATO_SLICED)
                        spriteToGet = crate5Tomato;
                    else if (_type == MealStatus.TypeMeal.CHEESE || _type == MealStatus.TypeMeal.CHEESE_SLICED)
                        spriteToGet = crate5Cheese;
                    else if (_type == MealStatus.TypeMeal.LETUCE || _type == MealStatus.TypeMeal.LETUCE_SLICED)
                        spriteToGet = crate5Letuce;
                    else if (_type == MealStatus.TypeMeal.ONION || _type == MealStatus.TypeMeal.ONION_SLICED)
                        spriteToGet = crate5Onion;
                    break;
                case 6: // ONLY SEASONING 3
                    if (_type == MealStatus.TypeMeal.TOMATO || _type == MealStatus.TypeMeal.TOMATO_SLICED)
                        spriteToGet = crate6Tomato;
                    else if (_type == MealStatus.TypeMeal.CHEESE || _type == MealStatus.TypeMeal.CHEESE_SLICED)
                        spriteToGet = crate6Cheese;
                    else if (_type == MealStatus.TypeMeal.LETUCE || _type == MealStatus.TypeMeal.LETUCE_SLICED)
                        spriteToGet = crate6Letuce;
                    else if (_type == MealStatus.TypeMeal.ONION || _type == MealStatus.TypeMeal.ONION_SLICED)
                        spriteToGet = crate6Onion;
                    break;
            }
            return spriteToGet;
        }
    }
}
