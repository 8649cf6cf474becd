/*
 * Holds a button's goal flag and index, and colours its Image once it has been marked activated:
 * light green for a goal, medium red otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class ButtonMiniPN3 : MonoBehaviour
    {
        public bool activated;
        public bool imGoal;
        public int index;

        public void SetMyColor()
        {
            // Buttons not yet activated keep their current colour, and activated is never cleared
            // here.
            if (activated)
            {
                if (imGoal)
                {
                    gameObject.GetComponent<Image>().color = Utilidades.lightGreen;
                }
                else
                {
                    gameObject.GetComponent<Image>().color = Utilidades.mediumRed;
                }
            }
        }

        public void SetGoal(bool isGoal, int _index)
        {
            imGoal = isGoal;
            index = _index;
        }

        public void Activated()
        {
            activated = true;
        }
    }
}
