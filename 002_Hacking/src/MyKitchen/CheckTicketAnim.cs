/*
 * Holds the sprites for a correct and an incorrect ticket. StartAnim takes the ticket's Transform
 * and an isCorrect flag that picks between them.
 */
using DG.Tweening;
using UnityEngine;

namespace MyKitchen
{
    public class CheckTicketAnim : MonoBehaviour
    {
        public Sprite correctSpr; //C
        public Sprite incorrectSpr; //X

        public void StartAnim(Transform ticketLocation, bool isCorrect)
        {
        }
    }
}
