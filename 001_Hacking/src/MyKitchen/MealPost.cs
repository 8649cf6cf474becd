/*
 * Turns a press on a meal post into a new ingredient and keeps the post's sprite in step with how
 * many remain. GetMeal first asks the order tab whether this post's type may be taken, has the
 * burger maker create the matching ingredient, then lowers the tab's remaining count by one and
 * plays its text animation. PutMealOnPosition puts an object under the cursor and registers it
 * with the MealPostDragging found on this object or a parent, which then moves it while dragging.
 * The tab and maker references come in through the setters.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MyKitchen
{
    public class MealPost : MonoBehaviour
    {
        /// <summary>
        /// One sprite per remaining count; ChangeStatusImage uses the count as an index.
        /// </summary>
        public List<Sprite> spriteList = new List<Sprite>();
        public GameController gameController;
        public BurguerMaker burguerMaker;
        public OrderTab orderTab;
        public DragControl dragControl;
        public MealStatus.TypeMeal typeMeal;
        SpriteRenderer image;

        void Start()
        {
            // Taken from this same GameObject, so ChangeStatusImage depends on Start having run.
            image = GetComponent<SpriteRenderer>();
        }
        public void ChangeStatusImage(int _remaining) {
            // Out-of-range counts are clamped: with 3 sprites, 5 becomes index 2 and -1 becomes
            // index 0.
            if (_remaining >= spriteList.Count) _remaining = (spriteList.Count  - 1);
            else if (_remaining < 0) _remaining = 0;
            this.image.sprite = spriteList[_remaining];
        }
        public void SetSpriteList(List<Sprite> _sprList) {
            // Builds a new list, so later edits to the caller's list do not change this post's
            // sprites.
            spriteList = new List<Sprite>(_sprList);
        }
        public void PutMealOnPosition(GameObject _meal) {
            Vector3 mousePosition = Input.mousePosition;
            // ScreenToWorldPoint needs a depth; one unit past the near clip plane keeps the point
            // in front of the camera.
            mousePosition.z = Camera.main.nearClipPlane + 1f;
            _meal.transform.position = Camera.main.ScreenToWorldPoint(mousePosition);
            
            transform.GetComponentInParent<MealPostDragging>().SetMealInstantiaded(_meal);
        }
        public void SetGameController(GameController gc) {
            gameController = gc;
        }
        public void SetBurguerMaker(BurguerMaker bm) {
            burguerMaker = bm;
        }
        public void SetOrderTab(OrderTab ot) {
            orderTab = ot;
        }
        public void GetMeal() {
            // A refused request returns before anything is created or counted.
            if (!orderTab.CanGetMealByType(typeMeal)) return;

            // Only these four types create an ingredient here.
            switch (typeMeal)
            {
                case MealStatus.TypeMeal.Burguer:
                    burguerMaker.MakeNewBurguer();
                    break;
                case MealStatus.TypeMeal.Bread:
                    burguerMaker.MakeNewBread();
                    break;
                case MealStatus.TypeMeal.Tomato:
                    burguerMaker.MakeNewTomato();
                    break;
                case MealStatus.TypeMeal.Cheese:
                    burguerMaker.MakeNewCheese();
                    break;
            }

            // The decrement and animation run after creation, whatever the type.
            orderTab.UpdateRemainingMeal(typeMeal, -1);
            orderTab.TextAnimationGetMeal(typeMeal);
        }
    }
}
