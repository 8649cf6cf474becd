/*
 * Runs the dish-washing gesture. Dragging from the washer takes a dirty dish and moves it under
 * the mouse. While WasherZone reports the dish inside the zone, a circular progress bar fills and
 * bubble effects show. Each full bar cleans one dish. Releasing the pointer resets the bar and
 * destroys the held dish.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace MyKitchen
{
    public class WasherDragging : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IDragHandler, IBeginDragHandler, IEndDragHandler
    {
        private Washer washer;
        private bool isDragging;
        /// <summary>
        /// fillAmount from 0 to 1 is the wash progress of the current dish.
        /// </summary>
        public Image circleProgress;

        public GameObject bubblesFX;
        public GameObject bubblesBreathFX;
        public GameObject ripplesFX;
        public GameObject splashFX;

        /// <summary>
        /// Held dish moved by OnDrag, which does nothing while it is null.
        /// </summary>
        private GameObject dirtyDish;
        /// <summary>
        /// Toggled by WasherZone trigger enter and exit.
        /// </summary>
        private bool isOnWashZone;

        public void SetOnWashZone(bool isOnZone)
        {
            isOnWashZone = isOnZone;
        }

        private void Start()
        {
            // Looked up once in Start; the drag handlers use it without a null check.
            washer = GetComponent<Washer>();
        }

        public void SetDirtyDish(GameObject _dirtyDish)
        {
            dirtyDish = _dirtyDish;
        }

        public void PutDishOnMousePosition()
        {
            Vector3 mousePos = Input.mousePosition;
            mousePos.z = Camera.main.nearClipPlane + 1;

            dirtyDish.transform.position = Camera.main.ScreenToWorldPoint(mousePos);
        }

        public void PutFXOnDishPosition()
        {
            bubblesFX.transform.position = dirtyDish.transform.position;
            bubblesBreathFX.transform.position = dirtyDish.transform.position;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // With no dishes left, isDragging stays false and OnDrag ignores the gesture.
            if (!washer.HaveDisherToClean())
            {
                return;
            }

            isDragging = true;
            washer.GetADishDirty();
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (dirtyDish == null)
            {
                return;
            }

            if (!isDragging)
            {
                return;
            }

            if (!washer.HaveDisherToClean())
            {
                return;
            }

            PutDishOnMousePosition();

            if (!isOnWashZone)
            {
                return;
            }

            // Adds deltaTime/1.2 per drag event. Calling it every frame at 60 fps adds about
            // 0.0139 each time, so the bar fills in about 1.2 seconds.
            circleProgress.fillAmount += Time.deltaTime / 1.2f;

            bubblesFX.SetActive(true);
            bubblesBreathFX.SetActive(true);

            if (circleProgress.fillAmount >= 1)
            {
                // One dish is cleaned per full bar, then the bar restarts while the same held
                // object stays under the mouse.
                washer.CleanDirtyDish();

                ResetCircleProgress();

                // After the last dish the held object is destroyed, so later OnDrag calls stop at
                // the null check.
                if (!washer.HaveDisherToClean())
                {
                    ResetCircleProgress();
                    Destroy(dirtyDish);
                }
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            Debug.Log("EndDrag");
            // Stops progress and hides the bubbles. The bar itself is reset on pointer up.
            isDragging = false;
            bubblesFX.SetActive(false);
            bubblesBreathFX.SetActive(false);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            ResetCircleProgress();

            // Release discards the held dish even if it is not fully washed.
            Destroy(dirtyDish);
        }

        private void ResetCircleProgress()
        {
            circleProgress.fillAmount = 0;
        }
    }
}
