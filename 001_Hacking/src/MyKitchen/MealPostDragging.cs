/*
 * Connects pointer events on a meal post to the ingredient it spawns. A press asks the MealPost on
 * this object or a child for a meal and starts the drag state. The spawned object is registered
 * through SetMealInstantiaded, and each drag event moves it to the cursor. On release, the
 * object's MealStatus chooses where it goes from the stations it overlaps, and the drag state is
 * cleared. The begin and end drag handlers are empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;
namespace MyKitchen{
    public class MealPostDragging : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IDragHandler, IBeginDragHandler, IEndDragHandler
	{
		/// <summary>
		/// Set by MealPost.PutMealOnPosition; null between drags.
		/// </summary>
		private GameObject instantiatedMeal;
        /// <summary>
        /// Set on press only when a MealPost was found, so OnDrag ignores drags that began
        /// elsewhere.
        /// </summary>
        private bool isDragging = false;

		public void SetMealInstantiaded(GameObject _meal) {
            instantiatedMeal = _meal;
        }

        // Detects when click is released
        public void OnPointerUp( PointerEventData eventData )
        {
            if (instantiatedMeal != null) {
                MealStatus mealStatus;
                // If the object has no MealStatus, nothing is cleared and it stays registered.
                if ((mealStatus = instantiatedMeal.GetComponent<MealStatus>())) {
                    if (instantiatedMeal == null) {
                        return;
                    }
                    CheckAnyActionMealStatus(mealStatus);
                    isDragging = false;
                    // Clearing the reference stops OnDrag from moving this object; the next press
                    // must register a new one.
                    instantiatedMeal = null;
                }
            }
        }
        /// <summary>
        /// Checks run in priority order: fire, dish, cutting table, trash, then return. A meal over
        /// both a fire and a dish goes to the fire. On a fire, a meal already marked as trash goes
        /// to the trash instead of cooking. A cutting table counts only when the meal can be cut.
        /// </summary>
        private void CheckAnyActionMealStatus(MealStatus mealStatus) {     
            if (mealStatus.HaveFire()) {
                if (mealStatus.IsTrashMeal()) {
                    mealStatus.SendToTrashCube();
                } else {
                    mealStatus.SendToCook();
                }
            } else if (mealStatus.HaveAnyDish()) {
                mealStatus.SendToDish();
            } else if (mealStatus.HaveTableCut() && mealStatus.CanBeCutted()) {
                mealStatus.SendToTableCut(true);
            } else if (mealStatus.HaveTrashCube()) {
                mealStatus.SendToTrashCube();
            } else {
                mealStatus.RemoveMealBadPosition();
            }
        }
        // Detects when user click on meal post
        public void OnPointerDown( PointerEventData eventData )
        {
            MealPost mealPost;
            // GetComponentInChildren also searches this GameObject itself.
            if ((mealPost = GetComponentInChildren<MealPost>())) {
                mealPost.GetMeal();
                isDragging = true;
            }
        }

        // Detects when user is holding and dragging
        public void OnDrag( PointerEventData eventData ) {
            if (isDragging && instantiatedMeal != null) {
                // Follows the pointer on every drag event.
                instantiatedMeal.transform.position = GetMouseWorldPosition();
            }
        }
        // Detects when start the dragging
        public void OnBeginDrag( PointerEventData eventData ) {}
        // Detects when the dragging ends
        public void OnEndDrag( PointerEventData eventData ) {}
 
        private Vector3 GetMouseWorldPosition() {
            Vector3 mousePosition = Input.mousePosition;
            // Same depth rule as MealPost.PutMealOnPosition, so dragging continues at the depth
            // where the meal was placed.
            mousePosition.z = Camera.main.nearClipPlane + 1f;
            return Camera.main.ScreenToWorldPoint(mousePosition);
        }
    }
}
