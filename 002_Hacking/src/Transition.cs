/*
 * Scales this object with DOTween as a screen transition and hands level loading to the LoadLevel
 * component on the object named Transition. TransitionToBig grows it from zero and closes the
 * building panel when the sequence completes; TransitionToZero shrinks it back.
 */
using UnityEngine;
using DG.Tweening;

public class Transition : MonoBehaviour
{
    public void TransitionToBig(int idMiniGameFase, bool futbol, bool cocina, bool hacking)
    {
        if (transform.localScale == Vector3.zero)
        {
            DG.Tweening.Sequence seq = DOTween.Sequence();

            seq.Append(transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f)); //1

            // OnComplete is attached to the sequence, so closeBuildingPanel runs once both tweens
            // end.
            seq.Insert(0.0f, transform.DOScale(0.9f, 0.25f)).OnComplete(() => GameObject.Find("City Controller").GetComponent<UiController>().closeBuildingPanel()); //2
        }
        // This line and the level call run at once, whether or not the scale tween started.
        GameObject.Find("verde2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        GameObject.Find("Transition").GetComponent<LoadLevel>().Levels(idMiniGameFase, futbol, cocina, hacking);
    }

    public void FirstTimeTransition()
    {
        if (transform.localScale == Vector3.zero)
        {
            DG.Tweening.Sequence seq = DOTween.Sequence();

            seq.Append(transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f)); //1
        }
    }

    public void TransitionToZero()
    {
            DG.Tweening.Sequence seq = DOTween.Sequence();

            seq.Append(transform.DOScale(Vector3.zero, 0.25f)); //1
            GameObject.Find("Transition").GetComponent<LoadLevel>().SameLevel();
            GameObject.Find("verde2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
    }
}
