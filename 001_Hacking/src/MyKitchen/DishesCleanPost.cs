/*
 * Keeps the stock of clean plates, starting at four, and shows it with one sprite per count;
 * MakeNewDish spawns a plate under the pointer and hands it to DishCleanDragging.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace MyKitchen
{
    public class DishesCleanPost : MonoBehaviour
    {
        public BurguerMaker burguerMaker;
        public List<Sprite> sprites;
        public SpriteRenderer image;
        private int numOfCleanDishes = 4;

        private void Start()
        {
            UpdateImage();
        }

        public void SetBurguerMaker(BurguerMaker bm)
        {
            burguerMaker = bm;
        }

        /// <summary>
        /// With no plates left, nothing is spawned; otherwise the stock drops by one and every dish
        /// is told to shine.
        /// </summary>
        public void MakeNewDish()
        {
            if (numOfCleanDishes <= 0)
                return;

            GameObject newPlate = Instantiate(Resources.dishClean);

            PutDishOnPosition(newPlate);
            newPlate.transform.SetParent(transform);
            newPlate.transform.DOScale(6, 0);

            IncCleanDishes(-1);

            newPlate.GetComponent<DishClean>().SetBurguerMaker(burguerMaker);

            burguerMaker.ShineAvailabeDishes();
        }

        public void DisableShineFXDishes()
        {
            burguerMaker.DisableShineDishes();
        }

        public void IncCleanDishes(int increment)
        {
            numOfCleanDishes += increment;
            UpdateImage();
        }

        /// <summary>
        /// sprites is indexed by the count, so it needs at least entries 0 through 4.
        /// </summary>
        private void UpdateImage()
        {
            image.sprite = sprites[numOfCleanDishes];
        }

        /// <summary>
        /// Requires a DishCleanDragging on this same object, which receives the plate to drag.
        /// </summary>
        public void PutDishOnPosition(GameObject _dishClean)
        {
            Vector3 mousePos = Input.mousePosition;

            mousePos.z = Camera.main.nearClipPlane + 1f;
            _dishClean.transform.position = Camera.main.ScreenToWorldPoint(mousePos);
            GetComponent<DishCleanDragging>().SetDishInstantiaded(_dishClean);
        }
    }
}
