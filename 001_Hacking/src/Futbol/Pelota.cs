using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Futbol
{
    public class Pelota : MonoBehaviour
    {
        // CONSTANTES
        public const float TIME_TO_MOVE = .5f;
        
        private Vector3 pelotaIniPosition, pelotaIniScale;
        public Button pelotaBtn;

        // MONOBEHAVIOR
        void Start()
        {
            // Guardar la posicion original del gameobject
            pelotaIniPosition = transform.position;
            pelotaIniScale = transform.localScale;
        }

        // METODOS PUBLICOS
        public void DisablePelota()
        {
            pelotaBtn.interactable = false;
        }
        public void EnablePelota()
        {
            pelotaBtn.interactable = true;
        }

        public Button GetPelotaButton()
        {
            return pelotaBtn;
        }

        /// <summary>
        /// Anima la pelota desde el principio hasta donde se ha hecho click
        /// o desde la posicion donde esta hasta el final (portería)
        /// </summary>
        public void AnimeBall(Vector3 clickedPosition, bool scaleToZero)
        {
            Vector3 newScale = pelotaIniScale / 2;

            transform.DOMove(clickedPosition, TIME_TO_MOVE)
                .OnComplete(() =>
                {

                });

            if (scaleToZero)
                newScale = Vector3.zero;

            transform.DOScale(newScale, TIME_TO_MOVE);
        }

        public void RestartPelota()
        {
            transform.DOMove(pelotaIniPosition, 0);
            transform.DOScale(pelotaIniScale, 0);
        }
    }
}
