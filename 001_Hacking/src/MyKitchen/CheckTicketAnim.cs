/*
 * Shows a correct or incorrect mark over a ticket: it jumps to the ticket, grows from zero to its
 * scene scale, shrinks back, then hides itself.
 */
using UnityEngine;
using DG.Tweening;

namespace MyKitchen
{
    public class CheckTicketAnim : MonoBehaviour
    {
        public Sprite correctSpr;
        public Sprite incorrectSpr;
        private SpriteRenderer image;
        private Vector3 endScale;
        private Vector3 iniScale = Vector3.zero;

        /// <summary>
        /// image and endScale are cached here before hiding, so the object must start active for
        /// StartAnim to work.
        /// </summary>
        private void Start()
        {
            image = GetComponent<SpriteRenderer>();
            endScale = transform.localScale;
            gameObject.SetActive(false);
        }

        public void StartAnim(Transform ticketLocation, bool isCorrect)
        {
            transform.DOMove(ticketLocation.position, 0);

            if (isCorrect)
            {
                image.sprite = correctSpr;
            }
            else
            {
                image.sprite = incorrectSpr;
            }
            transform.DOScale(iniScale, 0);

            gameObject.SetActive(true);

            // Yoyo with 2 loops runs 0.5 s up and 0.5 s down, so the mark is visible for about 1
            // s.
            transform.DOScale(endScale, 0.5f).SetLoops(2, LoopType.Yoyo).OnComplete(() =>
            {
                gameObject.SetActive(false);
            });
        }
    }
}
