/*
 * Turns pointer presses into start and stop signals for a MovingController on the same object.
 * Pressing sets isMoving, and releasing clears it and then calls SetPositionRandom. DisableDrag
 * and EnableDrag switch the CircleCollider2D, which decides whether 2D raycasts, and so these
 * handlers, reach the object at all.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using Random = UnityEngine.Random;
using DG.Tweening;

namespace MyKitchen {
    public class DragControl : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IDragHandler, IBeginDragHandler, IEndDragHandler {
        public void OnPointerUp (PointerEventData eventData) {
            // The release logic lives in a public method that needs no PointerEventData, so it can
            // also be called directly.
            OnPointerUpAction ();
        }
        public void OnPointerUpAction () {
            // GetComponent runs on every call. The object must carry a MovingController, or the
            // next line throws.
            MovingController movingController = GetComponent<MovingController>();
            movingController.isMoving = false;
            // isMoving is cleared before SetPositionRandom runs, so the controller is already
            // marked as stopped when it picks a new position.
            movingController.SetPositionRandom();
        }
        public void OnPointerDown (PointerEventData eventData) {
            MovingController movingController = GetComponent<MovingController>();
            movingController.isMoving = true;
        }
        public void OnDrag (PointerEventData eventData) { }

        public void OnBeginDrag (PointerEventData eventData) { }

        public void OnEndDrag (PointerEventData eventData) {
            OnEndDragAction ();
        }

        public void OnEndDragAction () { }

        public void DisableDrag () {
            // With the collider off, 2D physics raycasts no longer hit this object, so the pointer
            // handlers above stop receiving events until EnableDrag.
            this.GetComponent<CircleCollider2D> ().enabled = false;
        }

        public void EnableDrag () {
            this.GetComponent<CircleCollider2D> ().enabled = true;
        }
    }
}
