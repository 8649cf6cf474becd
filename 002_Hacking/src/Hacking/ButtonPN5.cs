/*
 * Letter toggle for the fifth panel. Pressing it flips its color and active flag, then every
 * active button in the container and in the extra list pushes its letter into Panel5Controller by
 * group.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

namespace Hacking {
    public class ButtonPN5 : MonoBehaviour {

        public bool isActive = false;

        public char letter = 'A';
        public int group = 0;
        public GameObject panel;
        public Transform buttonsContainter;
        public List<Transform> buttons;

        public void ChangeState() {
            Color color;
            if (ColorUtility.TryParseHtmlString("#4E4E4E", out color)) {
            }

            Color colorT;
            if (ColorUtility.TryParseHtmlString("#F40682", out colorT)) {
            }

            // The flag follows the color: a button that is not in the first color switches to it
            // and becomes inactive.
            if (gameObject.GetComponent<Image>().color == color) {
                gameObject.GetComponent<Image>().color = colorT;
                isActive = true;
            } else {
                gameObject.GetComponent<Image>().color = color;
                isActive = false;
            }

            setLettersOnGruop();



        }

        private void setLettersOnGruop() {

            // Container children send their own group. Every child must carry a ButtonPN5, or
            // GetComponent returns null and the access throws.
            foreach (Transform o in buttonsContainter) {

                Debug.Log(o.name);

                if (o.GetComponent<ButtonPN5>().isActive) {
                    panel.transform.GetComponent<Panel5Controller>().SetLetterOnButton(o.GetComponent<ButtonPN5>().letter, o.GetComponent<ButtonPN5>().group);
                }
            }

            // Buttons in this list send this button's group instead and run after the container,
            // so within one group the last active button sets the slot.
            foreach (Transform o in buttons) {
                Debug.Log(o.name);
                if (o.GetComponent<ButtonPN5>().isActive) {
                    panel.transform.GetComponent<Panel5Controller>().SetLetterOnButton(o.GetComponent<ButtonPN5>().letter, group);
                }
            }

        }
    }
}
