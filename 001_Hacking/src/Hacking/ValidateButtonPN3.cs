/*
 * Keeps a button disabled until options from all five selector groups have been chosen, with
 * ButtonPN3 reporting each choice through SetSelector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class ValidateButtonPN3 : MonoBehaviour
    {

        public bool selector1;
        public bool selector2;
        public bool selector3;
        public bool selector4;
        public bool superSelector;
        // Start is called before the first frame update
        void Start()
        {
            GetComponent<Button>().interactable = false;
        }

        public void SetSelector(int selector)
        {
            // Selectors 1 to 5 each set one flag and other numbers are ignored; flags are never
            // cleared, so once enabled the button stays enabled.
            switch (selector)
            {
                case 1:
                    selector1 = true;
                    break;
                case 2:
                    selector2 = true;
                    break;
                case 3:
                    selector3 = true;
                    break;
                case 4:
                    selector4 = true;
                    break;
                case 5:
                    superSelector = true;
                    break;
            }
            if (selector1 && selector2 && selector3 && selector4 && superSelector)
                gameObject.GetComponent<Button>().interactable = true;


        }
    }
}
