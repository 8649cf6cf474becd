/*
 * Scales this object with DOTween between zero and 35 on each axis over one second, as a screen
 * cover. FirstTimeTransition snaps it to full size and then shrinks it. The other methods that
 * grow it either shrink it again or, once it is fully grown, load the futbol minigame or return to
 * the main scene.
 */
using DG.Tweening;
using UnityEngine;


namespace Futbol
{
    public class Transition : MonoBehaviour
    {
        public void TransitionToBig()
        {
            transform.DOScale(new Vector3(35f, 35f, 35f), 1f);
        }

        public void TransitionToZero()
        {
            transform.DOScale(Vector3.zero, 1f);
        }

        public void FirstTimeTransition()
        {
            // A duration of 0 sets the scale at once, so the shrink starts from the full covering
            // size.
            transform.DOScale(new Vector3(35f, 35f, 35f), 0);
            TransitionToZero();
        }

        public void TransitionToBigThenToZero()
        {
            transform.DOScale(new Vector3(35f, 35f, 35f), 1f)
                .OnComplete(() =>
                {
                    TransitionToZero();
                });
        }

        public void TransitionToGoFutbolScene()
        {
            transform.DOScale(new Vector3(35f, 35f, 35f), 1f)
                .OnComplete(() =>
                {
                    ScenesController.LaunchMiniGame(GameController.levelLoaded, true, false, false);
                });
        }

        public void TransitionToGoMainScene()
        {
            transform.DOScale(new Vector3(35f, 35f, 35f), 1f)
                .OnComplete(() =>
                {
                    ScenesController.ReturnToMain();
                });
        }
    }
}
