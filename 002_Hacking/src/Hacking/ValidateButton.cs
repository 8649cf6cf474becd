/*
 * Validate button that keeps four selector flags, selector1 to selector4, and takes an integer
 * through SetSelector.
 */
using TMPro;
using UnityEngine;
using Hacking;

namespace Hacking
{
    public class ValidateButton : MonoBehaviour
    {
        public bool selector1;
        public bool selector2;
        public bool selector3;
        public bool selector4;

        public void SetSelector(int selector)
        {

        }
    }
}
