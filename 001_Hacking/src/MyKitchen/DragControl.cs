/*
 * Lets the player drag a meal with the pointer and decides where it lands on release. Pointer down
 * prepares the meal for dragging: it frees the fire or cutting board the meal sits on and sets the
 * dragging flag. OnDrag then moves the meal under the mouse. Pointer up hands the meal to exactly
 * one MealStatus action, chosen in CheckAnyActionMealStatus. The shared active flag, cleared by
 * DisableDrag, makes every handler return early until EnableDrag sets it again.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace MyKitchen
{
    public class DragControl : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IDragHandler, IBeginDragHandler, IEndDragHandler
    {
        /// <summary>
        /// Reused buffer for the mouse position, overwritten on each call to GetMouseWorldPosition.
        /// </summary>
        private Vector3 mousePos;
        /// <summary>
        /// Set only in OnPointerDown when a MealStatus is present, and cleared on release, so
        /// OnDrag moves nothing outside a press that began on a meal.
        /// </summary>
        private bool isDragging;

        /// <summary>
        /// Starts true. While false, each pointer handler returns at once.
        /// </summary>
        private bool active = true;

        public void OnPointerUp(PointerEventData eventData)
        {
            OnPointerUpAction();
        }

        /// <summary>
        /// Takes no event data, so the same release logic can also run directly.
        /// </summary>
        public void OnPointerUpAction()
        {
            #region Mouse Up

            if (!active)
            {
                return;
            }

            MealStatus mealStatus;
            mealStatus = GetComponent<MealStatus>();
            // Without a MealStatus the release does nothing and isDragging keeps its value.
            if (mealStatus)
            {
                CheckAnyActionMealStatus(mealStatus);
                // Cleared after the action runs, so a late OnDrag cannot move a meal that was just
                // placed.
                isDragging = false;
            }

            #endregion
        }

        /// <summary>
        /// Branch order sets priority and the first match wins. An ended meal tries the ticket,
        /// then the bin, then its ended position. Any other meal tries fire, dish, cutting board,
        /// bin, trash check and its board before the bad-position fallback.
        /// </summary>
        private void CheckAnyActionMealStatus(MealStatus mealStatus)
        {
            if (mealStatus.IsEnded())
            {
                if (mealStatus.HaveTicket())
                {
                    // If the ticket's timer is not running, the ended meal is left where it was
                    // dropped, with drag still enabled.
                    if (!mealStatus.GetTicket().IsRunningTimer())
                    {
                        return;
                    }
                    // Drag is disabled before the hand-off, so no further pointer event can pick
                    // this meal up again.
                    DisableDrag();
                    mealStatus.SendToTicket();
                    return;
                }

                if (mealStatus.HaveTrashCube())
                {
                    DisableDrag();
                    mealStatus.SendToTrashCube();
                    return;
                }

                mealStatus.RestartEndedPosition();
                return;
            }

            if (mealStatus.HaveFire())
            {
                // A trash meal dropped on a fire goes to the trash cube instead of being cooked.
                // Unlike the bin branch below, drag stays enabled.
                if (mealStatus.IsTrashMeal())
                {
                    mealStatus.SendToTrashCube();
                    return;
                }

                mealStatus.SendToCook();
                return;
            }

            if (mealStatus.HaveAnyDish())
            {
                mealStatus.SendToDish();
                return;
            }


            // SendToTableCut(true) needs both a board and CanBeCutted. A board meal that cannot be
            // cut falls through to the bin and trash checks, and only then reaches
            // SendToTableCut(false).
            if (mealStatus.HaveTableCut() && mealStatus.CanBeCutted())
            {
                mealStatus.SendToTableCut(true);
                return;
            }

            if (mealStatus.HaveTrashCube())
            {
                DisableDrag();
                mealStatus.SendToTrashCube();
                return;
            }

            // Trash meals dropped away from the bin still go to the trash cube, here without
            // disabling drag.
            if (mealStatus.IsTrashMeal())
            {
                mealStatus.SendToTrashCube();
                return;
            }

            if (mealStatus.HaveTableCut())
            {
                mealStatus.SendToTableCut(false);
                return;
            }
            // Reached only when no branch above matched.
            mealStatus.RemoveMealBadPosition();
        }
        public void OnPointerDown(PointerEventData eventData)
        {
            if (!active)
            {
                return;
            }

            MealStatus mealStatus;
            mealStatus = GetComponent<MealStatus>();

            if (mealStatus)
            {
                // Runs for every meal on press, before the dish, board or fire handling.
                mealStatus.SetDragginParent();
                // A meal on a dish only hides its dish shadow. The board and fire handling is
                // skipped.
                if (mealStatus.HaveDish())
                {
                    mealStatus.ActiveShadowDishOnDrag(false);
                }
                else
                {
                    if (mealStatus.HaveFire() || mealStatus.HaveTableCut())
                    {
                        // The board is checked first, so a meal reporting both board and fire only
                        // gets ClickToCut.
                        if (mealStatus.HaveTableCut())
                        {
                            mealStatus.tableCut.ClickToCut();
                        }
                        else
                        {
                            if (mealStatus.HaveFire())
                            {
                                // Pressing a cooking meal stops the fire, marks it unoccupied and
                                // empty, and turns on the alpha sprite, before any movement.
                                mealStatus.EnableAlphaSprite(true);
                                mealStatus.fire.SetCooking(false);
                                mealStatus.fire.SetOccuped(false);
                                mealStatus.fire.ChangeStatusEmpty();
                            }
                        }
                    }
                }
                isDragging = true;
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!active)
            {
                return;
            }

            if (!isDragging)
            {
                return;
            }
            transform.position = GetMouseWorldPosition();
        }

        private Vector3 GetMouseWorldPosition()
        {
            mousePos = Input.mousePosition;
            // ScreenToWorldPoint takes depth from z, so the meal sits one unit past the near
            // plane. With nearClipPlane 0.3 the depth is 1.3.
            mousePos.z = Camera.main.nearClipPlane + 1;
            return Camera.main.ScreenToWorldPoint(mousePos);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (!active)
            {
                return;
            }

            MealStatus mealStatus;
            mealStatus = GetComponent<MealStatus>();

            if (mealStatus)
            {
                // On a board, drag start empties the board and turns on the alpha sprite. The
                // earlier press already called ClickToCut.
                if (mealStatus.HaveTableCut())
                {
                    mealStatus.EnableAlphaSprite(true);
                    mealStatus.tableCut.ChangeStatusEmpty();
                    return;
                }

                mealStatus.HaveFire();
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            OnEndDragAction();
        }

        public void OnEndDragAction()
        {
            if (!active)
            {
                return;
            }
        }

        /// <summary>
        /// Called by the ticket and bin branches of the release logic so the meal ignores further
        /// input.
        /// </summary>
        public void DisableDrag()
        {
            active = false;
        }

        public void EnableDrag()
        {
            active = true;
        }
    }
}
