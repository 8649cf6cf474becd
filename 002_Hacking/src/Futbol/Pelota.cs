/*
 * Exposes the ball's button so callers can show, hide or fetch it. AnimeBall uses DOTween to move
 * the ball to one of two fixed local positions and scales. In both cases it also rotates the ball
 * to 90 degrees about x.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Futbol
{
    public class Pelota : MonoBehaviour
    {
        /// <summary>
        /// All three tweens in AnimeBall use this duration, so the move, rotation and scale finish
        /// together.
        /// </summary>
        public const float TIME_TO_MOVE = .5f;
        public Button pelotaBtn;

        // Desactiva la pelota
        public void DisablePelota() => pelotaBtn.gameObject.SetActive(false);

        // Activa la pelota
        public void EnablePelota() => pelotaBtn.gameObject.SetActive(true);

        // Devuelve el botón de la pelota
        public Button GetPelotaButton() => pelotaBtn;

        // Control la animación de la pelota por la pantalla
        public void AnimeBall(Vector3 clickedPosition, bool scaleToZero)
        {
            Vector3 finalPosition;
            Vector3 scaleFinal;

            // With scaleToZero the ball ends at (200, -520) at scale about 2.57; otherwise it ends
            // at (350, -275) at scale 1.
            if (scaleToZero)
            {
                finalPosition = new Vector3(200, -520, 0);
                scaleFinal = new Vector3(2.56501f, 2.56501f, 0);
            }
            else
            {
                finalPosition = new Vector3(350, -275, 0);
                scaleFinal = new Vector3(1, 1, 0);
            }

            transform.DOLocalMove(finalPosition, TIME_TO_MOVE)
                .SetEase(Ease.Linear)
                .Play();
            // This quaternion is a 90 degree turn about the x axis, and it is the same for both
            // branches.
            transform.DOLocalQuaternion(new Quaternion(0.70710676908493042f, 0, 0, 0.70710676908493042f), TIME_TO_MOVE).Play();
            transform.DOScale(scaleFinal, TIME_TO_MOVE);
        }

        public void RestartPelota()
        {

        }
    }
}
