/*
 * Acts as the hub of the kitchen scene. At Start it hands itself to the dishes, cutting tables,
 * washer, clean-dish post and order tab so they can call back into it. The Make methods each spawn
 * one ingredient on its post. The other methods relay events: dirty plates go to the washer,
 * returned plates to the clean post, and removed meals to the order tab, while dishes get their
 * combined meal and shine toggles from here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MyKitchen
{
    public class BurguerMaker : MonoBehaviour
    {
        public List<Button> ingredients;
        [Header("Objects Scene")]
        public Dish dish;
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
        /// <summary>
        /// Parent used while a plate is held; DishClean.SetDragginParent reads it through its
        /// stored BurguerMaker reference.
        /// </summary>
        public Transform dragginParent;

        /// <summary>
        /// All eight references used here must be assigned in the Inspector, since each one is
        /// dereferenced before any of them can call back.
        /// </summary>
        private void Start()
        {
            dish.SetBurguerMaker(this);
            dish2.SetBurguerMaker(this);
            dish3.SetBurguerMaker(this);
            tableCut1.SetBurguerMaker(this);
            tableCut2.SetBurguerMaker(this);
            washer.SetBurguerMaker(this);
            dishesCleanPost.SetBurguerMaker(this);
            orderTab.SetBurguerMaker(this);
        }

        /// <summary>
        /// The post is saved and applied as real parent, then the object is scaled and linked to
        /// this hub, and only then moved under the dragging parent, so the post stays recorded as
        /// its real parent.
        /// </summary>
        public void MakeNewBurguer()
        {
            GameObject newBurguer = Instantiate(Resources.burguer);

            burguerPostBtn.PutMealOnPosition(newBurguer);

            newBurguer.GetComponent<MealStatus>().SaveNewRealParent(burguerPostBtn.transform);
            newBurguer.GetComponent<MealStatus>().SetRealParent();
            // Local scale differs per ingredient: 3 for burgers, 4 for bread and tomato, 6 for
            // cheese.
            newBurguer.transform.localScale = new Vector3(3f, 3f, 3f);
            newBurguer.GetComponent<MealStatus>().SetBurguerMaker(this);
            newBurguer.GetComponent<MealStatus>().SetDragginParent();
        }

        public void MakeNewBread()
        {
            GameObject newBread = Instantiate(Resources.bread);

            breadPostBtn.PutMealOnPosition(newBread);

            newBread.GetComponent<MealStatus>().SaveNewRealParent(breadPostBtn.transform);
            newBread.GetComponent<MealStatus>().SetRealParent();
            newBread.transform.localScale = new Vector3(4, 4, 4);
            newBread.GetComponent<MealStatus>().SetBurguerMaker(this);
            newBread.GetComponent<MealStatus>().SetDragginParent();
        }

        public void MakeNewTomato()
        {
            GameObject newtomato = Instantiate(Resources.tomato);

            tomatoPostBtn.PutMealOnPosition(newtomato);

            newtomato.GetComponent<MealStatus>().SaveNewRealParent(tomatoPostBtn.transform);
            newtomato.GetComponent<MealStatus>().SetRealParent();
            newtomato.transform.localScale = new Vector3(4, 4, 4);
            newtomato.GetComponent<MealStatus>().SetBurguerMaker(this);
            newtomato.GetComponent<MealStatus>().SetDragginParent();
        }

        public void MakeNewCheese()
        {
            GameObject newCheese = Instantiate(Resources.cheese);

            cheesePostBtn.PutMealOnPosition(newCheese);

            newCheese.GetComponent<MealStatus>().SaveNewRealParent(cheesePostBtn.transform);
            newCheese.GetComponent<MealStatus>().SetRealParent();
            newCheese.transform.localScale = new Vector3(6, 6, 6);
            newCheese.GetComponent<MealStatus>().SetBurguerMaker(this);
            newCheese.GetComponent<MealStatus>().SetDragginParent();
        }

        /// <summary>
        /// Adds exactly one dirty plate per call; Dish.ResetListMealOnDish calls it once each time
        /// a finished dish is cleared.
        /// </summary>
        public void GetDishToWasher()
        {
            washer.IncDirtyDishes(1);
        }

        /// <summary>
        /// DishClean calls this with 1 when a dropped plate finds no dish; DishesCleanPost then
        /// picks its stock sprite by the new total, so that sprite index must exist.
        /// </summary>
        public void GetDishToCleanPost(int numOfDishes)
        {
            dishesCleanPost.IncCleanDishes(numOfDishes);
        }

        public void IncrementMealRemoved(MealStatus.TypeMeal typeMeal)
        {
            orderTab.TextAnimationIncMeal(typeMeal);
            orderTab.UpdateRemainingMeal(typeMeal, 1);
        }

        public TrashCube GetTrashCube()
        {
            return trashCube;
        }

        /// <summary>
        /// Dish.EndBurguerAndExit passes its ingredient list here; the object from
        /// Resources.GetMealSprite is linked to this hub before the dish positions it.
        /// </summary>
        public GameObject GetABurguerEnded(List<MealStatus> _mealList)
        {
            GameObject ret = Resources.GetMealSprite(_mealList);
            ret.GetComponent<MealStatus>().SetBurguerMaker(this);
            return ret;
        }

        /// <summary>
        /// Called when DishesCleanPost spawns a plate; a dish that already holds a plate skips the
        /// effect inside Dish.EnableShineFX.
        /// </summary>
        public void ShineAvailabeDishes()
        {
            dish.EnableShineFX();
            dish2.EnableShineFX();
            dish3.EnableShineFX();
        }

        public void DisableShineDishes()
        {
            dish.DisableShineFX();
            dish2.DisableShineFX();
            dish3.DisableShineFX();
        }
    }
}
