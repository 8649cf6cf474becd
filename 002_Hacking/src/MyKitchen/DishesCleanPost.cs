/*
 * Post for clean dishes. It keeps a BurguerMaker link, a private reference to the dish object
 * placed on it, and a list of sprites with a SpriteRenderer to show one of them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MyKitchen
{
    public class DishesCleanPost : MonoBehaviour
    {
        public BurguerMaker burguerMaker;
        /// <summary>
        /// Private, so only this class can change which dish object sits on the post.
        /// </summary>
        private GameObject dishInstantiadedOnPost;

        public List<Sprite> sprites;
        public SpriteRenderer image;

        #region Methods

        #region GetSetters

        public void SetBurguerMaker(BurguerMaker bm)
        {
        }

        public void MakeNewDish()
        {
        }

        public void DisableShineFXDishes()
        {
        }

        /// <summary>
        /// Takes an int count, like numOfDishes in BurguerMaker.GetDishToCleanPost.
        /// </summary>
        public void IncCleanDishes(int increment)
        {
        }

        public void PutDishOnPosition(GameObject _dishClean)
        {
        }

        #endregion

        #endregion
    }
}
