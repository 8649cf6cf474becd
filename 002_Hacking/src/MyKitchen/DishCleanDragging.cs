/*
 * Lets Unity's EventSystem deliver pointer down and up and drag begin, move and end events to this
 * component. Every handler and the dish setter has an empty body, so these events change nothing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace MyKitchen
{
    public class DishCleanDragging : MonoBehaviour, IPointerDownHandler, IBeginDragHandler, IDragHandler, IEndDragHandler,
        IPointerUpHandler
    {
        /// <summary>
        /// The argument is not stored, because the class has no fields to hold it.
        /// </summary>
        public void SetDishInstantiaded(GameObject _dish)
        {
        }

        public void OnPointerUp(PointerEventData eventData)
        {
        }

        public void OnDrag(PointerEventData eventData)
        {
        }

        public void OnPointerDown(PointerEventData eventData)
        {
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
        }

        public void OnEndDrag(PointerEventData eventData)
        {
        }
    }
}
