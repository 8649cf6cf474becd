/*
 * Drives the drag of a new clean plate from the clean post. Pointer down asks DishesCleanPost to
 * spawn one, which registers it here. Drag keeps it under the pointer, and pointer up either sets
 * it on the chosen dish or sends it back to the stock.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace MyKitchen
{
    public class DishCleanDragging : MonoBehaviour, IPointerUpHandler, IEventSystemHandler, IPointerDownHandler, IDragHandler, IBeginDragHandler, IEndDragHandler
    {
        private GameObject instantiatedDish;

        /// <summary>
        /// Set on pointer down even when no plate was spawned; OnDrag also checks instantiatedDish,
        /// so an empty stock simply drags nothing.
        /// </summary>
        private bool isDragging = false;

        public void SetDishInstantiaded(GameObject _dish)
        {
            instantiatedDish = _dish;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (instantiatedDish != null)
            {
                DishClean dish = instantiatedDish.GetComponent<DishClean>();
                if (dish = instantiatedDish.GetComponent<DishClean>())
                {
                    CheckActionDishClean(dish);
                    isDragging = false;
                    instantiatedDish = null;
                }
            }
        }

        /// <summary>
        /// If a dish is found and has no plate yet, the plate is placed there; with no dish, it
        /// goes back to the stock. The dish shine is switched off in every case.
        /// </summary>
        private void CheckActionDishClean(DishClean dishClean)
        {
            Dish d = dishClean.GetDish();

            if (d)
            {
                if (!d.HasDishClean())
                {
                    d.ActiveDish(dishClean);
                }
            }
            else
            {
                dishClean.RemoveCleanDishBadPosition();
            }

            DishesCleanPost dcp = GetComponent<DishesCleanPost>();

            if(dcp = GetComponent<DishesCleanPost>())
            {
                dcp.DisableShineFXDishes();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (isDragging)
            {
                if (instantiatedDish != null)
                {
                    instantiatedDish.transform.position = GetMouseWorldPosition();
                }
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            DishesCleanPost dcp = GetComponent<DishesCleanPost>();

            if (dcp = GetComponent<DishesCleanPost>())
            {
                dcp.MakeNewDish();
                isDragging = true;
            } 
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
        }

        public void OnEndDrag(PointerEventData eventData)
        {
        }

        /// <summary>
        /// Placing the point one unit past the near clip plane gives ScreenToWorldPoint a depth in
        /// front of the camera.
        /// </summary>
        private Vector3 GetMouseWorldPosition()
        {
            Vector3 mousePos = Input.mousePosition;

            // Fija la distancia Z entre la cámara y el objeto
            mousePos.z = Camera.main.nearClipPlane + 1f;

            // Convierte la posición del mouse de la pantalla a mundo
            return Camera.main.ScreenToWorldPoint(mousePos);
        }
    }
}
