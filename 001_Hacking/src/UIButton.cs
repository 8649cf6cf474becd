/*
 * Slides a dropdown button between a hidden local position at y -100 and a shown one at
 * onPosition_y. That field is never assigned, so it stays 0. Both positions share position_x.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIButton : MonoBehaviour
{

    int offPosition_y = -100;
    int onPosition_y;
    public int position_x;
    private Vector3 offPosition;
    private Vector3 onPosition;
    public bool off= true;

    // Start is called before the first frame update
    void Start()
    {
        offPosition = new Vector3(position_x, offPosition_y, 0);
        onPosition = new Vector3(position_x, onPosition_y, 0);

        // Start snaps the button to the hidden position, and ChangeState alternates from there.
        gameObject.transform.localPosition = offPosition;
    }

    public void ChangeState()
    {
        float animTime = .2f;
        Vector3 targetPos = new Vector3();

        // Flips off and tweens toward the opposite position over 0.2 seconds with a cubic ease.
        // The else-if always matches when the first branch does not.
        if (off)
        {
            off = false;
            targetPos = onPosition;
        }
        else if (off == false)
        {
            off = true;
            targetPos = offPosition;
        }

        transform.DOLocalMove(targetPos, animTime).SetEase(Ease.InOutCubic);
    }
}
