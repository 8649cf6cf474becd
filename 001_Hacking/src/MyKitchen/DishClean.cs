/*
 * Tracks a spawned clean plate. Dish triggers add and remove candidate dishes, and when the plate
 * is released, GetDish picks where it lands. The plate also holds the parents and start position
 * used to park it, send it back, or return it to the clean post stock.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace MyKitchen
{
    public class DishClean : MonoBehaviour
    {
        /// <summary>
        /// Filled by Dish.OnTriggerEnter2D and emptied by its exit handler; duplicates are not
        /// checked.
        /// </summary>
        private List<Dish> dishes = new List<Dish>();

        /// <summary>
        /// Burguer maker Ref
        /// </summary>
        private BurguerMaker burguerMaker;

        /// <summary>
        /// Dish Ref
        /// </summary>
        private Dish dish;

        /// <summary>
        /// Posicion Inicial
        /// </summary>
        private Vector3 iniPosition;

        /// <summary>
        /// Padre Real
        /// </summary>
        private Transform realParent;

        private void Start()
        {
            SetIniPosition(transform.position);
        }

        public void SetDragginParent()
        {
            transform.parent = burguerMaker.dragginParent;
        }

        public void SetRealParent()
        {
            transform.parent = realParent;
        }

        public void SaveNewRealParent(Transform _newRealParent)
        {
            realParent = _newRealParent;
        }

        public void SetBurguerMaker(BurguerMaker bm)
        {
            burguerMaker = bm;
        }

        public void SetIniPosition(Vector3 iniPos)
        {
            iniPosition = iniPos;
        }

        public Sprite GetSpriteDishClean()
        {
            return GetComponent<Image>().sprite;
        }

        public void AddDish(Dish _dish)
        {
            dishes.Add(_dish);
        }

        public void RemoveDish(Dish _dish)
        {
            if (dishes.Contains(_dish))
            {
                dishes.Remove(_dish);
            }
        }

        /// <summary>
        /// With one candidate, that dish is returned; with two or more, the closer of the first two
        /// wins; with none, the value cached by an earlier call is returned, or null if there was
        /// none.
        /// </summary>
        public Dish GetDish()
        {
            if(dishes.Count == 1)
            {
                dish = dishes[0];
            }
            else if(dishes.Count > 1)
            {
                dish = dishes[SelectCloserObject(dishes[0].transform, dishes[1].transform)];
             }
            return dish;
        }

        public bool HaveDish()
        {
            return dishes.Count > 0;
        }

        public void DisableDishClean()
        {
            GetComponent<Image>().enabled = false;
        }

        public void RestartPosition()
        {
            ///Restart Behavior
            transform.DOMove(iniPosition, 0.5f);
        }

        /// <summary>
        /// After the 0.5 s move back, one plate is returned to the clean post count and this object
        /// is destroyed.
        /// </summary>
        public void RemoveCleanDishBadPosition()
        {
            transform.DOMove(iniPosition, 0.5f).OnComplete(() =>
            {
                burguerMaker.GetDishToCleanPost(1);
                Destroy(this.gameObject);
            });
        }

        /// <summary>
        /// Returns 0 only when the first is strictly closer: distances 1.2 and 0.8 give 1, and a
        /// tie also gives 1.
        /// </summary>
        private int SelectCloserObject(Transform obj1, Transform obj2)
        {
            float dist1 = Vector3.Distance(transform.position, obj1.position);
            float dist2 = Vector3.Distance(transform.position, obj2.position);

            if (dist1 < dist2)
                return 0;
            else
                return 1;
        }
    }
}
