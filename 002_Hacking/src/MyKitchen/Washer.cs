/*
 * Links the sink to a BurguerMaker and its shared dirtyDishes count. GetADishDirty spawns a dirty
 * dish that flies through SequenceSD.center to SequenceSD.dirtyDishOut, and CleanDirtyDish takes
 * one dish off the count. SetBurguerMaker must run first because both methods use burguerMaker.
 * sprites needs at least two entries: index 1 shows a dish waiting and index 0 the washed state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace MyKitchen {
    public partial class Washer : MonoBehaviour {
        public WasherDragging washerDragging;
        public BurguerMaker burguerMaker;
        public List<Sprite> sprites;
        public SpriteRenderer image;
        public GameObject puffFX;
        /// <summary>
        /// Also turns dragging on and takes washerDragging from the maker.
        /// </summary>
        public void SetBurguerMaker (BurguerMaker bm) {
            GetComponent<DragControl> ().EnableDrag ();
            GetComponent<DragControlHorizontal> ().enabled = true;
            burguerMaker = bm;
            washerDragging = burguerMaker.washerDragging;
            image.sprite = sprites[1];
        }

        public bool HaveDisherToClean () {
            return burguerMaker.dirtyDishes > 0;
        }

        public void CleanDirtyDish () {
            DecreaseDirtyDishes ();
            puffFX.transform.position = this.transform.position;
            puffFX.SetActive (true);
            image.sprite = sprites[0];

        }

        /// <summary>
        /// A negative increment lowers the count.
        /// </summary>
        public void IncDirtyDishes (int increment) {
            this.burguerMaker.dirtyDishes += increment;
        }

        /// <summary>
        /// Does nothing when the count is zero or below. The dish spawns at child 4 of the object
        /// tagged "BurguerMaker", and drag stays off until the dish is handled.
        /// </summary>
        public void GetADishDirty () {
            if (HaveDisherToClean ()) {
                float animationTime = 0.3f;
                SequenceSD.dishDirty = Instantiate (Resources.dishDirty);
                GameObject burguerMakerObj = GameObject.FindGameObjectWithTag ("BurguerMaker");
                GameObject positionDishDirty = burguerMakerObj.transform
                    .GetChild (4).gameObject;
                SequenceSD.dishDirty.transform.position = positionDishDirty.transform.position;
                SpriteRenderer dirtyDishRenderer = SequenceSD.dishDirty.GetComponent<SpriteRenderer> ();
                dirtyDishRenderer.sortingLayerName = "Dishes";
                SequenceSD.mySequence = DOTween
                    .Sequence ()
                    .Append (
                        SequenceSD.dishDirty.transform.DOMove (SequenceSD.center,
                            animationTime)
                        .SetEase (Ease.InOutQuad)
                    )
                    .Append (
                        SequenceSD.dishDirty.transform.DOMove (SequenceSD.dirtyDishOut,
                            animationTime)
                        .SetEase (Ease.InOutQuad)
                    );
                image.sprite = sprites[1];
                GetComponent<DragControl> ().DisableDrag ();

            }
        }
    }
}
