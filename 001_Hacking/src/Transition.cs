/*
 * Animates this object's scale with DOTween as a scene wipe. It grows the object to 35 before a
 * minigame launches and shrinks it to zero otherwise.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Transition : MonoBehaviour
{
    public void TransitionToBig(int idMiniGameFase, bool futbol, bool cocina, bool hacking)
    {
        // The minigame is launched from OnComplete, only after the one-second grow finishes.
        transform.DOScale(new Vector3(35, 35, 35), 1).OnComplete(() =>
        {
            ScenesController.LaunchMiniGame(idMiniGameFase, futbol, cocina, hacking);
        }
        );
    }

    public void FirstTimeTransition()
    {
        // A zero-duration tween jumps to full size, so the shrink that follows starts from 35.
        transform.DOScale(new Vector3(35, 35, 35), 0f);
        TransitionToZero();
    }

    public void TransitionToZero()
    {
        transform.DOScale(new Vector3(0, 0, 0), 1);
    }
}
