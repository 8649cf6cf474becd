/*
 * Plays the discard effect for a meal dropped on the trash cube. RemoveMealTrash spawns a copy of
 * the meal's prefab at the cube, doubled in size on the "Meal" sorting layer, and stops the cube's
 * own tweens and animation. It then rotates the cube back to zero and destroys the copy when that
 * rotation ends. Prefabs come from the static fields of Resources, and the copy is also published
 * through SequenceSD.mealToEnd.
 */
using UnityEngine;
using DG.Tweening;

namespace MyKitchen {
    public class TrashCube : MonoBehaviour {

        public GameObject puffFX;
        /// <summary>
        /// An EMPTY meal does nothing: no copy, no animation and no puff.
        /// </summary>
        public void RemoveMealTrash (MealStatus _mealToRemove) {
            float animationTime = 0.4f;
            if (_mealToRemove.typeMeal != MealStatus.TypeMeal.EMPTY) {
                // Raw and sliced ingredients map to their own prefabs, and combined meals map to
                // the matching finished-meal prefab.
                if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BREAD) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.bread, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BURGUER) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.burguer, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.TOMATO) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.tomato, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.CHEESE) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.cheese, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.LETUCE) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.letuce, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.ONION) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.onion, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.TOMATO_SLICED) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.tomatoSliced, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.CHEESE_SLICED) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.cheeseSliced, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.LETUCE_SLICED) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.letuceSliced, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.ONION_SLICED) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.onionSliced, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BREAD_BURGUER) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.breadBurguerEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BREAD_CHEESE) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.breadCheeseEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BREAD_TOMATO) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.breadTomatoEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BURGUER_BURGUER) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.burguerBurguerEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BURGUER_TOMATO) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.burguerTomatoEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BURGUER_CHEESE) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.burguerCheeseEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.TOMATO_CHEESE) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.tomatoCheeseEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BREAD_BURGUER_BURGUER) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.breadBurguerBurguerEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BREAD_BURGUER_CHEESE) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.breadBurguerCheeseEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BREAD_BURGUER_TOMATO) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.breadBurguerTomatoEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BURGUER_BURGUER_CHEESE) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.burguerBurguerCheeseEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BURGUER_BURGUER_TOMATO) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.burguerBurguerTomatoEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BREAD_BURGUER_BURGUER_CHEESE) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.breadBurguerBurguerCheeseEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BREAD_BURGUER_BURGUER_TOMATO) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.breadBurguerBurguerTomatoEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BREAD_BURGUER_TOMATO_CHEESE) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.breadBurguerTomatoCheeseEnded, transform.position, transform.rotation);
                } else if (_mealToRemove.typeMeal == MealStatus.TypeMeal.BURGUER_SOSPECHOSA) {
                    SequenceSD.mealToEnd =
                        Instantiate (Resources.burguerSospechosaEnded, transform.position, transform.rotation);
                }
                // Twice the prefab's normal scale, the same size TableCut gives cut pieces.
                SequenceSD.mealToEnd.transform.localScale = new Vector2 (2, 2);
                SpriteRenderer spriteRenderer =
                    SequenceSD.mealToEnd.GetComponent<SpriteRenderer> ();
                spriteRenderer.sortingLayerName = "Meal";
                // The copy is kept in a local so the completion callback destroys this copy even
                // if another discard replaces SequenceSD.mealToEnd within the 0.4 s.
                GameObject mealToEnd = SequenceSD.mealToEnd;
                // Tweens on the cube are completed and jump to their end values, while the child's
                // tweens are stopped where they are. The child's Animation is also stopped, so
                // nothing else moves during the rotate back.
                transform.DOKill (true);
                transform.GetChild (0).DOKill (false);
                transform.GetChild (0).GetComponent<Animation> ().Stop ();
                // The cube eases back to zero rotation over 0.4 s, and the spawned copy only
                // exists for that time.
                transform.DORotate (new Vector3 (0, 0, 0), animationTime)
                    .SetEase (Ease.InOutQuad)
                    .OnComplete (() => Destroy (mealToEnd));
                // The puff effect object is moved to the cube and switched on; it is not switched
                // off here.
                puffFX.transform.position = this.transform.position;
                puffFX.SetActive (true);
            }
        }
    }
}
