/*
 * Records which of four selectors, 0 to 3, have been reported and sets superSelector once all four
 * have been seen.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;

namespace Hacking {
    public class ValidateButtonPN3 : MonoBehaviour {
        public bool selector1 = false;
        public bool selector2 = false;
        public bool selector3 = false;
        public bool selector4 = false;

        public bool superSelector = false;

        public void SetSelector(int selector) {
            // Values outside 0 to 3 are ignored. Flags are never cleared, so a repeated value
            // leaves the state unchanged.
            switch (selector) {
                case 0:
                    selector1 = true;
                    // superSelector turns true on the call that supplies the last missing
                    // selector: for calls 2, 0, 0, 3, 1 it is set on the final 1.
                    if (selector2 && selector3 && selector4) {
                        superSelector = true;
                    }
                    break;
                case 1:
                    selector2 = true;
                    if (selector1 && selector3 && selector4) {
                        superSelector = true;
                    }
                    break;
                case 2:
                    selector3 = true;
                    if (selector1 && selector2 && selector4) {
                        superSelector = true;
                    }
                    break;
                case 3:
                    selector4 = true;
                    if (selector1 && selector2 && selector3) {
                        superSelector = true;
                    }
                    break;
            }
            
        }


    }
}
