using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MyKitchen
{
    public class MealStatus : MonoBehaviour
    {
        /// <summary>
        /// Members take implicit values from None = 0 to Onion = 6. Inserting a member in the
        /// middle renumbers every later one, which changes any value Unity has already serialized
        /// as an int in scenes or prefabs.
        /// </summary>
        public enum TypeMeal
        {
            /// <summary>
            /// None is the value a new field of this type holds, as MealPost.typeMeal does by
            /// default.
            /// </summary>
            None,
            Bread,
            Burguer,
            Tomato,
            Cheese,
            /// <summary>
            /// OrderTab has cost and pack constants for Letuce and Onion, but its text fields and
            /// animation sprites cover only bread, burger, tomato and cheese.
            /// </summary>
            Letuce,
            Onion
        }

        /// <summary>
        /// The kind that IsBread and IsBurguer are named to test.
        /// </summary>
        public TypeMeal type;

        #region NodeStatus

        public bool canBeCooked; //PAN - HAMBURGUESA
        public bool canBeCutted; //VERDURA
        public bool ended; //TERMINADO, SE PUEDE ENVIAR A CLIENTE

        #endregion

        public Sprite crudeImg;
        public Sprite cookedImg;
        public Sprite trashImg;
        /// <summary>
        /// A UI Image, unlike the SpriteRenderer used for Dish shadows and the Fire alert.
        /// </summary>
        public Image image;

        public Fire fire;
        /// <summary>
        /// Kept alongside the single fire field, together with AddFire, SetFire and RemoveFire.
        /// </summary>
        public List<Fire> fires;

        public Dish dish;
        /// <summary>
        /// Kept alongside the single dish field. HaveDish and HaveAnyDish are separate queries.
        /// </summary>
        public List<Dish> dishes;

        public TableCut tableCut;

        /// <summary>
        /// Set through SetTrashCube and tested by HaveTrashCube.
        /// </summary>
        public TrashCube trashCube;

        public Ticket ticket;

        /// <summary>
        /// Paired with the single ticket field, together with AddTicket, RemoveTicket and
        /// GetTicket.
        /// </summary>
        public List<Ticket> tickets;

        public void EnableAlphaSprite(bool _enable)
        {
        }

        #region GetSetters

        public void SetRealParent()
        {
        }

        public void SaveNewRealParent(Transform _newRealParent)
        {
        }

        public void SetDragginParent()
        {
        }

        /// <summary>
        /// Named for the spoiled state that trashImg pictures.
        /// </summary>
        public bool IsTrashMeal()
        {
            return false;
        }

        public bool IsCrudeMeal()
        {
            return false;
        }

        public void SetBurguerMaker(BurguerMaker bm)
        {
        }

        public void SetIniPosition(Vector3 iniPos)
        {
        }

        public void AddFire(Fire _fire)
        {
        }

        public void SetFire(Fire _fire)
        {
        }

        public void RemoveFire(Fire _fire)
        {
        }

        public bool HaveFire()
        {
            return false;
        }

        public void SetTrashCube(TrashCube _trashCube)
        {
        }

        public bool HaveTrashCube()
        {
            return false;
        }

        public void SendToTrashCube()
        {
        }

        public void AddDish(Dish _dish)
        {
        }

        public void SetDish(Dish _dish)
        {
        }

        public void RemoveDish(Dish _dish)
        {
        }

        /// <summary>
        /// Returns null as written, so callers should test the result.
        /// </summary>
        public Dish GetDish()
        {
            return null;
        }

        public bool HaveDish()
        {
            return false;
        }

        public bool HaveAnyDish()
        {
            return false;
        }

        public void SetTableCut(TableCut _tableCut)
        {
        }

        public void RemoveTableCut(TableCut _tableCut)
        {
        }

        public bool HaveTableCut()
        {
            return false;
        }

        public void AddTicket(Ticket _ticket)
        {
        }

        public void RemoveTicket(Ticket _ticket)
        {
        }

        public Ticket GetTicket()
        {
            return null;
        }

        public bool HaveTicket()
        {
            return false;
        }

        #endregion

        #region BooleanStatus

        /// <summary>
        /// A method with the same name as the canBeCooked field. Callers should use one or the
        /// other consistently.
        /// </summary>
        public bool CanBeCooked()
        {
            return false;
        }

        public bool CanBeCutted()
        {
            return false;
        }

        public void EndIngredient()
        {
        }

        public bool IsEnded()
        {
            return false;
        }

        #endregion

        public Sprite GetSprite()
        {
            return null;
        }

        public void DisableImage()
        {
        }

        public void RestartEndedPosition()
        {
        }

        public void SendToCook()
        {
        }

        public void SendToDish()
        {
        }

        /// <summary>
        /// withTransition chooses whether the move to the cutting table is animated.
        /// </summary>
        public void SendToTableCut(bool withTransition)
        {
        }

        public void CutIngredient()
        {
        }

        public bool IsCutted()
        {
            return false;
        }

        public void SendToTicket()
        {
        }

        public void DisableDragControl()
        {
        }

        public void EnableDragControl()
        {
        }

        public void ActiveShadowDishOnDrag(bool active)
        {
        }

        public void RemoveMealBadPosition()
        {
        }

        /// <summary>
        /// The new status is given as an int, not as a named value.
        /// </summary>
        public void ChangeStatus(int _newStatus)
        {
        }

        public bool ProcessedMeal()
        {
            return false;
        }

        public bool IsBread()
        {
            return false;
        }

        public bool IsBurguer()
        {
            return false;
        }
    }
}
