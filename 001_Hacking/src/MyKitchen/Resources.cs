/*
 * Holds a scene's prefabs, ingredient objects and crate sprite lists in Inspector fields, and in
 * Awake copies each into a matching static field so other classes can reach them without a
 * reference to this component. Awake then rebuilds the static recipe table, which pairs lists of
 * ingredient names with finished-meal prefabs in groups of one to four ingredients. GetMealSprite
 * walks that table in order and clones the prefab of the first recipe that matches the dish, or a
 * fallback prefab. GetSpriteByType and GetSpriteListCrate are static lookups by meal type, so they
 * depend on some instance's Awake having run first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MyKitchen
{
    public class Resources : MonoBehaviour
    {
        /// <summary>
        /// Ingredient names used as recipe keys. Only these four appear in any recipe, so no recipe
        /// lists lettuce or onion.
        /// </summary>
        const string BREAD = "Bread";
        const string BURGUER = "Burguer";
        const string TOMATO = "Tomato";
        const string CHEESE = "Cheese";

        /// <summary>
        /// Zero-based crate indexes accepted by GetSpriteListCrate: CRATE1 is 0 and CRATE6 is 5.
        /// </summary>
        const int CRATE1 = 0;
        const int CRATE2 = 1;
        const int CRATE3 = 2;
        const int CRATE4 = 3;
        const int CRATE5 = 4;
        const int CRATE6 = 5;

        [Header("ObjectsPrefabs")]
        public GameObject publicDishClean;
        public GameObject publicDishDirty;
        [Header("ObjectsPrefabs Statics")]
        public static GameObject dishClean;
        public static GameObject dishDirty;

        [Header("Ingredients")]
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

        [Header("Full Meals 1 Ing")]
        public GameObject publicBreadEnded;
        public GameObject publicBurguerEnded;
        public GameObject publicTomatoEnded;
        public GameObject publicCheeseEnded;

        [Header("Full Meals 2 Ing")]
        public GameObject publicBreadBurguerEnded;
        public GameObject publicBreadCheeseEnded;
        public GameObject publicBreadTomatoEnded;
        public GameObject publicDobleBurguerEnded;
        public GameObject publicBurguerTomatoEnded;
        public GameObject publicBurguerCheeseEnded;
        public GameObject publicTomatoCheeseEnded;

        [Header("Full Meals 3 Ing")]
        public GameObject publicBreadBurguerBurguerEnded;
        public GameObject publicBreadBurguerCheeseEnded;
        public GameObject publicBreadBurguerTomatoEnded;
        public GameObject publicBurguerBurguerCheeseEnded;
        public GameObject publicBurguerBurguerTomatoEnded;

        [Header("Full Meals 4 Ing")]
        public GameObject publicBreadBurguerBurguerCheeseEnded;
        public GameObject publicBreadBurguerBurguerTomatoEnded;
        public GameObject publicBreadBurguerTomatoCheeseEnded;
        public GameObject publicBurguerSospechosaEnded;

        [Header("Sprite Lists MealPosts")]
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

        [Header("Sprite Lists MealPosts Statics")]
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

        [Header("Ingredients Statics")]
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

        [Header("Full Meals Statics 1 Ing")]
        public static GameObject breadEnded;
        public static GameObject burguerEnded;
        public static GameObject tomatoEnded;
        public static GameObject cheeseEnded;

        [Header("Full Meals Statics 2 Ing")]
        public static GameObject breadBurguerEnded;
        public static GameObject breadCheeseEnded;
        public static GameObject breadTomatoEnded;
        public static GameObject burguerBurguerEnded;
        public static GameObject burguerTomatoEnded;
        public static GameObject burguerCheeseEnded;
        public static GameObject tomatoCheeseEnded;

        [Header("Full Meals Statics 3 Ing")]
        public static GameObject breadBurguerBurguerEnded;
        public static GameObject breadBurguerCheeseEnded;
        public static GameObject breadBurguerTomatoEnded;
        public static GameObject burguerBurguerCheeseEnded;
        public static GameObject burguerBurguerTomatoEnded;

        [Header("Full Meals Statics 4 Ing")]
        public static GameObject breadBurguerBurguerCheeseEnded;
        public static GameObject breadBurguerBurguerTomatoEnded;
        public static GameObject breadBurguerTomatoCheeseEnded;
        /// <summary>
        /// GetMealSprite clones this when no recipe matches. No recipe entry points to it.
        /// </summary>
        public static GameObject burguerSospechosaEnded;
        /// <summary>
        /// This is an ordered table. GetMealSprite takes the first match, so an entry added earlier
        /// wins over a later one that would also match.
        /// </summary>
        public static List<Recipe> recipes = new List<Recipe>();

        /// <summary>
        /// Reads the sprite from the MealStatus on the unsliced ingredient object, for example
        /// tomato rather than tomatoSliced. Any type not listed falls back to the bread sprite. The
        /// GetComponent result is used directly, so a null static or an object without MealStatus
        /// ends in an exception.
        /// </summary>
        public static Sprite GetSpriteByType(MealStatus.TypeMeal type)
        {
            switch (type)
            {
                case MealStatus.TypeMeal.Bread:
                    return (bread.GetComponent<MealStatus>()).GetSprite();
                case MealStatus.TypeMeal.Burguer:
                    return (burguer.GetComponent<MealStatus>()).GetSprite();
                case MealStatus.TypeMeal.Tomato:
                    return (tomato.GetComponent<MealStatus>()).GetSprite();
                case MealStatus.TypeMeal.Cheese:
                    return (cheese.GetComponent<MealStatus>()).GetSprite();
                case MealStatus.TypeMeal.Letuce:
                    return (letuce.GetComponent<MealStatus>()).GetSprite();
                case MealStatus.TypeMeal.Onion:
                    return (onion.GetComponent<MealStatus>()).GetSprite();
                default:
                    return (bread.GetComponent<MealStatus>()).GetSprite();
            }
        }

        /// <summary>
        /// The static copies must come before the recipes are loaded, because each Recipe is built
        /// from the static finished-meal fields and would otherwise store nulls. Unity does not
        /// order Awake calls across objects unless script execution order is set. Another component
        /// that reads these statics in its own Awake may therefore run before they are filled.
        /// </summary>
        void Awake()
        {
            // Prefabs
            dishClean = publicDishClean;
            dishDirty = publicDishDirty;

            // Ingredients
            bread = publicBread;
            burguer = publicBurguer;
            tomato = publicTomato;
            tomatoSliced = publicTomatoSliced;
            cheese = publicCheese;
            cheeseSliced = publicCheeseSliced;
            letuce = publicLetuce;
            letuceSliced = publicLetuceSliced;
            onion = publicOnion;
            onionSliced = publicOnionSliced;

            // MealPost 1Ing 
            breadEnded = publicBreadEnded;
            burguerEnded = publicBurguerEnded;
            tomatoEnded = publicTomatoEnded;
            cheeseEnded = publicCheeseEnded;

            // MealPost 2Ing
            breadBurguerEnded = publicBreadBurguerEnded;
            breadCheeseEnded = publicBreadCheeseEnded;
            breadTomatoEnded = publicBreadTomatoEnded;
            // The static two-burger meal takes its prefab from publicDobleBurguerEnded.
            burguerBurguerEnded = publicDobleBurguerEnded;
            burguerCheeseEnded = publicBurguerCheeseEnded;
            burguerTomatoEnded = publicBurguerTomatoEnded;
            tomatoCheeseEnded = publicTomatoCheeseEnded;

            // MealPost 3Ing
            breadBurguerBurguerEnded = publicBreadBurguerBurguerEnded;
            breadBurguerCheeseEnded = publicBreadBurguerCheeseEnded;
            breadBurguerTomatoEnded = publicBreadBurguerTomatoEnded;
            burguerBurguerCheeseEnded = publicBurguerBurguerCheeseEnded;
            burguerBurguerTomatoEnded = publicBurguerBurguerTomatoEnded;

            // MealPost 4Ing
            breadBurguerBurguerCheeseEnded = publicBreadBurguerBurguerCheeseEnded;
            breadBurguerBurguerTomatoEnded = publicBreadBurguerBurguerTomatoEnded;
            breadBurguerTomatoCheeseEnded = publicBreadBurguerTomatoCheeseEnded;
            burguerSospechosaEnded = publicBurguerSospechosaEnded;

            // Recipe
            recipes = new List<Recipe>();
            LoadRecipes1Ingredient();
            LoadRecipes2Ingredient();
            LoadRecipes3Ingredient();
            LoadRecipes4Ingredient();
            LoadSpritesListsCrates();
        }

        /// <summary>
        /// Scans the recipes in order and clones the finished prefab of the first one whose
        /// CompareIngredients accepts the dish contents. If none does, or the table is empty, it
        /// clones burguerSospechosaEnded. Each call creates a new scene object that the caller must
        /// place or destroy.
        /// </summary>
        public static GameObject GetMealSprite(List<MealStatus> _mealOnDish)
        {
            foreach (Recipe recipe in recipes)
            {
                if (recipe.CompareIngredients(_mealOnDish))
                {
                    return Instantiate(recipe.mealEnded);
                }
            }

            return Instantiate(burguerSospechosaEnded);
        }

        /// <summary>
        /// Burguer and Bread have one list each and ignore _crate. Tomato, Cheese, Letuce and Onion
        /// choose by crate index 2 to 5, which is crates 3 to 6, and any other index falls back to
        /// crate 3. For example, _crate 3 with Cheese gives crate4Cheese, and _crate 0 with Onion
        /// gives crate3Onion. Any other type returns crate1Burguer.
        /// </summary>
        public static List<Sprite> GetSpriteListCrate(int _crate, MealStatus.TypeMeal _type)
        {
            switch (_type)
            {
                case MealStatus.TypeMeal.Burguer:
                    return crate1Burguer;
                case MealStatus.TypeMeal.Bread:
                    return crate2Bread;
                case MealStatus.TypeMeal.Tomato:
                    switch (_crate)
                    {
                        case CRATE3:
                            return crate3Tomato;
                        case CRATE4:
                            return crate4Tomato;
                        case CRATE5:
                            return crate5Tomato;
                        case CRATE6:
                            return crate6Tomato;
                        default:
                            return crate3Tomato;
                    }
                    break;
                case MealStatus.TypeMeal.Cheese:
                    switch (_crate)
                    {
                        case CRATE3:
                            return crate3Cheese;
                        case CRATE4:
                            return crate4Cheese;
                        case CRATE5:
                            return crate5Cheese;
                        case CRATE6:
                            return crate6Cheese;
                        default:
                            return crate3Cheese;
                    }
                    break;
                case MealStatus.TypeMeal.Letuce:
                    switch (_crate)
                    {
                        case CRATE3:
                            return crate3Letuce;
                        case CRATE4:
                            return crate4Letuce;
                        case CRATE5:
                            return crate5Letuce;
                        case CRATE6:
                            return crate6Letuce;
                        default:
                            return crate3Letuce;
                    }
                    break;
                case MealStatus.TypeMeal.Onion:
                    switch (_crate)
                    {
                        case CRATE3:
                            return crate3Onion;
                        case CRATE4:
                            return crate4Onion;
                        case CRATE5:
                            return crate5Onion;
                        case CRATE6:
                            return crate6Onion;
                        default:
                            return crate3Onion;
                    }
                    break;

                default:
                    return crate1Burguer;
            }
        }

        /// <summary>
        /// Only references are assigned, so each static field holds the very list shown in the
        /// Inspector. A change made through either field, or by a caller of GetSpriteListCrate, is
        /// seen everywhere.
        /// </summary>
        private void LoadSpritesListsCrates()
        {
            crate1Burguer = publicCrate1Burguer;
            crate2Bread = publicCrate2Bread;
            crate3Tomato = publicCrate3Tomato;
            crate3Cheese = publicCrate3Cheese;
            crate3Letuce = publicCrate3Letuce;
            crate3Onion = publicCrate3Onion;
            crate4Tomato = publicCrate4Tomato;
            crate4Cheese = publicCrate4Cheese;
            crate4Letuce = publicCrate4Letuce;
            crate4Onion = publicCrate4Onion;
            crate5Tomato = publicCrate5Tomato;
            crate5Cheese = publicCrate5Cheese;
            crate5Letuce = publicCrate5Letuce;
            crate5Onion = publicCrate5Onion;
            crate6Tomato = publicCrate6Tomato;
            crate6Cheese = publicCrate6Cheese;
            crate6Letuce = publicCrate6Letuce;
            crate6Onion = publicCrate6Onion;
        }

        /// <summary>
        /// These are added first, so GetMealSprite checks them before the longer recipes.
        /// </summary>
        private void LoadRecipes1Ingredient()
        {
            recipes.AddRange(new List<Recipe>()
            {
                new Recipe (new List<string>(){BREAD}, breadEnded),
                new Recipe (new List<string>(){BURGUER}, burguerEnded),
                new Recipe (new List<string>(){TOMATO}, tomatoEnded),
                new Recipe (new List<string>(){CHEESE}, cheeseEnded)
            });
        }

        /// <summary>
        /// Each recipe lists its names in a fixed order: bread, burger, tomato, cheese. Whether a
        /// dish stacked in another order matches is decided by Recipe.CompareIngredients.
        /// </summary>
        private void LoadRecipes2Ingredient()
        {
            recipes.AddRange(new List<Recipe>()
            {
                new Recipe (new List<string>(){BREAD,BURGUER}, breadBurguerEnded),
                new Recipe (new List<string>(){BREAD,TOMATO}, breadTomatoEnded),
                new Recipe (new List<string>(){BREAD,CHEESE}, breadCheeseEnded),
                new Recipe (new List<string>(){BURGUER,BURGUER}, burguerBurguerEnded),
                new Recipe (new List<string>(){BURGUER,TOMATO}, burguerTomatoEnded),
                new Recipe (new List<string>(){BURGUER,CHEESE}, burguerCheeseEnded),
                new Recipe (new List<string>(){TOMATO,CHEESE}, tomatoCheeseEnded)
            });
        }

        /// <summary>
        /// Each entry binds its name list to the static prefab as it stands when this runs, which
        /// is after Awake's copies.
        /// </summary>
        private void LoadRecipes3Ingredient()
        {
            recipes.AddRange(new List<Recipe>()
            {
                new Recipe (new List<string>(){BREAD,BURGUER,BURGUER}, breadBurguerBurguerEnded),
                new Recipe (new List<string>(){BREAD,BURGUER,CHEESE}, breadBurguerCheeseEnded),
                new Recipe (new List<string>(){BREAD,BURGUER,TOMATO}, breadBurguerTomatoEnded),
                new Recipe (new List<string>(){BURGUER,BURGUER,CHEESE}, burguerBurguerCheeseEnded),
                new Recipe (new List<string>(){BURGUER,BURGUER,TOMATO}, burguerBurguerTomatoEnded),
            });
        }

        /// <summary>
        /// The static burguerSospechosaEnded prefab is not among these, so it is reached only
        /// through GetMealSprite's fallback.
        /// </summary>
        private void LoadRecipes4Ingredient()
        {
            recipes.AddRange(new List<Recipe>()
            {
                new Recipe (new List<string>(){BREAD,BURGUER,BURGUER,CHEESE}, breadBurguerBurguerCheeseEnded),
                new Recipe (new List<string>(){BREAD,BURGUER,BURGUER,TOMATO}, breadBurguerBurguerTomatoEnded),
                new Recipe (new List<string>(){BREAD,BURGUER,TOMATO,CHEESE}, breadBurguerTomatoCheeseEnded),
        });
        }
    }
}
