/*
 * Holds the state of one ingredient on the board: its type, its cooking status with the matching
 * sprite, and the stations it overlaps. Fires, dishes and tickets are gathered in lists through
 * the add and remove calls. SendToCook, SendToDish and GetTicket each pick one entry from their
 * list, taking the nearer of the first two when there are several, store it in the single field
 * and hand the meal to it. The spawn position is recorded in Start. RestartEndedPosition returns
 * the meal there instantly and restores its station's visuals. RemoveMealBadPosition animates it
 * back there and then destroys it. SetBurguerMaker must come before any call that uses the burger
 * maker.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace MyKitchen{
    public class MealStatus : MonoBehaviour
    {
        /// <summary>
        /// Captured in Start; RestartEndedPosition and RemoveMealBadPosition move back here.
        /// </summary>
        private Vector3 iniPosition;
        private BurguerMaker burguerMaker;
        public enum TypeMeal {
            None = 0,
            Bread = 1,
            Burguer = 2,
            Tomato = 3,
            Cheese = 4,
            Letuce = 5,
            Onion = 6
        }
        public TypeMeal type;
        /// <summary>
        /// 0 is crude, 1 cooked, 2 trash; set through ChangeStatus.
        /// </summary>
        private int status;
        public bool canBeCooked;
        public bool canBeCutted;
        /// <summary>
        /// Becomes true only when status 2 is set; nothing here resets it.
        /// </summary>
        private bool isTrash;
        private bool isCutted;
        public bool ended;
        public Sprite crudeImg;
        public Sprite cookedImg;
        public Sprite trashImg;
        public Image image;
        public Fire fire;
        public List<Fire> fires;
        public Dish dish;
        public List<Dish> dishes;
        public TableCut tableCut;
        public TrashCube trashCube;
        public Ticket ticket;
        public List<Ticket> tickets;
        /// <summary>
        /// Saved by SaveNewRealParent and restored by SetRealParent, so the meal can sit under the
        /// drag parent while moving and return afterwards.
        /// </summary>
        private Transform realParent;

        // Start is called before the first frame update
        void Start()
        {
            SetIniPosition(transform.position);
        }
        public void EnableAlphaSprite(bool _enable) {
            // A zero-length tween applies the alpha at once: 1 shows the sprite, 0 hides it.
            image.DOFade(_enable ? 1 : 0, 0f);
        }
        public void SetRealParent() {
            transform.SetParent(realParent);
        }
        public void SaveNewRealParent(Transform _newRealParent) {
            realParent = _newRealParent;
        }
        public void SetDragginParent() {
            transform.SetParent(burguerMaker.dragginParent);
        }
        public bool IsTrashMeal() {
            return isTrash;
        }
        public bool IsCrudeMeal() {
            return status == 0;
        }
        public void SetBurguerMaker(BurguerMaker bm) {
            burguerMaker = bm;
        }
        public void SetIniPosition(Vector3 iniPos) {
            iniPosition = iniPos;
        }
        public void AddFire(Fire _fire) {
            fires.Add(_fire);
        }
        public void SetFire(Fire _fire) {
            fire = _fire;
        }
        public void RemoveFire(Fire _fire) {
            // Removing a station that is not in the list does nothing.
            if (fires.Contains(_fire)) {
                fires.Remove(_fire);
            }
        }
        public bool HaveFire() {
            return (fires.Count > 0);
        }
        public void SetTrashCube(TrashCube _trashCube) {
            trashCube = _trashCube;
        }
        public bool HaveTrashCube() {
            return trashCube != null;
        }
        public void SendToTrashCube() {
            // The burger maker's trash cube receives the meal; the trashCube field only records
            // whether one is overlapped.
            burguerMaker.GetTrashCube().RemoveMealTrash(this);
        }
        public void AddDish(Dish _dish) {
            dishes.Add(_dish);
        }
        public void SetDish(Dish _dish) {
            dish = _dish;
        }
        public void RemoveDish(Dish _dish) {
            if (dishes.Contains(_dish)) {
                dishes.Remove(_dish);
            }
        }
        public Dish GetDish(){
            return dish;
        }
        public bool HaveDish() {
            return dish != null;
        }
        public bool HaveAnyDish() {
            return dishes.Count > 0;
        }
        public void SetTableCut(TableCut _tableCut) {
            tableCut = _tableCut;
        }
        public void RemoveTableCut(TableCut _tableCut) {
            // Acts only on the table currently stored, which is then marked empty and unoccupied.
            if (_tableCut.Equals(tableCut)) {
                tableCut = null;
                _tableCut.ChangeStatusEmpty();
                _tableCut.SetOccuped(false);
            }
        }
        public bool HaveTableCut() {
            return tableCut != null;
        }
        public void AddTicket(Ticket _ticket) {
            tickets.Add(_ticket);
        }
        public void RemoveTicket(Ticket _ticket) {
            if (tickets.Contains(_ticket)) {
                tickets.Remove(_ticket);
            }
        }
        public Ticket GetTicket() {
            // With one ticket, that ticket is used; otherwise the nearer of the first two. Needs
            // at least one ticket, see HaveTicket.
            if (tickets.Count == 1) {
                ticket = tickets[0];
            } else {
                ticket = tickets[SelectCloserObject(tickets[0].transform, tickets[1].transform)];                
            }            
            return ticket;
        }
        public bool HaveTicket() {
            return tickets.Count > 0;
        }
        public bool CanBeCooked() {
            return canBeCooked;
        }
        public bool CanBeCutted() {
            return canBeCutted;
        }
        public void EndIngredient() {
            ended = true;
        }
        public bool IsEnded() {
            return ended;
        }
        public Sprite GetSprite() {
            return image.sprite;
        }
        public void DisableImage() {
            this.image.enabled = false;
        }
        public void RestartEndedPosition() {
            // With zero duration the move completes at once. The callback reparents the meal, then
            // restores one station: the dish shadow first, else the table image at 1, else the
            // fire image at 0, hiding the meal sprite in the last two cases.
            transform.DOMove(iniPosition, 0f).OnComplete(()=>{
                SetRealParent();
                if (HaveDish()) {
                    ActiveShadowDishOnDrag(true);
                } else if (HaveTableCut()) {
                    EnableAlphaSprite(false);
                    tableCut.ChangeStatusImage(1);
                } else if (HaveFire()) {
                    EnableAlphaSprite(false);
                    fire.ChangeStatusImage(0, true);
                }
            });
        }

        // Actions 
        // Cook
        public void SendToCook() {
            // Same choice as GetTicket: one fire, or the nearer of the first two.
            if (fires.Count == 1) {
                fire = fires[0];
            } else {
                fire = fires[SelectCloserObject(fires[0].transform, fires[1].transform)];                
            }
            
            fire.StartCooking();
        }
        // Dish
        public void SendToDish() {
            if (dishes.Count == 1) {
                dish = dishes[0];
            } else {
                dish = dishes[SelectCloserObject(dishes[0].transform, dishes[1].transform)];                
            }
            // The dish receives this meal and handles it from here.
            dish.AddMeal(this);
        }
        // Ticket
        public void SendToTicket() {
            // Uses the ticket field, which GetTicket fills, so GetTicket must run first.
            ticket.EndMeal(this);
        }
        // TableCut
        public void SendToTableCut(bool withTransition) {
            tableCut.CutMeal(this, withTransition);
        }
        public void CutIngredient() {
            isCutted = true;
        }
        public bool IsCutted() {
            return isCutted;
        }
        public void DisableDragControl() {
            GetComponent<DragControl>().enabled = false;
        }
        public void EnableDragControl() {
            GetComponent<DragControl>().enabled = true;
        }
        // Action by dragging
        public void ActiveShadowDishOnDrag(bool active) {
            // Needs the dish field set, as SendToDish or SetDish do.
            this.dish.ActiveShadow(active);
        }
        public void RemoveMealBadPosition() {
            // Slides back over half a second, then counts the removal for this type and destroys
            // the meal.
            transform.DOMove(iniPosition, 0.5f).OnComplete(()=>{
                burguerMaker.IncrementMealRemoved(type);
                Destroy(this.gameObject);        
            });
        }
        /// <summary>
        /// Status 2 also marks the meal as trash; values other than 0, 1 and 2 are stored but leave
        /// the current sprite.
        /// </summary>
        public void ChangeStatus(int _newStatus) {
            this.status = _newStatus;
            if (this.status == 0) {
                this.image.sprite = crudeImg;
            } else if (this.status == 1) {
                this.image.sprite = cookedImg;
            } else if (this.status == 2) {
                isTrash = true;
                this.image.sprite = trashImg;
            }
        }
        /// <summary>
        /// Only status 1 counts as processed, so trash meals do not.
        /// </summary>
        public bool ProcessedMeal() {
            return (this.status == 1);
        }
        public bool IsBread() {
            return type == TypeMeal.Bread;
        }
        public bool IsBurguer() {
            return type == TypeMeal.Burguer;
        }
        /// <summary>
        /// Returns 0 when the first object is strictly nearer, otherwise 1, so ties pick the
        /// second. Example: distances 2 and 3 give 0.
        /// </summary>
        private int SelectCloserObject(Transform obj1, Transform obj2)
        {
            // Calculate the distance between this meal and both objects
            float distanceToObj1 = Vector3.Distance(transform.position, obj1.position);
            float distanceToObj2 = Vector3.Distance(transform.position, obj2.position);

            // Compare which is closer
            if (distanceToObj1 < distanceToObj2)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
    }
}
