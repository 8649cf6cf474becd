/*
 * Moves the dirty dish with the pointer while it is dragged over the sink. Pointer down, drag
 * start and every drag step store the screen position, and each drag step moves the dish there
 * while keeping its z. The bubble, ripple and splash effects follow the dish only while
 * SetOnWashZone(true) is in effect. Until SetDirtyDish is called, nothing moves.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

namespace MyKitchen {
    public class WasherDragging : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IDragHandler, IBeginDragHandler, IEndDragHandler {
        public Image circleProgress;
        public GameObject bubblesFX;
        public GameObject bubblesBreathFX;
        public GameObject ripplesFX;
        public GameObject splashFX;

        private bool onWashZone;
        private GameObject dirtyDish;
        private Vector2 pointerPosition;

        public void SetOnWashZone (bool isOnZone) {
            onWashZone = isOnZone;
        }

        public void SetDirtyDish (GameObject _dirtyDish) {
            dirtyDish = _dirtyDish;
        }

        public void PutDishOnMousePosition () {
            if (dirtyDish == null)
                return;
            // The stored point is a Vector2, so the screen point passed in has z 0. Camera.main
            // must exist.
            Vector3 worldPosition = Camera.main.ScreenToWorldPoint (pointerPosition);
            dirtyDish.transform.position =
                new Vector3 (worldPosition.x, worldPosition.y, dirtyDish.transform.position.z);
        }

        public void PutFXOnDishPosition () {
            if (dirtyDish == null)
                return;
            Vector3 dishPosition = dirtyDish.transform.position;
            bubblesFX.transform.position = dishPosition;
            bubblesBreathFX.transform.position = dishPosition;
            ripplesFX.transform.position = dishPosition;
            splashFX.transform.position = dishPosition;
        }

        public void OnBeginDrag (PointerEventData eventData) {
            pointerPosition = eventData.position;
        }

        public void OnDrag (PointerEventData eventData) {
            pointerPosition = eventData.position;
            PutDishOnMousePosition ();
            // Outside the wash zone, the effects stay where they were last placed.
            if (onWashZone)
                PutFXOnDishPosition ();
        }

        public void OnEndDrag (PointerEventData eventData) { }

        public void OnPointerDown (PointerEventData eventData) {
            pointerPosition = eventData.position;
        }

        public void OnPointerUp (PointerEventData eventData) { }
    }
}
