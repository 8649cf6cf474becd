/*
 * Grid button for the third panel that records whether it is a goal and its index, and recolors
 * its Image when toggled, marked as a goal or activated.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;

namespace Hacking {
    public class ButtonMiniPN3 : MonoBehaviour {
        public bool activated = false;
        public bool imGoal = false;
        public int index = 0;

        public void SetMyColor() {
            Color color;
            ColorUtility.TryParseHtmlString("#4E4E4E", out color);

            Color colorT;
            ColorUtility.TryParseHtmlString("#F40682", out colorT);

            if (gameObject.GetComponent<Image>().color == color) {
                gameObject.GetComponent<Image>().color = colorT;
            } else {
                gameObject.GetComponent<Image>().color = color;
            }
        }

        /// <summary>
        /// Stores the goal flag and the index, but recolors only a goal, so a non-goal keeps
        /// whatever color it already had.
        /// </summary>
        public void SetGoal(bool isGoal, int _index) {
            imGoal = isGoal;
            index = _index;

            if (isGoal) {
                Color colorT;
                ColorUtility.TryParseHtmlString("#F40682", out colorT);
                gameObject.GetComponent<Image>().color = colorT;
            }
        }

        /// <summary>
        /// Marks the button activated and paints a third color; once set, activated is not reset by
        /// this class.
        /// </summary>
        public void Activated() {
            activated = true;

            Color colorT;
            ColorUtility.TryParseHtmlString("#00FF72", out colorT);
            gameObject.GetComponent<Image>().color = colorT;
        }


    }
}
