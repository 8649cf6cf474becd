/*
 * Toggles this object's Image between two fixed colors each time ChangeState is called.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;

namespace Hacking {
    public class ButtonMiniPN : MonoBehaviour {

        public void ChangeState() {

            Color color;
            ColorUtility.TryParseHtmlString("#4E4E4E", out color);

            Color colorT;
            ColorUtility.TryParseHtmlString("#F40682", out colorT);

            // Any color other than the first one switches to the first color, including a starting
            // color that matches neither.
            if (gameObject.GetComponent<Image>().color == color) {
                gameObject.GetComponent<Image>().color = colorT;
            } else {
                gameObject.GetComponent<Image>().color = color;
            }

        }
    }
}
