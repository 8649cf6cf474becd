/*
 * Checks that at least one active ButtonPN5 exists for each of the five vowels, counting buttons
 * in a container and in five per-vowel lists.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;

namespace Hacking{
    public class ValidateButtonPN5 : MonoBehaviour {
        public List<Transform> buttonsA;
        public List<Transform> buttonsE;
        public List<Transform> buttonsI;
        public List<Transform> buttonsO;
        public List<Transform> buttonsU;
        public Transform buttonsContainter;

        public bool AllLettersSelected() {
            bool resultado = false;

            int A = 0;
            int E = 0;
            int I = 0;
            int O = 0;
            int U = 0;


            // Container children are counted by their letter field. Each child must carry a
            // ButtonPN5, or GetComponent yields null and the access throws.
            foreach (Transform o in buttonsContainter) {
                if (o.GetComponent<ButtonPN5>().isActive && o.GetComponent<ButtonPN5>().letter == 'A') {A += 1;}
                if (o.GetComponent<ButtonPN5>().isActive && o.GetComponent<ButtonPN5>().letter == 'E') { E += 1; }
                if (o.GetComponent<ButtonPN5>().isActive && o.GetComponent<ButtonPN5>().letter == 'I') { I += 1; }
                if (o.GetComponent<ButtonPN5>().isActive && o.GetComponent<ButtonPN5>().letter == 'O') { O += 1; }
                if (o.GetComponent<ButtonPN5>().isActive && o.GetComponent<ButtonPN5>().letter == 'U') { U += 1; }
            }


            // Buttons in the per-vowel lists count toward their list's vowel, whatever their
            // letter field holds.
            foreach (Transform o in buttonsA) {
                if (o.GetComponent<ButtonPN5>().isActive) { A += 1; }
            }
            foreach (Transform o in buttonsE) {
                if (o.GetComponent<ButtonPN5>().isActive) { E += 1; }
            }
            foreach (Transform o in buttonsI) {
                if (o.GetComponent<ButtonPN5>().isActive) { I += 1; }
            }
            foreach (Transform o in buttonsO) {
                if (o.GetComponent<ButtonPN5>().isActive) { O += 1; }
            }
            foreach (Transform o in buttonsU) {
                if (o.GetComponent<ButtonPN5>().isActive) { U += 1; }
            }

            if (A>= 1 && E >= 1 && I >= 1 && O >= 1 && U >= 1) {
                resultado = true;
            } else {
                resultado = false;
            }
            Debug.Log(resultado);
            return resultado;
        }

    }
}
