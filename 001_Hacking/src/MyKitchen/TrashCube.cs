/*
 * Disposes of meals. A meal that enters the trigger is given a reference to this bin.
 * RemoveMealTrash slides a meal onto the bin over half a second, then clears its dish contents,
 * unlinks its cutting table, plays a puff effect and destroys it.
 */
using DG.Tweening;
using UnityEngine;

namespace MyKitchen
{
    public class TrashCube : MonoBehaviour
    {
        public GameObject puffFX;

        public void RemoveMealTrash(MealStatus _mealToRemove)
        {
            if(_mealToRemove != null)
            {
                // The cleanup runs in the tween's completion callback. During the 0.5 s move the
                // meal stays in the scene, still linked to its dish and table.
                _mealToRemove.transform.DOMove(transform.position, .5f).OnComplete(() =>
                {
                    if (_mealToRemove.HaveDish())
                    {
                        _mealToRemove.GetDish().ResetListMealOnDish();
                    }
                    if (_mealToRemove.HaveTableCut())
                    {
                        _mealToRemove.RemoveTableCut(_mealToRemove.tableCut);
                    }

                    puffFX.SetActive(true);
                    Destroy(_mealToRemove.gameObject);
                });
            }
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.GetComponent<MealStatus>())
            {
                MealStatus meal = collision.GetComponent<MealStatus>();
                meal.SetTrashCube(this);
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            if (collision.GetComponent<MealStatus>())
            {
                MealStatus meal = collision.GetComponent<MealStatus>();
                // The meal's bin reference is cleared on exit without checking which bin it held.
                meal.SetTrashCube(null);
            }
        }
    }
}
