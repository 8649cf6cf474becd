/*
 * Represents one cutting spot that holds a single MealStatus. ClickToCut starts cutting a raw
 * ingredient: at difficulty 0 the cut completes at once through CutMeal, otherwise a timed Cut
 * coroutine runs. CutMeal either turns the held ingredient into its sliced type in place, or
 * empties the spot and flies a new prefab across the screen through the shared SequenceSD
 * positions. The status sprite follows the held type through ChangeStatusEmpty and
 * ChangeStatusImage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace MyKitchen {
    public partial class TableCut : MonoBehaviour {
        public MealStatus meal;
        public List<Sprite> tomatoStatusSprite;
        public List<Sprite> cheeseStatusSprite;
        public List<Sprite> letuceStatusSprite;
        public List<Sprite> onionStatusSprite;
        public List<Sprite> spriteListCooking;
        public Sprite spriteEmptyFire;
        public Image imageSpr;
        public GameObject pushCircle;
        public Image circleProgress;
        public GameObject puffFX;

        /// <summary>
        /// The spot counts as occupied if the meat flag is set or it holds anything other than
        /// EMPTY.
        /// </summary>
        public bool IsOccuped () {
            return meal.meat || meal.typeMeal != MealStatus.TypeMeal.EMPTY;
        }

        /// <summary>
        /// Occupying stores TOMATO as the held type, so IsOccuped becomes true. The method returns
        /// its argument unchanged.
        /// </summary>
        public bool SetOccuped (bool _occuped) {
            if (_occuped) {
                meal.meat = false;
                meal.typeMeal = MealStatus.TypeMeal.TOMATO;
            } else {
                meal.meat = false;
                meal.typeMeal = MealStatus.TypeMeal.EMPTY;
            }
            return _occuped;
        }

        /// <summary>
        /// bm is not used; the spot is only emptied and shown with the empty-fire sprite.
        /// </summary>
        public void SetBurguerMaker (BurguerMaker bm) {
            meal.meat = false;
            meal.typeMeal = MealStatus.TypeMeal.EMPTY;
            imageSpr.sprite = spriteEmptyFire;
        }

        public void ClickToCut () {
            // Only uncut ingredients start a cut. Empty spots, bread, burgers and anything already
            // sliced are ignored.
            if (meal.typeMeal != MealStatus.TypeMeal.EMPTY &&
                meal.typeMeal != MealStatus.TypeMeal.BREAD &&
                meal.typeMeal != MealStatus.TypeMeal.BURGUER &&
                meal.typeMeal != MealStatus.TypeMeal.TOMATO_SLICED &&
                meal.typeMeal != MealStatus.TypeMeal.CHEESE_SLICED &&
                meal.typeMeal != MealStatus.TypeMeal.LETUCE_SLICED &&
                meal.typeMeal != MealStatus.TypeMeal.ONION_SLICED) {
                circleProgress.fillAmount = 0;
                pushCircle.SetActive (true);
                // Drag stays off while the cut runs and is turned back on when the cut ends.
                GetComponent<DragControl> ().DisableDrag ();
                if (meal.typeMeal == MealStatus.TypeMeal.TOMATO) {
                    GetComponent<AudioSource> ().clip = Resources.sfx_SD;
                } else if (meal.typeMeal == MealStatus.TypeMeal.CHEESE) {
                    GetComponent<AudioSource> ().clip = Resources.sfx_SD2;
                } else if (meal.typeMeal == MealStatus.TypeMeal.LETUCE) {
                    GetComponent<AudioSource> ().clip = Resources.sfx_SD3;
                } else if (meal.typeMeal == MealStatus.TypeMeal.ONION) {
                    GetComponent<AudioSource> ().clip = Resources.sfx_SD4;
                }
                // The clip chosen above loops while cutting, and StopSound ends it on the instant
                // path.
                GetComponent<AudioManager> ().LoopSound (0.7f);
                // At difficulty 0 the cut finishes within the same click. CutMeal must read the
                // held type before SetOccuped(false) clears it, otherwise the sliced prefab would
                // not be chosen.
                if (GameController.difficulty == 0) {
                    puffFX.transform.position = this.transform.position;
                    puffFX.SetActive (true);
                    CutMeal (this.meal, true);
                    SetOccuped (false);
                    GetComponent<DragControl> ().EnableDrag ();
                    GetComponent<AudioManager> ().StopSound ();
                    // After the instant cut, the clock restarts if it was paused, or if it had not
                    // started yet on level 1.
                    if (GameController.pauseTimer ||
                        (!GameController.runningTimer && GameController.levelLoaded == 1)) {
                        GameController.ResumeTimer ();
                        GameController.runningTimer = true;
                    }
                } else {
                    StartCoroutine (Cut (withTimer: true));
                }
            }
        }

        /// <summary>
        /// With withTransition false, the held ingredient becomes its sliced type and status sprite
        /// 3 is shown, so the status lists need at least four entries. With true, the spot shows
        /// empty fire and a fresh prefab is flown out.
        /// </summary>
        public void CutMeal (MealStatus _mealToCut, bool withTransition) {
            meal.meat = false;
            if (!withTransition) {
                if (_mealToCut.typeMeal == MealStatus.TypeMeal.TOMATO) {
                    meal.typeMeal = MealStatus.TypeMeal.TOMATO_SLICED;
                } else if (_mealToCut.typeMeal == MealStatus.TypeMeal.CHEESE) {
                    meal.typeMeal = MealStatus.TypeMeal.CHEESE_SLICED;
                } else if (_mealToCut.typeMeal == MealStatus.TypeMeal.LETUCE) {
                    meal.typeMeal = MealStatus.TypeMeal.LETUCE_SLICED;
                } else if (_mealToCut.typeMeal == MealStatus.TypeMeal.ONION) {
                    meal.typeMeal = MealStatus.TypeMeal.ONION_SLICED;
                }

                ChangeStatusImage (3);
            } else {
                // When this spot's own meal is passed in, as ClickToCut does, this assignment
                // changes nothing.
                meal.typeMeal = _mealToCut.typeMeal;
                ChangeStatusEmpty ();
                float animationTime = 0.1f;
                transform.DOScale (new Vector2 (1f, 1f), 0);
                // An object tagged "OffPos" must exist, because new pieces appear at its position.
                SequenceSD.offPos =
                    GameObject.FindGameObjectWithTag ("OffPos").transform.position;
                // Raw ingredients spawn their sliced prefab, bread and burger spawn their own
                // prefab, and an already-sliced type only updates the status sprite without
                // spawning anything.
                if (_mealToCut.typeMeal == MealStatus.TypeMeal.BREAD) {
                    SequenceSD.mealCutted = Instantiate (Resources.bread, SequenceSD.offPos, transform.rotation);
                } else if (_mealToCut.typeMeal == MealStatus.TypeMeal.BURGUER) {
                    SequenceSD.mealCutted = Instantiate (Resources.burguer, SequenceSD.offPos, transform.rotation);
                } else if (_mealToCut.typeMeal == MealStatus.TypeMeal.TOMATO) {
                    SequenceSD.mealCutted = Instantiate (Resources.tomatoSliced, SequenceSD.offPos, transform.rotation);
                } else if (_mealToCut.typeMeal == MealStatus.TypeMeal.CHEESE) {
                    SequenceSD.mealCutted = Instantiate (Resources.cheeseSliced, SequenceSD.offPos, transform.rotation);
                } else if (_mealToCut.typeMeal == MealStatus.TypeMeal.LETUCE) {
                    SequenceSD.mealCutted = Instantiate (Resources.letuceSliced, SequenceSD.offPos, transform.rotation);
                } else if (_mealToCut.typeMeal == MealStatus.TypeMeal.ONION) {
                    SequenceSD.mealCutted = Instantiate (Resources.onionSliced, SequenceSD.offPos, transform.rotation);
                } else if (
                    _mealToCut.typeMeal == MealStatus.TypeMeal.TOMATO_SLICED ||
                    _mealToCut.typeMeal == MealStatus.TypeMeal.CHEESE_SLICED ||
                    _mealToCut.typeMeal == MealStatus.TypeMeal.LETUCE_SLICED ||
                    _mealToCut.typeMeal == MealStatus.TypeMeal.ONION_SLICED
                ) {
                    ChangeStatusImage (3);
                }
                SequenceSD.mealCutted.transform.localScale =
                    new Vector2 (2, 2);
                SpriteRenderer spriteRenderer =
                    SequenceSD.mealCutted.GetComponent<SpriteRenderer> ();
                spriteRenderer.sortingLayerName = "Meal";

                // The movement starts after a random delay between 0.1 and 0.6 s. It then makes
                // two 0.1 s moves, through SequenceSD.center to SequenceSD.mealOut.
                float time = UnityEngine.Random.Range (0.1f, 0.6f);

                // The sequence is stored in the shared SequenceSD.mySequence, which Washer also
                // writes, so that field only holds the latest sequence.
                SequenceSD.mySequence = DOTween
                    .Sequence ()
                    .AppendInterval (time)
                    .Append (SequenceSD.mealCutted.transform.DOMove (SequenceSD.center, animationTime)
                        .SetEase (Ease.InOutQuad))
                    .Append (SequenceSD.mealCutted.transform.DOMove (SequenceSD.mealOut, animationTime)
                        .SetEase (Ease.InOutQuad));
                GetComponent<DragControl> ().EnableDrag ();
            }
        }

        public void ChangeStatusEmpty () {
            imageSpr.sprite = spriteEmptyFire;
        }

        /// <summary>
        /// Only sliced types change the sprite; for anything else the current sprite stays.
        /// </summary>
        public void ChangeStatusImage (int _index) {
            if (meal.typeMeal == MealStatus.TypeMeal.TOMATO_SLICED)
                imageSpr.sprite = tomatoStatusSprite[_index];
            else if (meal.typeMeal == MealStatus.TypeMeal.CHEESE_SLICED)
                imageSpr.sprite = cheeseStatusSprite[_index];
            else if (meal.typeMeal == MealStatus.TypeMeal.LETUCE_SLICED)
                imageSpr.sprite = letuceStatusSprite[_index];
            else if (meal.typeMeal == MealStatus.TypeMeal.ONION_SLICED)
                imageSpr.sprite = onionStatusSprite[_index];
        }
    }
}
