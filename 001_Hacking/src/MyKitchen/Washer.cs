/*
 * Keeps a count of dirty dishes and shows the sprite for that count. CleanDirtyDish uses up one
 * dirty dish and calls BurguerMaker.GetDishToCleanPost with 1. GetADishDirty spawns a dirty-dish
 * object for WasherDragging and leaves the count unchanged.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace MyKitchen
{
    public class Washer : MonoBehaviour
    {
        public WasherDragging washerDragging;
        public BurguerMaker burguerMaker;
        public List<Sprite> sprites;
        public SpriteRenderer image;

        private int numOfDirtyDishes;

        public GameObject puffFX;

        void Start()
        {
            // Replaces any Inspector value with the component on this same object.
            washerDragging = GetComponent<WasherDragging>();
            UpdateImage();
        }

        public void SetBurguerMaker(BurguerMaker bm)
        {
            burguerMaker = bm;
        }

        public bool HaveDisherToClean()
        {
            return numOfDirtyDishes > 0;
        }

        public void CleanDirtyDish()
        {
            if(numOfDirtyDishes <= 0)
            {
                return;
            }

            burguerMaker.GetDishToCleanPost(1);
            puffFX.SetActive(true);
            IncDirtyDishes(-1);
        }

        /// <summary>
        /// The count is used as an index into sprites, so callers must keep it between zero and
        /// sprites.Count - 1.
        /// </summary>
        public void IncDirtyDishes(int increment)
        {
            numOfDirtyDishes += increment;
            UpdateImage();            
        }

        private void UpdateImage()
        {
            image.sprite = sprites[numOfDirtyDishes];
        }

        public void GetADishDirty()
        {
            if (numOfDirtyDishes <= 0)
            {
                return;
            }

            // Inside this namespace Resources resolves to MyKitchen.Resources, whose static
            // dishDirty is set in its Awake.
            GameObject newdirtyDish = Instantiate(Resources.dishDirty);
            washerDragging.SetDirtyDish(newdirtyDish);
            newdirtyDish.transform.SetParent(transform);
            newdirtyDish.transform.DOScale(4f, 0);
        }
    }
}
